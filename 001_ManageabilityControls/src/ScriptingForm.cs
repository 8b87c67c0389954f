/*
 * Edits, loads, saves and runs a list of script commands against the owning TerminalForm. The form
 * reads the terminal's screen buffer and calls its key and boot handlers. Each list view item
 * carries its ScriptCommand in Tag, so editing, the clipboard, saving and running all read
 * commands back from the list in display order. Running is timer driven: runButton_Click sets
 * running and arms mainTimer, and each Tick calls RunNextCommand. RunNextCommand executes the item
 * at runIndex, moves runIndex through changeRunIndex and re-arms the timer through SetTimer. A
 * runIndex of -1 means there is no execution point. changeRunIndex also swaps the icon that marks
 * the current item and refreshes the button images.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ManageabilityStack;
using System.IO;
using System.Threading;
using ManageabilityControls.Properties;

namespace ManageabilityControls
{
    public class ScriptingForm : Form
    {
        /// <summary>
        /// SaveScript writes these member names into .txt scripts, and OpenScript matches them
        /// case-insensitively, so renaming a member changes the text format; ScriptCommand also
        /// stores one inside serialized .scp files.
        /// </summary>
        [Serializable]
        public enum ScriptCommands
        {
            Nop,
            Label,
            Wait,
            Jump,
            Reset,
            IfOnScreen,
            WaitFor,
            Send,
            ExitScript,
            Message
        }

        /// <summary>
        /// Reset keeps one of these as an int in ScriptCommand.arg3. In .txt scripts the argument
        /// is that number, so the line "Reset 1" gives arg3 = 1, which is Bios.
        /// </summary>
        [Serializable]
        public enum ResetArgs
        {
            Normal,
            Bios,
            RemotedFloppy,
            RemotedCdrom,
            PowerDown,
            PowerUp,
        }

        /// <summary>
        /// One script step. arg1 and arg2 carry text (label, screen text, keys to send, message)
        /// and arg3 and arg4 carry numbers, with int.MinValue meaning "not set"; SaveScript leaves
        /// unset numbers out of .txt output.
        /// </summary>
        [Serializable]
        public class ScriptCommand
        {
            public ScriptCommands command; 
            public string arg1, arg2;
            /// <summary>
            /// Both default to int.MinValue so that a command built by the parameterless
            /// constructor writes no numeric arguments to a .txt file.
            /// </summary>
            public int arg3 = int.MinValue, arg4 = int.MinValue;

            public ScriptCommand()
            {
            }

            public ScriptCommand(ScriptCommands cmd, string a1, string a2, int a3, int a4)
            {
                command = cmd;
                arg1 = a1;
                arg2 = a2;
                arg3 = a3;
                arg4 = a4;
            }

            /// <summary>
            /// Builds the text shown in the list view row; AddCommand and the edit dialog path set
            /// the item text from this.
            /// </summary>
            public override string ToString()
            {
                switch (command)
                {
                    case ScriptCommands.Nop: return "NOP";
                    case ScriptCommands.Label: return "LABEL \"" + arg1 + "\"";
                    case ScriptCommands.Wait: return "WAIT " + arg3 + " seconds";
                    // An arg3 of 0 shows as an unconditional jump; with arg1 "loop" and arg3 3 it
                    // shows JUMP to label "loop" 3 time(s).
                    case ScriptCommands.Jump: if (arg3 == 0) return "JUMP to label \"" + arg1 + "\""; else return "JUMP to label \"" + arg1 + "\" " + arg3 + " time(s)";
                    // Enum.ToString prints the member name, and prints the bare number for a value
                    // that no member defines.
                    case ScriptCommands.Reset: return "RESET " + ((ResetArgs)arg3).ToString();
                    case ScriptCommands.IfOnScreen: return "IF ON SCREEN...";
                    case ScriptCommands.WaitFor: return "WAIT FOR \"" + arg1 + "\"";
                    // The \q, \w, \a and \z escapes appear as arrow glyphs here; RunNextCommand
                    // sends the same escapes as the Left, Right, Up and Down keys.
                    case ScriptCommands.Send: return "SEND \"" + (arg1.Replace(@"\q", "←").Replace(@"\w", "→").Replace(@"\a", "↑").Replace(@"\z", "↓")) + "\"";
                    case ScriptCommands.ExitScript: return "EXIT SCRIPT";
                    case ScriptCommands.Message: return "MESSAGE \"" + arg1 + "\"";
                    default: return "UNKNOWN";
                }
            }

            /// <summary>
            /// The result indexes scriptImageList: 3 (YellowCircle) for Reset and ExitScript, 0
            /// (GrayCircle) otherwise. changeRunIndex puts this back when the execution marker
            /// leaves the item.
            /// </summary>
            public int GetIconIndex()
            {
                if ((command == ScriptCommands.Reset) || (command == ScriptCommands.ExitScript)) return 3; 
                return 0;
            }
        }

        private TerminalForm terminal;
        private ManageabilityStack.AmtSystem computer;
        /// <summary>
        /// Character buffer taken from the terminal at construction; IfOnScreen and WaitFor turn it
        /// into a string and search it.
        /// </summary>
        private char[] screen;
        /// <summary>
        /// True while mainTimer drives execution; it blocks Run and Step re-entry and disables most
        /// editing.
        /// </summary>
        private bool running;
        /// <summary>
        /// The filtered window title; file names are appended to it as "title - name".
        /// </summary>
        private string formTitle;
        /// <summary>
        /// File the script was last opened from or saved to; while it is null, Save does nothing
        /// and is disabled.
        /// </summary>
        private FileInfo scriptInfo;

        /// <summary>
        /// Starts at -2 so the first changeRunIndex(-1) in Load is not skipped by its equality
        /// check.
        /// </summary>
        private int runIndex = -2;
        /// <summary>
        /// Added to every timer interval: Wait 5 gives 5 * 1000 + 500 = 5500 ms, and every other
        /// command gives 500 ms.
        /// </summary>
        private int runPause = 500; // 1000 = 1 second intervals on script commands.

        /// <summary>
        /// Remaining repeats per Jump command, keyed by the ScriptCommand object. ScriptCommand
        /// does not override Equals or GetHashCode, so two identical Jump items keep separate
        /// counts.
        /// </summary>
        private Hashtable jumpcounters = new Hashtable();

        // A script file or the clipboard may hold these types only; no other type is made from their data.
        private static readonly Type[] ScriptTypes = { typeof(Hashtable), typeof(ArrayList), typeof(ScriptCommand), typeof(ScriptCommands) };

        /// <summary>
        /// The computer and screen references are taken from the terminal before
        /// InitializeComponent builds the controls.
        /// </summary>
        public ScriptingForm(TerminalForm terminal)
        {
            this.terminal = terminal;
            this.computer = terminal.computer;
            this.screen = terminal.screen;
            InitializeComponent();
        }

        private void ScriptingForm_Load(object sender, EventArgs e)
        {
            // In Silent mode the form is moved far off screen and left out of the taskbar, but it
            // still runs.
            if (terminal.Silent)
            {
                this.Left = 20000;
                this.ShowInTaskbar = false;
            }

            if (Owner != null) Icon = Owner.Icon;
            Text = ManageabilityStack.Utils.FilterStrEx(Text);
            formTitle = Text;

            // Because runIndex is -2 here, this call passes the equality check; chgButtons is then
            // true, so the buttons get their idle images.
            changeRunIndex(-1);
            // A stored 0 or a missing value means the item is checked.
            // skipCriticalCommandsToolStripMenuItem_Click writes the values the other way round.
            skipCriticalCommandsToolStripMenuItem.Checked = ((int)Application.UserAppDataRegistry.GetValue("SkipCriticalCommands", 0) == 0);
        }

        /// <summary>
        /// Loads the file and starts it at once; runButton_Click receives a null EventArgs, which
        /// it does not read.
        /// </summary>
        public void RunScript(string scriptFileName)
        {
            OpenScript(new FileInfo(scriptFileName));
            runButton_Click(this, null);
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The item's Tag holds the command itself, which later code casts back to ScriptCommand;
        /// both overloads pick the icon through GetIconIndex.
        /// </summary>
        private void AddCommand(ScriptCommand cmd)
        {
            ListViewItem lvi = new ListViewItem(cmd.ToString(), cmd.GetIconIndex());
            lvi.Tag = cmd;
            scriptingListView.Items.Add(lvi);
        }

        /// <summary>
        /// Inserts the item above the one currently at index, so pasted or added commands go before
        /// the selection.
        /// </summary>
        private void AddCommand(ScriptCommand cmd, int index)
        {
            ListViewItem lvi = new ListViewItem(cmd.ToString(), cmd.GetIconIndex());
            lvi.Tag = cmd;
            scriptingListView.Items.Insert(index, lvi);
        }

        private void newScriptToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Drops the execution point before clearing, and forgets the file, so Save stays
            // disabled until Save As is used.
            changeRunIndex(-1);
            scriptingListView.Items.Clear();
            scriptInfo = null;
            Text = formTitle;
        }

        private void openScriptToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                FileInfo fi = new FileInfo(openFileDialog.FileName);
                // OpenScript returns true for any existing file whose extension is not .scp or
                // .txt without changing the list, and this still retitles the form for it.
                if (OpenScript(fi))
                {
                    scriptInfo = fi;
                    Text = formTitle + " - " + scriptInfo.Name;
                }
            }
        }

        /// <summary>
        /// Picks the format by extension, compared case-insensitively. A .scp file is a serialized
        /// Hashtable whose "commands" entry is an ArrayList of ScriptCommand. A .txt file holds one
        /// command per line. A missing file returns false.
        /// </summary>
        private bool OpenScript(FileInfo fi)
        {
            if (!fi.Exists) return false;
            if (string.Compare(fi.Extension, ".scp", true) == 0)
            {
                // The script name is the name the file we are going to open.
                FileStream fs;
                try
                {
                    fs = new FileStream(fi.FullName, FileMode.Open);
                }
                catch (Exception ex)
                {
                    Utils.FileErrorMessageBox(this, ex);
                    return false;
                }
                // Reads the whole file into memory with one Read call, sized by the stream length.
                byte[] data = new byte[fs.Length];
                fs.Read(data, 0, (int)fs.Length);
                fs.Close();
                // Only ScriptTypes may be rebuilt from the data; a result that is not a Hashtable
                // becomes null and is reported as a load error.
                Hashtable script = Utils.UnserializeBinary(data, ScriptTypes) as Hashtable;
                if (script == null)
                {
                    MessageBox.Show(this, Resources.ErrorLoadingScript, Resources.Script, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // "commands" is the same key SaveScript writes.
                ArrayList cmds = (ArrayList)script["commands"];
                // BeginUpdate and EndUpdate batch the inserts so the list repaints once.
                scriptingListView.BeginUpdate();
                scriptingListView.Items.Clear();
                changeRunIndex(-1);
                foreach (ScriptCommand sc in cmds) AddCommand(sc);
                scriptingListView.EndUpdate();
                scriptInfo = fi;
                Text = formTitle + " - " + scriptInfo.Name;
            }
            else if (string.Compare(fi.Extension, ".txt", true) == 0)
            {
                FileStream fs1;
                try
                {
                    fs1 = new FileStream(fi.FullName, FileMode.Open);
                }
                catch (Exception ex)
                {
                    Utils.FileErrorMessageBox(this, ex);
                    return false;
                }
                byte[] data = new byte[fs1.Length];
                fs1.Read(data, 0, (int)fs1.Length);
                fs1.Close();
                // Splitting on both characters turns CRLF into an empty entry between lines;
                // "A\r\nB" gives "A", "", "B", and the empty one is skipped below.
                string[] lines = Encoding.UTF8.GetString(data).Split('\r', '\n');
                scriptingListView.Items.Clear();
                changeRunIndex(-1);
                foreach (string rawline in lines)
                {
                    string line = rawline.Trim();
                    if (line.Length == 0) continue;
                    // A line such as ":start" becomes a Label named "start", the form SaveScript
                    // writes labels in.
                    if (line[0] == ':')
                    {
                        AddCommand(new ScriptCommand(ScriptCommands.Label, line.Substring(1), null, 0, 0));
                    }
                    else
                    {
                        // The first space separates the command word from its argument list. For
                        // IfOnScreen "Press",menu the command is IfOnScreen and the args are Press
                        // and menu.
                        int spaceIndex = line.IndexOf(" ");
                        string command = null;
                        string[] args = null;
                        if (spaceIndex < 0) { command = line; }
                        else
                        {
                            command = line.Substring(0, spaceIndex);
                            args = SplitQuotesCommand(line.Substring(spaceIndex + 1));
                        }
                        // Padding to at least two entries lets every branch below index args[0]
                        // and args[1] without a length check.
                        if ((args == null) || (args.Length == 0)) { args = new string[] { "", "" }; }
                        else if (args.Length == 1) { args = new string[] { args[0], "" }; }
                        // Each test compares the command word to an enum member name, ignoring
                        // case. A word that matches no member adds nothing. "WAIT FOR x" matches
                        // Wait with the argument "FOR x", which GetInArgValue turns into 0.
                        if (string.Compare(command, ScriptCommands.ExitScript.ToString(), true) == 0) AddCommand(new ScriptCommand(ScriptCommands.ExitScript, null, null, int.MinValue, int.MinValue));
                        if (string.Compare(command, ScriptCommands.IfOnScreen.ToString(), true) == 0) AddCommand(new ScriptCommand(ScriptCommands.IfOnScreen, args[0], args[1], int.MinValue, int.MinValue));
                        // The optional second argument is the repeat count: "Jump loop,3" gives
                        // arg1 "loop" and arg3 3; with no count arg3 is 0, an unconditional jump.
                        if (string.Compare(command, ScriptCommands.Jump.ToString(), true) == 0) AddCommand(new ScriptCommand(ScriptCommands.Jump, args[0], null, GetInArgValue(args[1]), int.MinValue));
                        if (string.Compare(command, ScriptCommands.Label.ToString(), true) == 0) AddCommand(new ScriptCommand(ScriptCommands.Label, args[0], null, int.MinValue, int.MinValue));
                        if (string.Compare(command, ScriptCommands.Message.ToString(), true) == 0) AddCommand(new ScriptCommand(ScriptCommands.Message, args[0], null, int.MinValue, int.MinValue));
                        if (string.Compare(command, ScriptCommands.Nop.ToString(), true) == 0) AddCommand(new ScriptCommand(ScriptCommands.Nop, null, null, int.MinValue, int.MinValue));
                        // The argument is the ResetArgs number, not its name; "Reset Bios" parses
                        // to 0, which is Normal.
                        if (string.Compare(command, ScriptCommands.Reset.ToString(), true) == 0) AddCommand(new ScriptCommand(ScriptCommands.Reset, null, null, GetInArgValue(args[0]), int.MinValue));
                        if (string.Compare(command, ScriptCommands.Send.ToString(), true) == 0) AddCommand(new ScriptCommand(ScriptCommands.Send, args[0], null, int.MinValue, int.MinValue));
                        // Wait takes whole seconds in arg3.
                        if (string.Compare(command, ScriptCommands.Wait.ToString(), true) == 0) AddCommand(new ScriptCommand(ScriptCommands.Wait, null, null, GetInArgValue(args[0]), int.MinValue));
                        if (string.Compare(command, ScriptCommands.WaitFor.ToString(), true) == 0) AddCommand(new ScriptCommand(ScriptCommands.WaitFor, args[0], null, int.MinValue, int.MinValue));
                    }
                }
            }
            // Extensions other than .scp and .txt also reach here and leave the list as it was.
            return true;
        }

        /// <summary>
        /// An empty or non-numeric argument gives 0: "12" gives 12 and "abc" gives 0.
        /// </summary>
        private int GetInArgValue(string arg)
        {
            if (arg.Length == 0) return 0;
            int r;
            if (int.TryParse(arg, out r) == false) return 0;
            return r;
        }

        /// <summary>
        /// Splits an argument list on commas outside double quotes. The quote marks are dropped,
        /// and a closing quote always ends a field, even an empty one. Empty unquoted fields are
        /// dropped: a,,b gives a and b. "x,y",z gives x,y and z.
        /// </summary>
        public static string[] SplitQuotesCommand(string str)
        {
            ArrayList r = new ArrayList();
            bool inquote = false;
            string curStr = "";
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] == '\"')
                {
                    if (inquote == false)
                    {
                        // Opening a quote does not reset curStr, so a space after a comma stays in
                        // the field: "a", "b" gives a and " b".
                        inquote = true;
                    }
                    else
                    {
                        r.Add(curStr);
                        inquote = false;
                        curStr = "";
                    }
                }
                else if (str[i] == '\\')
                {
                    // A backslash and the character after it are copied as they are, so \" does
                    // not end a quote and Send escapes reach RunNextCommand unchanged; a trailing
                    // lone backslash is kept.
                    curStr = curStr + str[i];
                    if (i + 1 < str.Length) curStr = curStr + str[i + 1];
                    i++;
                }
                else if ((str[i] == ',') && (inquote == false))
                {
                    // Outside quotes, an empty field between two commas is not added.
                    if (curStr.Length > 0) r.Add(curStr);
                    curStr = "";
                }
                else
                {
                    curStr = curStr + str[i];
                }
            }
            if (curStr.Length > 0) r.Add(curStr);
            return (string[])r.ToArray(typeof(string));
        }

        /// <summary>
        /// Overwrites the current file in its own format; nothing happens when no file is known.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (scriptInfo == null) return;
            SaveScript(scriptInfo);
        }

        private void saveScriptToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Preselects the current file so Save As starts from it.
            if (scriptInfo != null) saveFileDialog.FileName = scriptInfo.FullName;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                FileInfo fi = new FileInfo(saveFileDialog.FileName);
                SaveScript(fi);
                Text = formTitle + " - " + fi.Name;
                scriptInfo = fi;
            }
        }

        /// <summary>
        /// Writes the list in the format given by the extension; any other extension writes
        /// nothing, although the caller still adopts the name.
        /// </summary>
        private void SaveScript(FileInfo fi)
        {
            if (string.Compare(fi.Extension, ".scp", true) == 0)
            {
                ArrayList cmds = new ArrayList();
                // Tags are gathered in display order, which is also the run order.
                foreach (ListViewItem lvi in scriptingListView.Items) cmds.Add(lvi.Tag);

                // We have multiple script elements now
                Hashtable script = new Hashtable();
                script["commands"] = cmds;

                // Serialize the scriptFile
                byte[] data = Utils.SerializeBinary(script);

                // Write to file
                FileStream fs;
                try
                {
                    // FileMode.Create truncates an existing file before the new bytes are written.
                    fs = new FileStream(fi.FullName, FileMode.Create);
                }
                catch (Exception ex)
                {
                    Utils.FileErrorMessageBox(this, ex);
                    return;
                }
                fs.Write(data, 0, data.Length);
                fs.Close();
            }
            else if (string.Compare(fi.Extension, ".txt", true) == 0)
            {
                ArrayList cmds = new ArrayList();
                foreach (ListViewItem lvi in scriptingListView.Items) cmds.Add(lvi.Tag);

                string ret = "";
                foreach (ScriptCommand cmd in cmds)
                {
                    // Labels go out as ":name", the form OpenScript's ':' branch reads back.
                    if (cmd.command == ScriptCommands.Label) { ret += ":" + cmd.arg1 + "\r\n"; continue; }
                    ret += cmd.command.ToString();
                    string args = "";
                    // Text arguments are quoted and numbers written bare, joined with commas;
                    // unset ones (null, empty or int.MinValue) are skipped. A Jump with arg1
                    // "loop" and arg3 3 is written as Jump "loop",3.
                    if ((cmd.arg1 != null) && (cmd.arg1.Length > 0)) args += ",\"" + cmd.arg1 + "\"";
                    if ((cmd.arg2 != null) && (cmd.arg2.Length > 0)) args += ",\"" + cmd.arg2 + "\"";
                    if (cmd.arg3 != int.MinValue) args += "," + cmd.arg3;
                    if (cmd.arg4 != int.MinValue) args += "," + cmd.arg4;
                    // Removes the leading comma each argument adds.
                    if (args.Length > 0) args = args.Substring(1);
                    // A command with no arguments still gets a trailing space, which Trim removes
                    // when the file is read back.
                    ret += (" " + args + "\r\n");
                }

                // Serialize to bytes
                byte[] data = Encoding.UTF8.GetBytes(ret);

                // Write to file
                FileStream fs;
                try
                {
                    fs = new FileStream(fi.FullName, FileMode.Create);
                }
                catch (Exception ex)
                {
                    Utils.FileErrorMessageBox(this, ex);
                    return;
                }
                fs.Write(data, 0, data.Length);
                fs.Close();
            }
        }

        private void editToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            addCommandToolStripMenuItem.Enabled = !running;
            removeSelectedToolStripMenuItem.Enabled = (!running) && (scriptingListView.SelectedItems.Count > 0);

            copyToolStripMenuItem.Enabled = cutToolStripMenuItem.Enabled = (!running) && (scriptingListView.SelectedItems.Count > 0);
            // Paste is enabled by actually reading the clipboard, so the check runs every time the
            // menu opens.
            pasteToolStripMenuItem.Enabled = (Utils.UnSerializeFromClipboard(typeof(ScriptCommand[]), ScriptTypes) != null);
        }

        private void removeSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (running == true) return;
            // The execution point is cleared while its item still exists, because changeRunIndex
            // reads that item to restore its icon.
            changeRunIndex(-1);
            scriptingListView.BeginUpdate();
            // Removing SelectedItems[0] shrinks the selection, so the loop ends when no selected
            // item is left.
            while (scriptingListView.SelectedItems.Count > 0)
            {
                scriptingListView.Items.Remove(scriptingListView.SelectedItems[0]);
            }
            scriptingListView.EndUpdate();
        }

        private void scriptingListView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                removeSelectedToolStripMenuItem_Click(this, null);
                e.Handled = true;
            }
        }

        private void scriptContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // With nothing selected, only "add command" stays visible, since the edit and
            // set-point items act on the selection.
            if (scriptingListView.SelectedItems.Count == 0)
            {
                editCommandToolStripMenuItem.Visible = false;
                setExecutionPointHereToolStripMenuItem.Visible = false;
                toolStripMenuItem2.Visible = false;
            }
            else
            {
                editCommandToolStripMenuItem.Visible = true;
                setExecutionPointHereToolStripMenuItem.Visible = true;
                toolStripMenuItem2.Visible = true;
            }
        }

        private void setExecutionPointHereToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (scriptingListView.SelectedItems.Count == 0) return;
            // Uses the first selected index; the next Run or Step starts there.
            changeRunIndex(scriptingListView.SelectedIndices[0]);
        }

        /// <summary>
        /// The one place runIndex changes. It restores the old item's icon, marks the new one with
        /// image 1 (GreenCircle) and refreshes the buttons only when entering or leaving -1.
        /// Setting the same index does nothing.
        /// </summary>
        private void changeRunIndex(int newIndex)
        {
            if (newIndex == runIndex) return;

            // Moving past the last item ends the run: with three items, index 2 + 1 = 3 equals
            // Count and becomes -1. In Silent mode the terminal is then closed.
            if (newIndex >= scriptingListView.Items.Count) { newIndex = -1; if (terminal.Silent) {
                // Pumps the message queue ten times with 50 ms sleeps, about half a second, before
                // the status line is written and the terminal closes.
                for (int i = 0; i < 10; i++) { Application.DoEvents(); Thread.Sleep(50); }
                terminal.WriteSilentStatus("Script Completed" );
                terminal.Close();
            } }

            bool chgButtons = ((newIndex < 0) || (runIndex < 0));
            if (runIndex >= 0)
            {
                ScriptCommand lastcmd = (ScriptCommand)scriptingListView.Items[runIndex].Tag;
                scriptingListView.Items[runIndex].ImageIndex = lastcmd.GetIconIndex();
            }
            runIndex = newIndex;
            if (runIndex >= 0) scriptingListView.Items[runIndex].ImageIndex = 1;
            if (chgButtons) SetButtonState();
        }

        /// <summary>
        /// The numbers index playControlImageList. Run uses 5 while running and 4 otherwise. Pause
        /// uses 3 only when paused at a point. Stop uses 11 only when there is no execution point.
        /// </summary>
        private void SetButtonState()
        {
            if (running)
            {
                runButton.ImageIndex = 5;
                pauseButton.ImageIndex = 2;
                stopButton.ImageIndex = 10;
                stepButton.ImageIndex = 0;
            }
            else
            {
                if (runIndex >= 0)
                {
                    runButton.ImageIndex = 4;
                    pauseButton.ImageIndex = 3;
                    stopButton.ImageIndex = 10;
                    stepButton.ImageIndex = 0;
                }
                else
                {
                    runButton.ImageIndex = 4;
                    pauseButton.ImageIndex = 2;
                    stopButton.ImageIndex = 11;
                    stepButton.ImageIndex = 0;
                }
            }
        }

        private void stopButton_Click(object sender, EventArgs e)
        {
            // Disarming the timer first keeps a pending Tick from running a command after the
            // stop.
            mainTimer.Enabled = false;
            running = false;
            changeRunIndex(-1);
        }

        private void pauseButton_Click(object sender, EventArgs e)
        {
            // Keeps runIndex, so Run resumes from the same command; SetButtonState is called
            // directly because changeRunIndex would see no change.
            mainTimer.Enabled = false;
            running = false;
            SetButtonState();
        }

        private void stepButton_Click(object sender, EventArgs e)
        {
            // With running false, SetTimer inside RunNextCommand does not re-arm the timer, so
            // each click runs exactly one command.
            if (running) return;
            RunNextCommand();
        }

        /// <summary>
        /// Runs the command at runIndex and moves runIndex on. Nearly every case ends in SetTimer,
        /// which re-arms the timer only while running and ends the run when runIndex is -1.
        /// </summary>
        private void RunNextCommand()
        {
            if (runIndex < 0)
            {
                if (scriptingListView.Items.Count == 0) return;
                // With no execution point, execution begins at the first item; an empty list does
                // nothing.
                changeRunIndex(0);
            }
            if (runIndex >= scriptingListView.Items.Count) { changeRunIndex(-1); return; }
            ScriptCommand cmd = (ScriptCommand)scriptingListView.Items[runIndex].Tag;
            int jcounter;
            bool nextIsEscaped = false;
            char chr;
            switch (cmd.command)
            {
                case ScriptCommands.Nop:
                    changeRunIndex(runIndex + 1);
                    SetTimer(0);
                    break;
                case ScriptCommands.Label:
                    changeRunIndex(runIndex + 1);
                    SetTimer(0);
                    break;
                case ScriptCommands.Wait:
                    changeRunIndex(runIndex + 1);
                    // The index advances first, so the delay is spent before the next command:
                    // arg3 seconds plus runPause.
                    SetTimer(cmd.arg3 * 1000);
                    break;
                case ScriptCommands.Jump:
                    // A counted jump loads arg3 into jumpcounters on its first visit and jumps
                    // while the count is above 0, lowering it each time. With arg3 2 it jumps
                    // twice and falls through on the third visit. The count stays 0 until
                    // runButton_Click clears jumpcounters, so stepping alone never resets it.
                    if (cmd.arg3 > 0) 
                    {
                        if (!jumpcounters.Contains(cmd)) jumpcounters[cmd] = cmd.arg3;
                        jcounter = (int)jumpcounters[cmd];
                        if (jcounter > 0) { jumpcounters[cmd] = jcounter - 1; changeRunIndex(GetIndexOfLabel(cmd.arg1)); }
                        else { changeRunIndex(runIndex + 1); }
                    } else {
                        // An arg3 of 0 or less always jumps. A missing label gives -1, which ends
                        // the run.
                        changeRunIndex(GetIndexOfLabel(cmd.arg1));
                    }
                    SetTimer(0);
                    break;
                case ScriptCommands.Reset:
                    // The reset is skipped only when "skip critical commands" is checked and the
                    // terminal is in TcpMode; otherwise it runs. Either way the script moves to
                    // the next command.
                    if ((!skipCriticalCommandsToolStripMenuItem.Checked) || (!terminal.TcpMode))
                    {
                        switch ((ResetArgs)cmd.arg3)
                        {
                            case ResetArgs.Normal: terminal.remotedNormalBootToolStripMenuItem_Click(this, null); break;
                            case ResetArgs.Bios: terminal.remoteBIOSSetupToolStripMenuItem_Click(this, null); break;
                            case ResetArgs.RemotedFloppy: terminal.remoteBootToRedirectFloppyToolStripMenuItem_Click(this, null); break;
                            case ResetArgs.RemotedCdrom: terminal.remoteBootToRedirectCDToolStripMenuItem_Click(this, null); break;
                            case ResetArgs.PowerDown: terminal.powerDownToolStripMenuItem_Click(this, null); break;
                            case ResetArgs.PowerUp: terminal.powerUpToolStripMenuItem_Click(this, null); break;
                        }
                    }
                    changeRunIndex(runIndex + 1);
                    SetTimer(0);
                    break;
                case ScriptCommands.IfOnScreen:
                    // Searches the screen text for arg1 and jumps to label arg2 on a hit. An empty
                    // arg1 is found at 0, so it always jumps.
                    if (new string(screen).IndexOf(cmd.arg1) >= 0)
                    {
                        changeRunIndex(GetIndexOfLabel(cmd.arg2));
                    }
                    else
                    {
                        changeRunIndex(runIndex + 1);
                    }
                    SetTimer(0);
                    break;
                case ScriptCommands.WaitFor:
                    // Polling: the index only advances once the text appears, so each tick,
                    // runPause (500 ms) apart, checks the screen again.
                    if (new string(screen).IndexOf(cmd.arg1) >= 0)
                    {
                        changeRunIndex(runIndex + 1);
                    }
                    SetTimer(0);
                    break;
                case ScriptCommands.Send:
                    nextIsEscaped = false;
                    // Each character goes to the terminal's key handlers as if typed; a backslash
                    // makes the next character an escape. "root\r" types r, o, o, t and then sends
                    // Return as a KeyDown.
                    foreach (char c in cmd.arg1)
                    {
                        chr = c;
                        if (nextIsEscaped)
                        {
                            switch (chr)
                            {
                                case 'r': terminal.TerminalForm_KeyDown(this, new KeyEventArgs(Keys.Return)); break;
                                case 'n': terminal.TerminalForm_KeyDown(this, new KeyEventArgs(Keys.LineFeed)); break;
                                case 't': terminal.TerminalForm_KeyDown(this, new KeyEventArgs(Keys.Tab)); break;
                                case '1': terminal.TerminalForm_KeyDown(this, new KeyEventArgs(Keys.F1)); break;
                                case '2': terminal.TerminalForm_KeyDown(this, new KeyEventArgs(Keys.F2)); break;
                                case '3': terminal.TerminalForm_KeyDown(this, new KeyEventArgs(Keys.F3)); break;
                                case '4': terminal.TerminalForm_KeyDown(this, new KeyEventArgs(Keys.F4)); break;
                                case '5': terminal.TerminalForm_KeyDown(this, new KeyEventArgs(Keys.F5)); break;
                                case '6': terminal.TerminalForm_KeyDown(this, new KeyEventArgs(Keys.F6)); break;
                                case '7': terminal.TerminalForm_KeyDown(this, new KeyEventArgs(Keys.F7)); break;
                                case '8': terminal.TerminalForm_KeyDown(this, new KeyEventArgs(Keys.F8)); break;
                                case '9': terminal.TerminalForm_KeyDown(this, new KeyEventArgs(Keys.F9)); break;
                                case '0': terminal.TerminalForm_KeyDown(this, new KeyEventArgs(Keys.F10)); break;
                                case '-': terminal.TerminalForm_KeyDown(this, new KeyEventArgs(Keys.F11)); break;
                                case '=': terminal.TerminalForm_KeyDown(this, new KeyEventArgs(Keys.F12)); break;
                                case 'q': terminal.TerminalForm_KeyDown(this, new KeyEventArgs(Keys.Left)); break;
                                case 'w': terminal.TerminalForm_KeyDown(this, new KeyEventArgs(Keys.Right)); break;
                                case 'a': terminal.TerminalForm_KeyDown(this, new KeyEventArgs(Keys.Up)); break;
                                case 'z': terminal.TerminalForm_KeyDown(this, new KeyEventArgs(Keys.Down)); break;
                                case 'x': terminal.TerminalForm_KeyDown(this, new KeyEventArgs(Keys.Escape)); break;
                                case '\\': terminal.TerminalForm_KeyPress(this, new KeyPressEventArgs('\\')); break;
                                // An escape with no mapping types the character itself, so \y
                                // types y; a backslash at the end of arg1 sends nothing.
                                default: terminal.TerminalForm_KeyPress(this, new KeyPressEventArgs(chr)); break;
                            }
                            nextIsEscaped = false;
                        }
                        else
                        {
                            switch (chr)
                            {
                                // The backslash itself is not typed; \\ is the way to type one.
                                case '\\': nextIsEscaped = true; break;
                                default: terminal.TerminalForm_KeyPress(this, new KeyPressEventArgs(chr)); break;
                            }
                        }
                    }
                    changeRunIndex(runIndex + 1);
                    SetTimer(0);
                    break;
                case ScriptCommands.ExitScript:
                    // Stops the run first. When "skip critical commands" is checked, the script
                    // only stops; otherwise the form closes, or in Silent mode the terminal
                    // closes.
                    stopButton_Click(this, null);
                    if (!skipCriticalCommandsToolStripMenuItem.Checked)
                    {
                        if (terminal.Silent)
                        {
                            terminal.WriteSilentStatus("Script Completed");
                            terminal.Close();
                        }
                        else Close();
                    }
                    break;
                case ScriptCommands.Message:
                    // The message box is modal; the timer stays off because Tick disabled it, and
                    // SetTimer re-arms it only after the box is dismissed.
                    if (!terminal.Silent) MessageBox.Show(this, cmd.arg1, Resources.ScriptMessageTitle, MessageBoxButtons.OK);
                    else terminal.WriteSilentStatus(cmd.arg1);
                    changeRunIndex(runIndex + 1);
                    SetTimer(0);
                    break;
            }
        }

        /// <summary>
        /// Returns the index of the first Label whose arg1 equals labelName exactly,
        /// case-sensitively, or -1 when none does; jump callers pass the -1 straight to
        /// changeRunIndex.
        /// </summary>
        private int GetIndexOfLabel(string labelName)
        {
            int i = 0;
            foreach (ListViewItem lvi in scriptingListView.Items)
            {
                ScriptCommand cmd = (ScriptCommand)lvi.Tag;
                if (cmd.command == ScriptCommands.Label)
                {
                    if (cmd.arg1 == labelName) return i;
                }
                i++;
            }
            return -1;
        }

        /// <summary>
        /// Re-arms the timer only while running. When runIndex is -1 after the end or a missing
        /// label, it ends the run instead and refreshes the buttons.
        /// </summary>
        private void SetTimer(int milliseconds)
        {
            if (!running) return;
            if (runIndex < 0)
            {
                running = false;
                SetButtonState();
                return;
            }
            // With runPause at 500, SetTimer(0) still gives 500 ms between commands.
            mainTimer.Interval = milliseconds + runPause;
            mainTimer.Enabled = true;
        }

        private void mainTimer_Tick(object sender, EventArgs e)
        {
            // Disabling first keeps a second Tick from re-entering RunNextCommand while a command
            // such as a message box is still running.
            mainTimer.Enabled = false;
            RunNextCommand();
        }

        private void runButton_Click(object sender, EventArgs e)
        {
            // Clears the jump counters so counted jumps start fresh, and starts at the first item
            // if there is no execution point.
            if (running) return;
            terminal.WriteSilentStatus("Starting Script");
            jumpcounters.Clear();
            if (runIndex < 0) changeRunIndex(0);
            // running must be true before SetTimer, which returns at once otherwise. For an empty
            // list, changeRunIndex(0) turns 0 into -1, and SetTimer sets running back to false.
            running = true;
            SetTimer(0);
            SetButtonState();
        }

        private void fileToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            newScriptToolStripMenuItem.Enabled = !running;
            openScriptToolStripMenuItem.Enabled = !running;
            saveToolStripMenuItem.Enabled = !(scriptInfo == null);
        }

        private void scriptingListView_DoubleClick(object sender, EventArgs e)
        {
            // Also wired to the context menu's edit item. The dialog's command replaces the Tag
            // and the row text only when OK is chosen.
            if (scriptingListView.SelectedItems.Count != 1) return;
            ListViewItem lvi = scriptingListView.SelectedItems[0];
            ScriptCommand cmd = (ScriptCommand)lvi.Tag;
            ScriptCommandForm scf = new ScriptCommandForm();
            scf.command = cmd;
            if (scf.ShowDialog(this) == DialogResult.OK)
            {
                lvi.Tag = scf.command;
                lvi.Text = scf.command.ToString();
            }
        }

        private void addCommandToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (running) return;
            // Both "add command" menu items use this handler. The new command goes above the first
            // selected item, or at the end if nothing is selected.
            ScriptCommandForm scf = new ScriptCommandForm();
            if (scf.ShowDialog(this) == DialogResult.OK)
            {
                changeRunIndex(-1);
                if (scriptingListView.SelectedItems.Count == 0) AddCommand(scf.command);
                else AddCommand(scf.command, scriptingListView.SelectedIndices[0]);
            }
        }

        private void ScriptingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the timer and clears the point so no Tick fires after the form closes.
            stopButton_Click(this, null);
        }

        private void skipCriticalCommandsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped Checked before Click fires, so a checked item
            // stores 0, matching the read in ScriptingForm_Load.
            int v = 0;
            if (!skipCriticalCommandsToolStripMenuItem.Checked) v = 1;
            Application.UserAppDataRegistry.SetValue("SkipCriticalCommands", v);
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Copies, then removes; the remove step does nothing while a script is running.
            copyToolStripMenuItem_Click(this, null);
            removeSelectedToolStripMenuItem_Click(this, null);
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ArrayList cmds = new ArrayList();
            foreach (ListViewItem lvi in scriptingListView.SelectedItems) cmds.Add(lvi.Tag);
            // The selection is put on the clipboard as a ScriptCommand array, the type paste and
            // the paste-enable check look for.
            Utils.SerializeToClipboard((ScriptCommand[])cmds.ToArray(typeof(ScriptCommand)), typeof(ScriptCommand[]));
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (running) return;
            // Deserialization is limited to ScriptTypes; pasted commands are new objects, so their
            // jump counts are separate from the originals.
            ScriptCommand[] cmds = (ScriptCommand[])Utils.UnSerializeFromClipboard(typeof(ScriptCommand[]), ScriptTypes);
            if (cmds != null)
            {
                changeRunIndex(-1);
                if (scriptingListView.SelectedItems.Count == 0)
                {
                    foreach (ScriptCommand itm in cmds) AddCommand(itm);
                }
                else
                {
                    // Increasing the index keeps the pasted order: three commands pasted at 2 land
                    // at 2, 3 and 4, above the item that was selected.
                    int index = scriptingListView.SelectedIndices[0];
                    foreach (ScriptCommand itm in cmds)
                    {
                        AddCommand(itm, index);
                        index++;
                    }
                }
            }
        }

        private void scriptingListView_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts a drop only for exactly one file named .scp or .txt; anything else shows the
            // no-drop cursor.
            e.Effect = DragDropEffects.None;
            if (!e.Data.GetDataPresent(DataFormats.FileDrop, false)) return;

            string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (fileNames == null) return;
            if (fileNames.Length != 1) return;
            FileInfo fi = new FileInfo(fileNames[0]);
            if ((string.Compare(fi.Extension, ".scp", true) != 0) && (string.Compare(fi.Extension, ".txt", true) != 0)) return;

            e.Effect = DragDropEffects.All;
        }

        private void scriptingListView_DragDrop(object sender, DragEventArgs e)
        {
            string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (fileNames == null) return;
            if (fileNames.Length != 1) return;
            // Loads through OpenScript, which for .scp also sets scriptInfo and the title; the
            // drop is accepted even while a script runs.
            OpenScript(new FileInfo(fileNames[0]));
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Container for the timer, image lists and context menu; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires each menu item and button to the handlers above. The Run, Step, Pause and Stop
        /// menu items share the handlers of the matching buttons, and mainTimer's Tick goes to
        /// mainTimer_Tick.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScriptingForm));
            this.scriptingListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.scriptContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editCommandToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setExecutionPointHereToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.addCommandToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.scriptImageList = new System.Windows.Forms.ImageList(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.runButton = new System.Windows.Forms.Button();
            this.playControlImageList = new System.Windows.Forms.ImageList(this.components);
            this.pauseButton = new System.Windows.Forms.Button();
            this.stopButton = new System.Windows.Forms.Button();
            this.stepButton = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newScriptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openScriptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveScriptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addCommandToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeSelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.skipCriticalCommandsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.runToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stepToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pauseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.mainToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.mainTimer = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.scriptContextMenuStrip.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // scriptingListView
            // 
            resources.ApplyResources(this.scriptingListView, "scriptingListView");
            this.scriptingListView.AllowDrop = true;
            this.scriptingListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.scriptingListView.ContextMenuStrip = this.scriptContextMenuStrip;
            this.scriptingListView.FullRowSelect = true;
            this.scriptingListView.GridLines = true;
            this.scriptingListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.scriptingListView.Name = "scriptingListView";
            this.scriptingListView.SmallImageList = this.scriptImageList;
            this.scriptingListView.UseCompatibleStateImageBehavior = false;
            this.scriptingListView.View = System.Windows.Forms.View.Details;
            this.scriptingListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.scriptingListView_DragDrop);
            this.scriptingListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.scriptingListView_DragEnter);
            this.scriptingListView.DoubleClick += new System.EventHandler(this.scriptingListView_DoubleClick);
            this.scriptingListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.scriptingListView_KeyDown);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // scriptContextMenuStrip
            // 
            resources.ApplyResources(this.scriptContextMenuStrip, "scriptContextMenuStrip");
            this.scriptContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editCommandToolStripMenuItem,
            this.setExecutionPointHereToolStripMenuItem,
            this.toolStripMenuItem2,
            this.addCommandToolStripMenuItem1});
            this.scriptContextMenuStrip.Name = "scriptContextMenuStrip";
            this.scriptContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.scriptContextMenuStrip_Opening);
            // 
            // editCommandToolStripMenuItem
            // 
            resources.ApplyResources(this.editCommandToolStripMenuItem, "editCommandToolStripMenuItem");
            this.editCommandToolStripMenuItem.Name = "editCommandToolStripMenuItem";
            this.editCommandToolStripMenuItem.Click += new System.EventHandler(this.scriptingListView_DoubleClick);
            // 
            // setExecutionPointHereToolStripMenuItem
            // 
            resources.ApplyResources(this.setExecutionPointHereToolStripMenuItem, "setExecutionPointHereToolStripMenuItem");
            this.setExecutionPointHereToolStripMenuItem.Name = "setExecutionPointHereToolStripMenuItem";
            this.setExecutionPointHereToolStripMenuItem.Click += new System.EventHandler(this.setExecutionPointHereToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // addCommandToolStripMenuItem1
            // 
            resources.ApplyResources(this.addCommandToolStripMenuItem1, "addCommandToolStripMenuItem1");
            this.addCommandToolStripMenuItem1.Name = "addCommandToolStripMenuItem1";
            this.addCommandToolStripMenuItem1.Click += new System.EventHandler(this.addCommandToolStripMenuItem1_Click);
            // 
            // scriptImageList
            // 
            this.scriptImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("scriptImageList.ImageStream")));
            this.scriptImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.scriptImageList.Images.SetKeyName(0, "GrayCircle.bmp");
            this.scriptImageList.Images.SetKeyName(1, "GreenCircle.bmp");
            this.scriptImageList.Images.SetKeyName(2, "RedCircle.png");
            this.scriptImageList.Images.SetKeyName(3, "YellowCircle.bmp");
            this.scriptImageList.Images.SetKeyName(4, "GrayBlock.png");
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.scriptingListView);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // runButton
            // 
            resources.ApplyResources(this.runButton, "runButton");
            this.runButton.BackColor = System.Drawing.Color.White;
            this.runButton.ImageList = this.playControlImageList;
            this.runButton.Name = "runButton";
            this.runButton.UseVisualStyleBackColor = false;
            this.runButton.Click += new System.EventHandler(this.runButton_Click);
            // 
            // playControlImageList
            // 
            this.playControlImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("playControlImageList.ImageStream")));
            this.playControlImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.playControlImageList.Images.SetKeyName(0, "NextTrack Button Black2.png");
            this.playControlImageList.Images.SetKeyName(1, "NextTrack Button Black3.png");
            this.playControlImageList.Images.SetKeyName(2, "Pause Button Black3.png");
            this.playControlImageList.Images.SetKeyName(3, "Pause Button Black4.png");
            this.playControlImageList.Images.SetKeyName(4, "Play Button Black3.png");
            this.playControlImageList.Images.SetKeyName(5, "Play Button Black4.png");
            this.playControlImageList.Images.SetKeyName(6, "PrevTrack Button Black2.png");
            this.playControlImageList.Images.SetKeyName(7, "PrevTrack Button Black3.png");
            this.playControlImageList.Images.SetKeyName(8, "Record Button Black3.png");
            this.playControlImageList.Images.SetKeyName(9, "Record Button Black4.png");
            this.playControlImageList.Images.SetKeyName(10, "Stop Button Black3.png");
            this.playControlImageList.Images.SetKeyName(11, "Stop Button Black4.png");
            // 
            // pauseButton
            // 
            resources.ApplyResources(this.pauseButton, "pauseButton");
            this.pauseButton.BackColor = System.Drawing.Color.White;
            this.pauseButton.ImageList = this.playControlImageList;
            this.pauseButton.Name = "pauseButton";
            this.pauseButton.UseVisualStyleBackColor = false;
            this.pauseButton.Click += new System.EventHandler(this.pauseButton_Click);
            // 
            // stopButton
            // 
            resources.ApplyResources(this.stopButton, "stopButton");
            this.stopButton.BackColor = System.Drawing.Color.White;
            this.stopButton.ImageList = this.playControlImageList;
            this.stopButton.Name = "stopButton";
            this.stopButton.UseVisualStyleBackColor = false;
            this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
            // 
            // stepButton
            // 
            resources.ApplyResources(this.stepButton, "stepButton");
            this.stepButton.BackColor = System.Drawing.Color.White;
            this.stepButton.ImageList = this.playControlImageList;
            this.stepButton.Name = "stepButton";
            this.stepButton.UseVisualStyleBackColor = false;
            this.stepButton.Click += new System.EventHandler(this.stepButton_Click);
            // 
            // menuStrip1
            // 
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.controlToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newScriptToolStripMenuItem,
            this.openScriptToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveScriptToolStripMenuItem,
            this.toolStripMenuItem1,
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.DropDownOpening += new System.EventHandler(this.fileToolStripMenuItem_DropDownOpening);
            // 
            // newScriptToolStripMenuItem
            // 
            resources.ApplyResources(this.newScriptToolStripMenuItem, "newScriptToolStripMenuItem");
            this.newScriptToolStripMenuItem.Name = "newScriptToolStripMenuItem";
            this.newScriptToolStripMenuItem.Click += new System.EventHandler(this.newScriptToolStripMenuItem_Click);
            // 
            // openScriptToolStripMenuItem
            // 
            resources.ApplyResources(this.openScriptToolStripMenuItem, "openScriptToolStripMenuItem");
            this.openScriptToolStripMenuItem.Name = "openScriptToolStripMenuItem";
            this.openScriptToolStripMenuItem.Click += new System.EventHandler(this.openScriptToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            resources.ApplyResources(this.saveToolStripMenuItem, "saveToolStripMenuItem");
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveScriptToolStripMenuItem
            // 
            resources.ApplyResources(this.saveScriptToolStripMenuItem, "saveScriptToolStripMenuItem");
            this.saveScriptToolStripMenuItem.Name = "saveScriptToolStripMenuItem";
            this.saveScriptToolStripMenuItem.Click += new System.EventHandler(this.saveScriptToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // closeToolStripMenuItem
            // 
            resources.ApplyResources(this.closeToolStripMenuItem, "closeToolStripMenuItem");
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addCommandToolStripMenuItem,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.removeSelectedToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.DropDownOpening += new System.EventHandler(this.editToolStripMenuItem_DropDownOpening);
            // 
            // addCommandToolStripMenuItem
            // 
            resources.ApplyResources(this.addCommandToolStripMenuItem, "addCommandToolStripMenuItem");
            this.addCommandToolStripMenuItem.Name = "addCommandToolStripMenuItem";
            this.addCommandToolStripMenuItem.Click += new System.EventHandler(this.addCommandToolStripMenuItem1_Click);
            // 
            // cutToolStripMenuItem
            // 
            resources.ApplyResources(this.cutToolStripMenuItem, "cutToolStripMenuItem");
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            resources.ApplyResources(this.pasteToolStripMenuItem, "pasteToolStripMenuItem");
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // removeSelectedToolStripMenuItem
            // 
            resources.ApplyResources(this.removeSelectedToolStripMenuItem, "removeSelectedToolStripMenuItem");
            this.removeSelectedToolStripMenuItem.Name = "removeSelectedToolStripMenuItem";
            this.removeSelectedToolStripMenuItem.Click += new System.EventHandler(this.removeSelectedToolStripMenuItem_Click);
            // 
            // controlToolStripMenuItem
            // 
            resources.ApplyResources(this.controlToolStripMenuItem, "controlToolStripMenuItem");
            this.controlToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.skipCriticalCommandsToolStripMenuItem,
            this.toolStripMenuItem3,
            this.runToolStripMenuItem,
            this.stepToolStripMenuItem,
            this.pauseToolStripMenuItem,
            this.stopToolStripMenuItem});
            this.controlToolStripMenuItem.Name = "controlToolStripMenuItem";
            // 
            // skipCriticalCommandsToolStripMenuItem
            // 
            resources.ApplyResources(this.skipCriticalCommandsToolStripMenuItem, "skipCriticalCommandsToolStripMenuItem");
            this.skipCriticalCommandsToolStripMenuItem.CheckOnClick = true;
            this.skipCriticalCommandsToolStripMenuItem.Name = "skipCriticalCommandsToolStripMenuItem";
            this.skipCriticalCommandsToolStripMenuItem.Click += new System.EventHandler(this.skipCriticalCommandsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            // 
            // runToolStripMenuItem
            // 
            resources.ApplyResources(this.runToolStripMenuItem, "runToolStripMenuItem");
            this.runToolStripMenuItem.Name = "runToolStripMenuItem";
            this.runToolStripMenuItem.Click += new System.EventHandler(this.runButton_Click);
            // 
            // stepToolStripMenuItem
            // 
            resources.ApplyResources(this.stepToolStripMenuItem, "stepToolStripMenuItem");
            this.stepToolStripMenuItem.Name = "stepToolStripMenuItem";
            this.stepToolStripMenuItem.Click += new System.EventHandler(this.stepButton_Click);
            // 
            // pauseToolStripMenuItem
            // 
            resources.ApplyResources(this.pauseToolStripMenuItem, "pauseToolStripMenuItem");
            this.pauseToolStripMenuItem.Name = "pauseToolStripMenuItem";
            this.pauseToolStripMenuItem.Click += new System.EventHandler(this.pauseButton_Click);
            // 
            // stopToolStripMenuItem
            // 
            resources.ApplyResources(this.stopToolStripMenuItem, "stopToolStripMenuItem");
            this.stopToolStripMenuItem.Name = "stopToolStripMenuItem";
            this.stopToolStripMenuItem.Click += new System.EventHandler(this.stopButton_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.runButton);
            this.panel1.Controls.Add(this.stepButton);
            this.panel1.Controls.Add(this.pauseButton);
            this.panel1.Controls.Add(this.stopButton);
            this.panel1.Name = "panel1";
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainToolStripStatusLabel});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // mainToolStripStatusLabel
            // 
            resources.ApplyResources(this.mainToolStripStatusLabel, "mainToolStripStatusLabel");
            this.mainToolStripStatusLabel.Name = "mainToolStripStatusLabel";
            // 
            // mainTimer
            // 
            this.mainTimer.Interval = 500;
            this.mainTimer.Tick += new System.EventHandler(this.mainTimer_Tick);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "scp";
            this.openFileDialog.FileName = "Script.txt";
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "scp";
            this.saveFileDialog.FileName = "Script.txt";
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // ScriptingForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "ScriptingForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ScriptingForm_FormClosing);
            this.Load += new System.EventHandler(this.ScriptingForm_Load);
            this.scriptContextMenuStrip.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The item order is the run order and item indexes are runIndex values; each Tag is the
        /// item's ScriptCommand.
        /// </summary>
        private System.Windows.Forms.ListView scriptingListView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button runButton;
        private System.Windows.Forms.ImageList playControlImageList;
        private System.Windows.Forms.Button pauseButton;
        private System.Windows.Forms.Button stopButton;
        private System.Windows.Forms.Button stepButton;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripMenuItem newScriptToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openScriptToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveScriptToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem controlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pauseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopToolStripMenuItem;
        /// <summary>
        /// Row icons: 0 is idle, 1 marks the execution point and 3 marks Reset and ExitScript,
        /// following the key names set in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.ImageList scriptImageList;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addCommandToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeSelectedToolStripMenuItem;
        /// <summary>
        /// Armed only by SetTimer, and disarmed on each Tick, on stop and on pause; the designer's
        /// 500 ms interval is replaced on each SetTimer.
        /// </summary>
        private System.Windows.Forms.Timer mainTimer;
        private System.Windows.Forms.ToolStripMenuItem runToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ContextMenuStrip scriptContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem editCommandToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setExecutionPointHereToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem addCommandToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem stepToolStripMenuItem;
        /// <summary>
        /// Checked state is kept in the user registry value SkipCriticalCommands; it affects Reset
        /// in TcpMode and whether ExitScript closes the form.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem skipCriticalCommandsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel mainToolStripStatusLabel;

        #endregion
    }
}
