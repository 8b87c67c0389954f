/*
 * Keeps an in-memory log of recent events for the process, with calls, web calls, exceptions and
 * object dumps, and optionally streams each event to a CSV or text file. Every logging entry point
 * ends in LogEvent, which puts the event at the front of a static list capped at 200 entries,
 * raises OnLogEvent, and appends to the output stream when one is open. A single debug window,
 * opened through ShowForm, fills its list from that static list on load and then subscribes to
 * OnLogEvent to add live events. The static list also serves as the lock for the output stream, so
 * writes, stream switching and snapshots never overlap. GenerateExceptionFile writes an exception
 * report together with the last ten events, trying up to three folders in turn.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using Intel.Manageability.Cim;

namespace ManageabilityStack
{
    /// <summary>
    /// Window and static logging hub in one class; the static members work with no window open, and
    /// the window only shows and saves what they collect.
    /// </summary>
    public class AmtDebugForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.StatusStrip mainStatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel mainToolStripStatusLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem clearEventsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem streamToFileToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ListView eventListView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.TextBox eventTextBox;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ImageList circleImageList;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ToolStripMenuItem saveVisibleEventsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ContextMenuStrip eventsContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem;

        /// <summary>
        /// Newest event is at index 0 and the list holds at most 200 entries; it is also the lock
        /// object for OutputFileStream, so every stream access happens inside lock (events).
        /// </summary>
        private static ArrayList events = new ArrayList();
        /// <summary>
        /// When null, GenerateExceptionFile skips the first place it would write and goes straight
        /// to the working folder.
        /// </summary>
        public static string LogPath = null;
        /// <summary>
        /// Null means no streaming; when set, LogEvent appends every new event to it and flushes
        /// after each one.
        /// </summary>
        private static FileStream OutputFileStream = null;
        /// <summary>
        /// Chooses between the comma line format and the ToLogFileString format for streamed
        /// events; StartDebugLog leaves it as it is, so that path uses whatever the last stream
        /// set, true at first.
        /// </summary>
        private static bool OutputFileStreamCsv = true;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Most layout comes from the form's resources; the image list keys set here are in the
        /// order that LogEventClass.GetIcon indexes, so moving an image changes the icon of every
        /// event type that maps to it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AmtDebugForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.eventListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.eventsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.circleImageList = new System.Windows.Forms.ImageList(this.components);
            this.eventTextBox = new System.Windows.Forms.TextBox();
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveVisibleEventsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.streamToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.clearEventsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainStatusStrip = new System.Windows.Forms.StatusStrip();
            this.mainToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.eventsContextMenuStrip.SuspendLayout();
            this.mainMenuStrip.SuspendLayout();
            this.mainStatusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.eventListView);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.eventTextBox);
            // 
            // eventListView
            // 
            resources.ApplyResources(this.eventListView, "eventListView");
            this.eventListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.eventListView.ContextMenuStrip = this.eventsContextMenuStrip;
            this.eventListView.FullRowSelect = true;
            this.eventListView.GridLines = true;
            this.eventListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.eventListView.MultiSelect = false;
            this.eventListView.Name = "eventListView";
            this.eventListView.SmallImageList = this.circleImageList;
            this.eventListView.UseCompatibleStateImageBehavior = false;
            this.eventListView.View = System.Windows.Forms.View.Details;
            this.eventListView.SelectedIndexChanged += new System.EventHandler(this.eventListView_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // eventsContextMenuStrip
            // 
            resources.ApplyResources(this.eventsContextMenuStrip, "eventsContextMenuStrip");
            this.eventsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearToolStripMenuItem});
            this.eventsContextMenuStrip.Name = "eventsContextMenuStrip";
            // 
            // clearToolStripMenuItem
            // 
            resources.ApplyResources(this.clearToolStripMenuItem, "clearToolStripMenuItem");
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Click += new System.EventHandler(this.clearEventsToolStripMenuItem_Click);
            // 
            // circleImageList
            // 
            this.circleImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("circleImageList.ImageStream")));
            this.circleImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.circleImageList.Images.SetKeyName(0, "GreenCircle.bmp");
            this.circleImageList.Images.SetKeyName(1, "YellowCircle.bmp");
            this.circleImageList.Images.SetKeyName(2, "RedCircle.bmp");
            this.circleImageList.Images.SetKeyName(3, "GrayBlock.png");
            this.circleImageList.Images.SetKeyName(4, "GrayCircle.bmp");
            // 
            // eventTextBox
            // 
            resources.ApplyResources(this.eventTextBox, "eventTextBox");
            this.eventTextBox.Name = "eventTextBox";
            this.eventTextBox.ReadOnly = true;
            this.eventTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.eventTextBox_KeyDown);
            // 
            // mainMenuStrip
            // 
            resources.ApplyResources(this.mainMenuStrip, "mainMenuStrip");
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.mainMenuStrip.Name = "mainMenuStrip";
            // 
            // fileToolStripMenuItem
            // 
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveVisibleEventsToolStripMenuItem,
            this.streamToFileToolStripMenuItem,
            this.toolStripMenuItem1,
            this.clearEventsToolStripMenuItem,
            this.toolStripMenuItem2,
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.DropDownOpening += new System.EventHandler(this.fileToolStripMenuItem_DropDownOpening);
            // 
            // saveVisibleEventsToolStripMenuItem
            // 
            resources.ApplyResources(this.saveVisibleEventsToolStripMenuItem, "saveVisibleEventsToolStripMenuItem");
            this.saveVisibleEventsToolStripMenuItem.Name = "saveVisibleEventsToolStripMenuItem";
            this.saveVisibleEventsToolStripMenuItem.Click += new System.EventHandler(this.saveVisibleEventsToolStripMenuItem_Click);
            // 
            // streamToFileToolStripMenuItem
            // 
            resources.ApplyResources(this.streamToFileToolStripMenuItem, "streamToFileToolStripMenuItem");
            this.streamToFileToolStripMenuItem.Name = "streamToFileToolStripMenuItem";
            this.streamToFileToolStripMenuItem.Click += new System.EventHandler(this.streamToFileToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // clearEventsToolStripMenuItem
            // 
            resources.ApplyResources(this.clearEventsToolStripMenuItem, "clearEventsToolStripMenuItem");
            this.clearEventsToolStripMenuItem.Name = "clearEventsToolStripMenuItem";
            this.clearEventsToolStripMenuItem.Click += new System.EventHandler(this.clearEventsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // closeToolStripMenuItem
            // 
            resources.ApplyResources(this.closeToolStripMenuItem, "closeToolStripMenuItem");
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.okButton_Click);
            // 
            // mainStatusStrip
            // 
            resources.ApplyResources(this.mainStatusStrip, "mainStatusStrip");
            this.mainStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainToolStripStatusLabel});
            this.mainStatusStrip.Name = "mainStatusStrip";
            // 
            // mainToolStripStatusLabel
            // 
            resources.ApplyResources(this.mainToolStripStatusLabel, "mainToolStripStatusLabel");
            this.mainToolStripStatusLabel.Name = "mainToolStripStatusLabel";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "csv";
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            this.saveFileDialog.OverwritePrompt = false;
            // 
            // AmtDebugForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.mainStatusStrip);
            this.Controls.Add(this.mainMenuStrip);
            this.MainMenuStrip = this.mainMenuStrip;
            this.Name = "AmtDebugForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AmtDebugForm_FormClosing);
            this.Load += new System.EventHandler(this.AmtDebugForm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.eventsContextMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.mainStatusStrip.ResumeLayout(false);
            this.mainStatusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// One logged entry; its time is taken when it is constructed, so a list item, a streamed
        /// line and a saved file all show the same time for it.
        /// </summary>
        public class LogEventClass {
            public DateTime time;
            public AmtDebugForm.EventType type;
            public string header, body;

            public LogEventClass(AmtDebugForm.EventType eventType, string header, string body)
            {
                time = DateTime.Now;
                type = eventType;
                this.header = header;
                this.body = body;
            }

            /// <summary>
            /// A null body gives one line, otherwise the body follows on its own lines; for example
            /// Error with header "Connect" and no body gives "--- &lt;long time&gt;:Error:Connect"
            /// plus CRLF.
            /// </summary>
            public string ToLogFileString()
            {
                if (body == null) return string.Format("--- {0}:{1}:{2}\r\n", time.ToLongTimeString(), type.ToString(), header);
                return string.Format("--- {0}:{1}:{2}\r\n{3}\r\n", time.ToLongTimeString(), type.ToString(), header, body);
            }

            /// <summary>
            /// Indexed by the EventType value, eight entries for eight values: CallAttempt is 4 and
            /// maps to image 4, Warning and CallWarning map to 1, Error and CallFailed map to 2,
            /// and the rest map to 0.
            /// </summary>
            static int[] iconarray = new int[] { 0, 0, 1, 2, 4, 0, 1, 2 };
            public int GetIcon() { return iconarray[(int)type]; }
        }

        /// <summary>
        /// Inside this class this name hides System.EventHandler, which is why the designer code
        /// spells out System.EventHandler for control events.
        /// </summary>
        delegate void EventHandler(AmtDebugForm.LogEventClass e);

        /// <summary>
        /// Static, so the open form is the listener; LogEvent calls it on whatever thread logged
        /// the event.
        /// </summary>
        private static event EventHandler OnLogEvent;

        /// <summary>
        /// The numeric order matters: GetIcon uses the value as an index into iconarray.
        /// </summary>
        public enum EventType
        {
            Information,
            Event,
            Warning,
            Error,
            CallAttempt,
            CallCompleted,
            CallWarning,
            CallFailed
        };

        /// <summary>
        /// Tries up to three places in turn: LogPath joined with filename, filename relative to the
        /// working folder, then the temp folder path followed by filename. The first place that
        /// works leaves fs non-null, so the later blocks are skipped. Each attempt appends, and
        /// writes the Exception_Sink resource text first only when the file is still empty.
        /// </summary>
        public static void GenerateExceptionFile(string filename, string exception, string versionInfo)
        {
            FileStream fs = null;
            StringBuilder sb;

            // Write the exception to a file
            try
            {
                if (LogPath != null)
                {
                    fs = new System.IO.FileStream(System.IO.Path.Combine(LogPath, filename), System.IO.FileMode.Append);
                    sb = new System.Text.StringBuilder();
                    if (fs.Length == 0) { sb.Append(Properties.Resources.Exception_Sink).Append("\r\n\r\n"); }
                    sb.AppendFormat("********** {0} - v{1}\r\n{2}\r\n\r\n", DateTime.Now.ToString(), versionInfo, exception);
                    // The ten most recent events are added newest first, giving the lines that led
                    // up to the exception.
                    sb.Append(AmtDebugForm.GetLastEvents(10)).Append("\r\n\r\n");
                    byte[] b = System.Text.Encoding.UTF8.GetBytes(sb.ToString());
                    fs.Write(b, 0, b.Length);
                    fs.Close();
                }
            }
            catch (Exception)
            {
                // A file that was opened is closed before the next place is tried.
                if (fs != null) { try { fs.Close(); } catch (Exception) { } }
                // A null fs is the signal that sends control on to the next place.
                fs = null;
            }

            if (fs == null)
            {
                try
                {
                    fs = new System.IO.FileStream(filename, System.IO.FileMode.Append);
                    sb = new System.Text.StringBuilder();
                    if (fs.Length == 0) { sb.Append(Properties.Resources.Exception_Sink).Append("\r\n\r\n"); }
                    sb.AppendFormat("********** {0} - v{1}\r\n{2}\r\n\r\n", DateTime.Now.ToString(), versionInfo, exception);
                    sb.Append(AmtDebugForm.GetLastEvents(10)).Append("\r\n\r\n");
                    byte[] b = System.Text.Encoding.UTF8.GetBytes(sb.ToString());
                    fs.Write(b, 0, b.Length);
                    fs.Close();
                }
                catch (Exception)
                {
                    if (fs != null) { try { fs.Close(); } catch (Exception) { } }
                    fs = null;
                }
            }

            if (fs == null)
            {
                try
                {
                    fs = new System.IO.FileStream(System.IO.Path.GetTempPath() + filename, System.IO.FileMode.Append);
                    sb = new System.Text.StringBuilder();
                    if (fs.Length == 0) { sb.Append(Properties.Resources.Exception_Sink).Append("\r\n\r\n"); }
                    sb.AppendFormat("********** {0} - v{1}\r\n{2}\r\n\r\n", DateTime.Now.ToString(), versionInfo, exception);
                    sb.Append(AmtDebugForm.GetLastEvents(10)).Append("\r\n\r\n");
                    byte[] b = System.Text.Encoding.UTF8.GetBytes(sb.ToString());
                    fs.Write(b, 0, b.Length);
                    fs.Close();
                }
                catch (Exception)
                {
                    if (fs != null) { try { fs.Close(); } catch (Exception) { } }
                    fs = null;
                }
            }

            // fs is already closed here but still holds the path that was used; the prompt is only
            // shown when a user can answer it.
            if (fs != null && Environment.UserInteractive)
            {
                // The resource text holds the two-character sequences backslash-r and backslash-n,
                // which become real line breaks before the path and the Exception_Sink text are
                // put into it.
                if (MessageBox.Show(string.Format(Properties.Resources.ExceptionLoggedIntoFile.Replace("\\r\\n", "\r\n"), fs.Name, Properties.Resources.Exception_Sink), Properties.Resources.ApplicationException, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                {
                    try
                    {
                        // Opens the file with whatever program the system has for it; a
                        // Win32Exception from a missing association is ignored.
                        System.Diagnostics.Process.Start(fs.Name);
                    }
                    catch (System.ComponentModel.Win32Exception) { }
                }
            }
        }

        /// <summary>
        /// Returns up to count events, newest first, each in ToLogFileString form; with count 10
        /// and 3 stored events the loop runs 3 times, and a count of zero or less gives an empty
        /// string.
        /// </summary>
        public static string GetLastEvents(int count)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            lock (events)
            {
                int max = Math.Min(count, events.Count);
                for (int i = 0; i < max; i++) { sb.Append(((LogEventClass)events[i]).ToLogFileString()); }
            }
            return sb.ToString();
        }

        public static void LogEvent(object obj, AmtDebugForm.EventType eventType, string header) { LogEvent(obj, eventType, header, null); }

        /// <summary>
        /// Order matters: the event is stored first, so a listener or a failed file write can't
        /// lose it; listener exceptions are swallowed so logging never throws to the caller.
        /// </summary>
        public static void LogEvent(object obj, AmtDebugForm.EventType eventType, string header, string body)
        {
            AmtDebugForm.LogEventClass e = new AmtDebugForm.LogEventClass(eventType, header, body);
            lock (events)
            {
                events.Insert(0, e);
                // Removing from index 200 drops the oldest entries, since new ones go in at index
                // 0.
                while (events.Count > 200) { events.RemoveAt(200); } // Keep about 200 entries in this list
            }

            try
            {
                // Runs on the caller's thread; with the form open this blocks until the UI thread
                // has added the item, see InfoLogEventSink.
                if (OnLogEvent != null) { OnLogEvent(e); }
            }
            catch (System.Exception) { }

            try
            {
                // One event at a time goes into the file, and none while it is closed.
                lock (events)
                {
                    if (OutputFileStream != null)
                    {
                        if (OutputFileStreamCsv == true)
                        {
                            string headerstr = "", bodystr = "";
                            // Keeps one event on one comma line: CR becomes " - ", LF is dropped
                            // and commas become dashes, so "a,b\r\nc" is written as "a-b - c".
                            if (e.header != null) { headerstr = e.header.Replace("\r", " - ").Replace("\n", "").Replace(",", "-"); }
                            if (e.body != null) { bodystr = e.body.Replace("\r", " - ").Replace("\n", "").Replace(",", "-"); }
                            string str = string.Format("{0}, {1}, {2}, {3}\r\n", e.time.ToString(), e.type.ToString(), headerstr, bodystr);
                            byte[] b = System.Text.Encoding.UTF8.GetBytes(str);
                            OutputFileStream.Write(b, 0, b.Length);
                            OutputFileStream.Flush();
                        }
                        else
                        {
                            byte[] b = System.Text.Encoding.UTF8.GetBytes(e.ToLogFileString());
                            OutputFileStream.Write(b, 0, b.Length);
                            OutputFileStream.Flush();
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// The object is shown as the event body, expanded through ObjectToString.
        /// </summary>
        public static void LogEventWithIntrospection(object obj, AmtDebugForm.EventType eventType, string header, object introspection) { LogEvent(obj, eventType, header, ObjectToString("", introspection)); }

        /// <summary>
        /// Log an HTTP call and all there details
        /// </summary>
        /// <param name="type">The event type, call attempt or call completed</param>
        /// <param name="url">The web service's URL</param>
        public static void LogHttpCall(AmtDebugForm.EventType type, string url, string body)
        {
            // The URL is the header, so it is what appears in the list column.
            LogEvent(null, type, url, body);
        }

        /// <summary>
        /// Log a WsMan call and it's parameters
        /// </summary>
        /// <param name="call">The full name of the command we called</param>
        /// <param name="o">The WS-Man object array response</param>
        public static void LogWsManCall(object sender, string call, object o)
        {
            // A null response is not logged at all.
            if (o == null) { return; }
            Type t = o.GetType();
            if (t.IsArray == true)
            {
                // Each element is expanded with a two-space indent and the elements are wrapped in
                // ARRAY braces; the event is always logged as CallCompleted.
                StringBuilder sb = new StringBuilder("ARRAY\r\n{\r\n");
                Array a = (Array)o;
                for (int i = 0; i < a.GetLength(0); i++)
                {
                    sb.Append(WsManObjectToString("  ", a.GetValue(i)));
                    sb.Append("\r\n");
                }
                sb.Append("}");
                LogEvent(null, AmtDebugForm.EventType.CallCompleted, call, sb.ToString());
            }
            else
            {
                LogEvent(null, AmtDebugForm.EventType.CallCompleted, call, string.Format("{0}\r\n", WsManObjectToString("", o)));
            }
        }

        /// <summary>
        /// Log a Web call Completion or Failure
        /// </summary>
        /// <param name="url">The web service's URL</param>
        /// <param name="call">The full name of the command we called</param>
        /// <param name="callparams">The call parameters</param>
        /// <param name="returnparams">The returned parameters, null for a call attempt</param>
        public static void LogWebCall(string url, string call, object[] callparams, object[] returnparams)
        {
            // The kind of event comes from returnparams: null means an attempt, anything else,
            // even an empty array, means completed.
            AmtDebugForm.EventType type = AmtDebugForm.EventType.CallCompleted;

            // When the first return value is a UInt32 it is shown as an AmtCallStatus and its name
            // is added to the header; the array is cloned first so the caller's array keeps its
            // raw number.
            if ((returnparams != null) && (returnparams.Length > 0) && (returnparams[0].GetType() == typeof(System.UInt32)))
            {
                returnparams = (object[])returnparams.Clone();
                returnparams[0] = (AmtCallStatus)(uint)returnparams[0];
                call = call + " - " + ((AmtCallStatus)returnparams[0]).ToString();
            }
            if (returnparams == null) { type = AmtDebugForm.EventType.CallAttempt; }

            string str = "";
            int i;
            if (callparams != null)
            {
                i = 1;
                // Parameters are numbered from 1, for example "Call Param 1: \"abc\"" for a
                // string.
                foreach (object o in callparams) { str += string.Format("Call Param {0}: {1}\r\n", i++, ObjectToString("", o)); }
            }
            if (returnparams != null)
            {
                i = 1;
                foreach (object o in returnparams) { str += string.Format("Return Param {0}: {1}\r\n", i++, ObjectToString("", o)); }
            }
            LogEvent(null, type, call, str);
        }

        /// <summary>
        /// Renders a value as text and recurses into arrays and objects, adding two spaces of
        /// indent per level; null gives "Null", strings are quoted, and generic types, primitives
        /// and enums use their own ToString.
        /// </summary>
        public static string ObjectToString(string indent, object o)
        {
            if (o == null) { return "Null"; }
            Type t = o.GetType();
            if (t.IsGenericType == true)
            {
                return o.ToString();
            }
            // A date is a value of its own: its Date property is a date again, so it is not taken apart.
            if (t.IsPrimitive == true || t == typeof(System.DateTime))
            {
                return o.ToString();
            }
            if (t.IsEnum == true)
            {
                return o.ToString();
            }
            if (t == typeof(System.String))
            {
                return "\"" + o.ToString() + "\"";
            }
            else if (t == typeof(System.Byte[]) || t == typeof(System.Int32[]) || t == typeof(System.UInt32[]))
            {
                string str = "ARRAY { ";
                Array a = (Array)o;
                for (int j = 0; j < a.GetLength(0); j++)
                {
                    if (j != 0) { str += ","; }
                    str += a.GetValue(j).ToString();
                }
                str += " }";
                return str;
            }
            else if (t.IsArray == true)
            {
                string str = "ARRAY\r\n";
                str = str + indent + "{\r\n";
                Array a = (Array)o;
                for (int i = 0; i < a.GetLength(0); i++)
                {
                    str = str + ObjectToString(indent + "  ", a.GetValue(i)) + "\r\n";
                }
                str = str + indent + "}";
                return str;
            }
            else
            {
                // Any other type is shown through its public fields and then its public
                // properties, each rendered recursively.
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                sb.AppendFormat("CLASS \"{0}\"\r\n{1}", t.Name, indent);
                sb.Append("{\r\n");

                FieldInfo[] fis = t.GetFields();
                foreach (FieldInfo fi in fis)
                {
                    sb.AppendFormat("{0}  {1} = {2}\r\n", indent, fi.Name, ObjectToString(indent + "  ", fi.GetValue(o)));
                }

                PropertyInfo[] pis = t.GetProperties();
                foreach (PropertyInfo pi in pis)
                {
                    try
                    {
                        sb.AppendFormat("{0}  {1} = {2}\r\n", indent, pi.Name, ObjectToString(indent + "  ", pi.GetValue(o, null)));
                    }
                    catch (System.Reflection.TargetInvocationException)
                    {
                        // A getter that throws is shown as (???) so one bad property doesn't stop
                        // the dump.
                        sb.AppendFormat("{0}  {1} = (???)\r\n", indent, pi.Name);
                    }
                }

                sb.Append(indent).Append("}");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Lists one "name: value" line per public field, skipping fields whose name ends in
        /// "Specified"; those fields only decide whether their partner field is shown as not
        /// specified.
        /// </summary>
        private static string WsManObjectToString(string indent, object o)
        {
            FieldInfo[] fields = o.GetType().GetFields();
            StringBuilder sb = new StringBuilder();

            foreach (FieldInfo fi in fields)
            {
                if ((fi.Name == null) || (fi.Name.EndsWith("Specified") == true)) continue;
                string val = Properties.Resources.Null;
                if (fi.GetValue(o) != null) val = fi.GetValue(o).ToString();

                // Find if specified is set
                foreach (FieldInfo sfi in fields)
                {
                    // When field X has a partner XSpecified whose value prints as "False", the
                    // value of X is replaced by the NotSpecified resource text.
                    if ((sfi.Name != null) && (sfi.Name.Equals(fi.Name + "Specified") == true) && (sfi.GetValue(o) != null) && (sfi.GetValue(o).ToString().Equals(Boolean.FalseString) == true))
                    {
                        val = Properties.Resources.NotSpecified;
                    }
                }

                // Handle special cases
                if (val.Equals("System.Byte[]") == true)
                {
                    byte[] b = (byte[])fi.GetValue(o);
                    // Shows the length and the bytes through Utils.BytesToHex, using the
                    // DisplaySizeAndHex resource as the pattern.
                    val = string.Format(Properties.Resources.DisplaySizeAndHex, b.Length.ToString(), Utils.BytesToHex(b, 0, b.Length));
                }
                else if (val.Equals("System.UInt16[]") == true)
                {
                    ushort[] t = (ushort[])fi.GetValue(o);
                    val = "";
                    foreach (ushort c in t) { val = val + ", " + c.ToString(); }
                    // Removes the leading ", " so {1, 2} gives "1, 2"; an empty array leaves an
                    // empty string.
                    if (val.Length > 2) val = val.Substring(2);
                }
                else if (val.Equals("System.UInt32[]") == true)
                {
                    uint[] t = (uint[])fi.GetValue(o);
                    val = "";
                    foreach (uint c in t) { val = val + ", " + c.ToString(); }
                    if (val.Length > 2) val = val.Substring(2);
                }
                else if (val.Equals("Intel.Manageability.Cim.CimReference") == true)
                {
                    CimReference t = (CimReference)fi.GetValue(o);
                    string v = Properties.Resources.WsManEndpointRef;
                    int cnt = 0;
                    // Joins the values of the reference's keys with "; " after the
                    // WsManEndpointRef resource text.
                    foreach (Key c in t.referenceParameters.keys) { if (cnt != 0) { v += "; "; } cnt++; v += c.Value; }
                    val = v;
                }

                sb.AppendFormat("{0}{1}: {2}\r\n", indent, fi.Name, val);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Log a WS-Man exception
        /// </summary>
        /// <param name="sender">The object who is sending the exception data</param>
        /// <param name="ex">The exception</param>
        public static void LogException(object sender, System.Exception ex)
        {
            // The exception's type name is the header and its full ToString, with its stack trace,
            // is the body.
            LogEvent(null, AmtDebugForm.EventType.Error, ex.GetType().ToString(), ex.ToString());
        }

        /// <summary>
        /// The one open window, or null; cleared in FormClosing so the next ShowForm builds a new
        /// one.
        /// </summary>
        private static AmtDebugForm amtDebugForm;

        /// <summary>
        /// Brings the existing window to the front instead of opening a second one.
        /// </summary>
        public static void ShowForm()
        {
            if (amtDebugForm != null)
            {
                amtDebugForm.Activate();
                return;
            }

            amtDebugForm = new AmtDebugForm();
            amtDebugForm.Show();
        }

        /// <summary>
        /// Private, so ShowForm is the only way to create the window.
        /// </summary>
        private AmtDebugForm()
        {
            InitializeComponent();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Rebuilds the list from a snapshot taken under the lock, adding all items in one batch;
        /// each item keeps its event in Tag for the detail pane and for saving.
        /// </summary>
        public void RefreshData()
        {
            eventListView.BeginUpdate();
            eventListView.Items.Clear();

            ArrayList entries = new ArrayList();
            lock (events)
            {
                foreach (LogEventClass e in events)
                {
                    string[] s = new string[] { e.time.ToLongTimeString(), e.type.ToString(), e.header };
                    ListViewItem lvi = new ListViewItem(s, e.GetIcon());
                    lvi.Tag = e;
                    entries.Add(lvi);
                }
            }
            eventListView.Items.AddRange((ListViewItem[])entries.ToArray(typeof(ListViewItem)));
            eventListView.EndUpdate();
        }

        /// <summary>
        /// Called on the logging thread; Invoke runs the insert on the UI thread and waits for it
        /// to finish.
        /// </summary>
        public void InfoLogEventSink(AmtDebugForm.LogEventClass e)
        {
            this.Invoke(new AmtDebugForm.EventHandler(InfoLogEventSinkEx), e);
        }

        public void InfoLogEventSinkEx(AmtDebugForm.LogEventClass e)
        {
            try
            {
                string[] s = new string[] { e.time.ToLongTimeString(), e.type.ToString(), e.header };
                ListViewItem lvi = new ListViewItem(s, e.GetIcon());
                lvi.Tag = e;
                lock (eventListView)
                {
                    eventListView.Items.Insert(0, lvi);
                    // Keeps the list at the same 200-entry cap as the static buffer.
                    while (eventListView.Items.Count > 200) { eventListView.Items.RemoveAt(200); }
                }
            }
            catch (System.InvalidOperationException) { } // Ignore this exception. For some reason we get it on shutdown.
        }

        private void AmtDebugForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A new delegate with the same target and method is enough to unsubscribe, so closing
            // stops further events from reaching this form.
            OnLogEvent -= new EventHandler(this.InfoLogEventSink);
            amtDebugForm = null;
        }

        private void AmtDebugForm_Load(object sender, EventArgs e)
        {
            // The title passes through Utils.FilterStr before anything is shown.
            this.Text = Utils.FilterStr(Text);

            // The list is filled from the buffer first, and events are added on top of it only
            // after subscribing.
            RefreshData();
            OnLogEvent += new EventHandler(this.InfoLogEventSink);
        }

        /// <summary>
        /// Shared by the menu and the context menu; clears the list, the buffer and the detail
        /// pane, and leaves anything already written to the stream file in place.
        /// </summary>
        private void clearEventsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventListView.Items.Clear();
            lock (events) { events.Clear(); }
            eventTextBox.Clear();
        }

        /// <summary>
        /// Save all events to a file, this function will save them as new events happen is streaming is active.
        /// </summary>
        /// <param name="filename">The file to append the events to</param>
        public static void StartDebugLog(string filename)
        {
            lock (events)
            {
                if (OutputFileStream != null)
                {
                    OutputFileStream.Close();
                    OutputFileStream = null;
                }
                OutputFileStream = new System.IO.FileStream(filename, System.IO.FileMode.Append);
            }
        }

        /// <summary>
        /// Acts as a toggle: with a stream open it closes it, otherwise it asks for a file to
        /// append to.
        /// </summary>
        private void streamToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (OutputFileStream != null)
            {
                lock (events)
                {
                    OutputFileStream.Close();
                    OutputFileStream = null;
                }
            }
            else
            {
                // No overwrite prompt here because the file is opened for append, so nothing in it
                // is lost.
                saveFileDialog.OverwritePrompt = false;
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        OutputFileStream = new System.IO.FileStream(saveFileDialog.FileName, System.IO.FileMode.Append);
                        FileInfo fileInfo = new FileInfo(saveFileDialog.FileName);
                        // A ".csv" extension in any case chooses the comma format; any other
                        // extension chooses the ToLogFileString format.
                        OutputFileStreamCsv = (string.Compare(fileInfo.Extension, ".csv", true) == 0);
                    }
                    catch (Exception) { MessageBox.Show(this, "Unable to open file", "Save Events", MessageBoxButtons.OK, MessageBoxIcon.Error); OutputFileStream = null; }
                }
            }
        }

        private void fileToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // The check mark is set each time the menu opens, so it always matches whether a
            // stream is open.
            streamToFileToolStripMenuItem.Checked = (OutputFileStream != null);
        }

        private void eventListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            eventTextBox.Clear();
            if (eventListView.SelectedItems.Count == 0) { return; }
            AmtDebugForm.LogEventClass d = (AmtDebugForm.LogEventClass)eventListView.SelectedItems[0].Tag;
            // Shows the body, or the header for events that have no body; MultiSelect is off, so
            // at most one item is selected.
            if (d.body == null) { eventTextBox.Text = d.header; } else { eventTextBox.Text = d.body; }
        }

        private void eventTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Handled stops the key from being processed further once the pane's text has been
            // selected.
            if ((e.Control) && (e.KeyCode == Keys.A)) { e.Handled = true; eventTextBox.SelectAll(); }
        }

        private void saveVisibleEventsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The prompt is on here because FileMode.Create below overwrites an existing file.
            saveFileDialog.OverwritePrompt = true;
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The saved file has its own stream and format, so streaming to a file goes on.
                System.IO.FileStream saveStream;
                bool saveCsv;
                try
                {
                    saveStream = new System.IO.FileStream(saveFileDialog.FileName, System.IO.FileMode.Create);
                    FileInfo fileInfo = new FileInfo(saveFileDialog.FileName);
                    saveCsv = (string.Compare(fileInfo.Extension, ".csv", true) == 0);
                }
                catch (Exception) { MessageBox.Show(this, "Unable to open file", "Save Events", MessageBoxButtons.OK, MessageBoxIcon.Error); return; }

                // Print previous events
                foreach (ListViewItem lvi in eventListView.Items)
                {
                    // Items are written in list order, newest first, in the same two formats that
                    // streaming uses.
                    AmtDebugForm.LogEventClass ev = (AmtDebugForm.LogEventClass)lvi.Tag;
                    if (saveCsv == true)
                    {
                        string headerstr = "", bodystr = "";
                        if (ev.header != null) { headerstr = ev.header.Replace("\r", " - ").Replace("\n", "").Replace(",", "-"); }
                        if (ev.body != null) { bodystr = ev.body.Replace("\r", " - ").Replace("\n", "").Replace(",", "-"); }
                        string str = string.Format("{0}, {1}, {2}, {3}\r\n", ev.time.ToString(), ev.type.ToString(), headerstr, bodystr);
                        byte[] b = System.Text.Encoding.UTF8.GetBytes(str);
                        saveStream.Write(b, 0, b.Length);
                        saveStream.Flush();
                    }
                    else
                    {
                        byte[] b = System.Text.Encoding.UTF8.GetBytes(ev.ToLogFileString());
                        saveStream.Write(b, 0, b.Length);
                        saveStream.Flush();
                    }
                }
                saveStream.Close();
            }
        }
    }
}
