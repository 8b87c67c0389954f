/*
 * Collects a choice between domain mode and group mode, plus a list of local accounts to create,
 * each with a name, password and group. The constructor builds a 13-row table that pairs each
 * shown group caption with the group name to store, fills the combo box from that table, and
 * starts in group mode. The Add and Remove buttons change the list box and usersList together, so
 * a list box index is also a usersList row. The wizard reads the results through the public get
 * methods.
 */
using System;
using System.Windows.Forms;
using OSHelperWizard.Properties;

namespace OSHelperWizard {
    ///<summary> Sysprep Step 7 </summary>
    public partial class Page_Sysprep_WinSeven_07 : FormPage {

        private Wizard parent;
        /// <summary>
        /// With no users this holds a 1-by-2 placeholder whose Length of 2 marks the list as empty.
        /// Real entries are 4-column rows, so any Length above 2 means Length/4 users.
        /// </summary>
        private string[,] usersList = new string[,] { { "", "" } };//0 name, 1 pass, 2 group, 3 fullname
        private string[,] items;//0 default, 1 software value

        /// <summary>
        /// Default Constructor
        /// </summary>
        public Page_Sysprep_WinSeven_07(Wizard parent, int index) : base(index) {
            this.parent = parent;
            InitializeComponent();
            // populateGroupList must run first, because populateGroups reads items and the field
            // is null until then.
            populateGroupList();
            populateGroups();
            // Index 0 shows the Administrators caption, so a new user gets that group unless the
            // user changes it.
            cbGroup.SelectedIndex = 0;
            rbGroup.Checked = true;
            // Called directly so the text boxes match group mode even if setting Checked raised no
            // event.
            checkFields();
        }

        private void populateGroups() {
            // items.Length counts all 26 cells of the 13-by-2 array, so halving it gives the 13
            // rows.
            for (int i = 0; i < items.Length / 2; i++) {
                cbGroup.Items.Add(items[i, 0]);
            }
        }

        private void populateGroupList() {
            items = new string[13, 2];

            items[0, 0] = Resources.strGroupAdministrators;
            items[0, 1] = "Administrators";

            items[1, 0] = Resources.strGroupBackupOperators;
            items[1, 1] = "Backup Operators";

            items[2, 0] = Resources.strGroupCryptographicOperators;
            items[2, 1] = "Cryptographic Operators";

            items[3, 0] = Resources.strGroupDistributedCOMUsers;
            items[3, 1] = "Distributed COM Users";

            items[4, 0] = Resources.strGroupGuests;
            items[4, 1] = "Guests";

            items[5, 0] = "IIS_IUSRS";//no translation since its not a word
            items[5, 1] = "IIS_IUSRS";

            items[6, 0] = Resources.strGroupNetworkConfigurationOperators;
            items[6, 1] = "Network Configuration Operators";

            items[7, 0] = Resources.strGroupPerformanceLogUsers;
            items[7, 1] = "Performance Log Users";

            items[8, 0] = Resources.strGroupPerformanceMonitorUsers;
            items[8, 1] = "Performance Monitor Users";

            items[9, 0] = Resources.strGroupPowerUsers;
            items[9, 1] = "Power Users";

            items[10, 0] = Resources.strGroupRemoteDesktopUsers;
            items[10, 1] = "Remote Desktop Users";

            items[11, 0] = Resources.strGroupReplicator;
            items[11, 1] = "Replicator";

            items[12, 0] = Resources.strGroupUsers;
            items[12, 1] = "Users";
        }

        private void rbGroup_CheckedChanged(object sender, EventArgs e) {
            checkFields();
        }

        private void rbDomain_CheckedChanged(object sender, EventArgs e) {
            checkFields();
        }

        //Checks for the fields to fall in place depending on the chosen action
        private void checkFields() {
            // Domain mode disables only the password box; the name and group boxes stay enabled in
            // both modes.
            if (rbDomain.Checked) {
                tbName.Enabled = true;
                tbGroup.Enabled = true;
                tbPass.Enabled = false;
            } else {
                tbName.Enabled = true;
                tbGroup.Enabled = true;
                tbPass.Enabled = true;
            }
        }

        //Return the group name for Domain
        public string getGroupName() {
            return this.tbGroup.Text;
        }

        //Return the domain name
        public string getDomainName() {
            return this.tbDomain.Text;
        }

        //Return wether its domain
        public bool getIsDomain() {
            return this.rbDomain.Checked;
        }

        //Returns users list
        public string[,] getUserList() {
            // Returns the live array rather than a copy. Callers must check for the 1-by-2 empty
            // placeholder before reading columns 2 and 3.
            return this.usersList;
        }

        //Handles the Add user command
        private void btnAddCommand_Click(object sender, System.EventArgs e) {
            // A blank name is ignored and nothing changes.
            if (tbName.Text.Length > 0) {
                this.lbUsers.Items.Add(tbName.Text);
                if (this.usersList.Length > 2) {
                    string[,] aux = this.usersList;
                    // Grows the array by one row. With 2 users, Length 8 gives a new 3-by-4 array:
                    // rows 0 and 1 are copied, and row 2 (i == 8/4) gets the new entry.
                    this.usersList = new string[this.usersList.Length / 4 + 1, 4];
                    //Loop and fill the files
                    for (int i = 0; i < aux.Length / 4 + 1; i++) {
                        if (i == aux.Length / 4) {
                            usersList[i, 0] = tbName.Text;
                            usersList[i, 1] = tbPass.Text;
                            // A chosen item stores its fixed name from column 1 of items. With no
                            // selection, the typed combo text is stored as it is.
                            usersList[i, 2] = cbGroup.SelectedIndex >= 0 ? this.items[cbGroup.SelectedIndex, 1] : cbGroup.Text;
                            usersList[i, 3] = tbName.Text;
                        } else {
                            usersList[i, 0] = aux[i, 0];
                            usersList[i, 1] = aux[i, 1];
                            usersList[i, 2] = aux[i, 2];
                            usersList[i, 3] = aux[i, 3];
                        }
                    }
                } else {
                    this.usersList = new string[1, 4];
                    usersList[0, 0] = tbName.Text;
                    usersList[0, 1] = tbPass.Text;
                    usersList[0, 2] = cbGroup.SelectedIndex >= 0 ? this.items[cbGroup.SelectedIndex, 1] : cbGroup.Text;
                    usersList[0, 3] = tbName.Text;
                }

                // Only the name and password are cleared, so the group choice carries over to the
                // next user.
                tbName.Text = "";
                tbPass.Text = "";
            }
        }

        //Handles the Remove user command
        private void btnRemoveCommand_Click(object sender, System.EventArgs e) {
            int index = this.lbUsers.SelectedIndex;
            if (index >= 0) {
                this.lbUsers.Items.RemoveAt(index);
                // count treats the placeholder as zero users. The index < count check leaves the
                // array alone when a list box entry has no matching row.
                int count = this.usersList.Length > 2 ? this.usersList.Length / 4 : 0;
                if (index < count) {
                    if (count == 1) {
                        // Removing the last user restores the placeholder instead of a 0-row
                        // array, which keeps the Length > 2 test valid.
                        this.usersList = new string[,] { { "", "" } };
                    } else {
                        string[,] aux = this.usersList;
                        this.usersList = new string[count - 1, 4];
                        // j advances only on kept rows, so removing index 1 of 3 copies rows 0 and
                        // 2 into rows 0 and 1.
                        for (int i = 0, j = 0; i < count; i++) {
                            if (i == index) {
                                continue;
                            }
                            for (int k = 0; k < 4; k++) {
                                usersList[j, k] = aux[i, k];
                            }
                            j++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// These two handlers are the ones wired in InitializeComponent. Each one reapplies
        /// checkFields when a radio button flips.
        /// </summary>
        private void rbGroup_CheckedChanged_1(object sender, EventArgs e) {
            checkFields();
        }

        private void rbDomain_CheckedChanged_1(object sender, EventArgs e) {
            checkFields();
        }
    }
}
