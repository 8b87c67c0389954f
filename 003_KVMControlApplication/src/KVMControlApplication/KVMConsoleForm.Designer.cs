namespace KVMControlApplication
{
    partial class KVMConsoleForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.amT_LableHost = new AMT_SW_GUI.AMT_Lable(this.components);
            this.textBoxHost = new System.Windows.Forms.TextBox();
            this.amT_LableUsername = new AMT_SW_GUI.AMT_Lable(this.components);
            this.textBoxUsername = new System.Windows.Forms.TextBox();
            this.amT_LablePassword = new AMT_SW_GUI.AMT_Lable(this.components);
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.amT_CheckBoxWindowsAuthentication = new AMT_SW_GUI.AMT_CheckBox(this.components);
            this.amT_CheckBoxTLS = new AMT_SW_GUI.AMT_CheckBox(this.components);
            this.amT_InnerButtonTLS = new AMT_SW_GUI.AMT_InnerButton(this.components);
            this.amT_CheckBoxCIRA = new AMT_SW_GUI.AMT_CheckBox(this.components);
            this.amT_InnerButtonCIRA = new AMT_SW_GUI.AMT_InnerButton(this.components);
            this.amT_LablePortMode = new AMT_SW_GUI.AMT_Lable(this.components);
            this.comboBoxPortMode = new System.Windows.Forms.ComboBox();
            this.amT_LableRFBPassword = new AMT_SW_GUI.AMT_Lable(this.components);
            this.textBoxRFBPassword = new System.Windows.Forms.TextBox();
            this.amT_InnerButtonOptions = new AMT_SW_GUI.AMT_InnerButton(this.components);
            this.amT_ButtonOK = new AMT_SW_GUI.AMT_OuterButton(this.components);
            this.amT_ButtonCancel = new AMT_SW_GUI.AMT_OuterButton(this.components);
            this.innerPane1 = new AMT_SW_GUI.InnerPane();
            this.SuspendLayout();
            // 
            // amT_LableHost
            // 
            this.amT_LableHost.AutoSize = true;
            this.amT_LableHost.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableHost.Location = new System.Drawing.Point(24, 27);
            this.amT_LableHost.Name = "amT_LableHost";
            this.amT_LableHost.TabIndex = 0;
            this.amT_LableHost.Text = "Máquina remota";
            // 
            // textBoxHost
            // 
            this.textBoxHost.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.textBoxHost.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.textBoxHost.Location = new System.Drawing.Point(180, 24);
            this.textBoxHost.Name = "textBoxHost";
            this.textBoxHost.Size = new System.Drawing.Size(240, 21);
            this.textBoxHost.TabIndex = 1;
            // 
            // amT_LableUsername
            // 
            this.amT_LableUsername.AutoSize = true;
            this.amT_LableUsername.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableUsername.Location = new System.Drawing.Point(24, 54);
            this.amT_LableUsername.Name = "amT_LableUsername";
            this.amT_LableUsername.TabIndex = 2;
            this.amT_LableUsername.Text = "Usuário";
            // 
            // textBoxUsername
            // 
            this.textBoxUsername.Location = new System.Drawing.Point(180, 51);
            this.textBoxUsername.Name = "textBoxUsername";
            this.textBoxUsername.Size = new System.Drawing.Size(240, 21);
            this.textBoxUsername.TabIndex = 3;
            // 
            // amT_LablePassword
            // 
            this.amT_LablePassword.AutoSize = true;
            this.amT_LablePassword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LablePassword.Location = new System.Drawing.Point(24, 81);
            this.amT_LablePassword.Name = "amT_LablePassword";
            this.amT_LablePassword.TabIndex = 4;
            this.amT_LablePassword.Text = "Senha";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(180, 78);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new System.Drawing.Size(240, 21);
            this.textBoxPassword.TabIndex = 5;
            this.textBoxPassword.UseSystemPasswordChar = true;
            // 
            // amT_CheckBoxWindowsAuthentication
            // 
            this.amT_CheckBoxWindowsAuthentication.AutoSize = true;
            this.amT_CheckBoxWindowsAuthentication.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_CheckBoxWindowsAuthentication.CheckedChanged += new System.EventHandler(this.amT_CheckBoxWindowsAuthentication_CheckedChanged);
            this.amT_CheckBoxWindowsAuthentication.Location = new System.Drawing.Point(180, 104);
            this.amT_CheckBoxWindowsAuthentication.Name = "amT_CheckBoxWindowsAuthentication";
            this.amT_CheckBoxWindowsAuthentication.TabIndex = 6;
            this.amT_CheckBoxWindowsAuthentication.Text = "Usar autenticação Windows";
            this.amT_CheckBoxWindowsAuthentication.UseVisualStyleBackColor = false;
            // 
            // amT_CheckBoxTLS
            // 
            this.amT_CheckBoxTLS.AutoSize = true;
            this.amT_CheckBoxTLS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_CheckBoxTLS.Location = new System.Drawing.Point(24, 134);
            this.amT_CheckBoxTLS.Name = "amT_CheckBoxTLS";
            this.amT_CheckBoxTLS.TabIndex = 7;
            this.amT_CheckBoxTLS.Text = "Usar conexão segura (TLS)";
            this.amT_CheckBoxTLS.UseVisualStyleBackColor = false;
            // 
            // amT_InnerButtonTLS
            // 
            this.amT_InnerButtonTLS.BackColor = System.Drawing.Color.White;
            this.amT_InnerButtonTLS.CanBeWide = false;
            this.amT_InnerButtonTLS.Click += new System.EventHandler(this.amT_InnerButtonTLS_Click);
            this.amT_InnerButtonTLS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.amT_InnerButtonTLS.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(59)))), ((int)(((byte)(108)))));
            this.amT_InnerButtonTLS.Location = new System.Drawing.Point(280, 130);
            this.amT_InnerButtonTLS.Name = "amT_InnerButtonTLS";
            this.amT_InnerButtonTLS.Size = new System.Drawing.Size(140, 23);
            this.amT_InnerButtonTLS.TabIndex = 8;
            this.amT_InnerButtonTLS.Text = "Configurações TLS...";
            this.amT_InnerButtonTLS.UseVisualStyleBackColor = true;
            // 
            // amT_CheckBoxCIRA
            // 
            this.amT_CheckBoxCIRA.AutoSize = true;
            this.amT_CheckBoxCIRA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_CheckBoxCIRA.Location = new System.Drawing.Point(24, 163);
            this.amT_CheckBoxCIRA.Name = "amT_CheckBoxCIRA";
            this.amT_CheckBoxCIRA.TabIndex = 9;
            this.amT_CheckBoxCIRA.Text = "Usar CIRA (proxy)";
            this.amT_CheckBoxCIRA.UseVisualStyleBackColor = false;
            // 
            // amT_InnerButtonCIRA
            // 
            this.amT_InnerButtonCIRA.BackColor = System.Drawing.Color.White;
            this.amT_InnerButtonCIRA.CanBeWide = false;
            this.amT_InnerButtonCIRA.Click += new System.EventHandler(this.amT_InnerButtonCIRA_Click);
            this.amT_InnerButtonCIRA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.amT_InnerButtonCIRA.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(59)))), ((int)(((byte)(108)))));
            this.amT_InnerButtonCIRA.Location = new System.Drawing.Point(280, 159);
            this.amT_InnerButtonCIRA.Name = "amT_InnerButtonCIRA";
            this.amT_InnerButtonCIRA.Size = new System.Drawing.Size(140, 23);
            this.amT_InnerButtonCIRA.TabIndex = 10;
            this.amT_InnerButtonCIRA.Text = "Configurações CIRA...";
            this.amT_InnerButtonCIRA.UseVisualStyleBackColor = true;
            // 
            // amT_LablePortMode
            // 
            this.amT_LablePortMode.AutoSize = true;
            this.amT_LablePortMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LablePortMode.Location = new System.Drawing.Point(24, 193);
            this.amT_LablePortMode.Name = "amT_LablePortMode";
            this.amT_LablePortMode.TabIndex = 11;
            this.amT_LablePortMode.Text = "Porta KVM";
            // 
            // comboBoxPortMode
            // 
            this.comboBoxPortMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPortMode.FormattingEnabled = true;
            this.comboBoxPortMode.Location = new System.Drawing.Point(180, 190);
            this.comboBoxPortMode.Name = "comboBoxPortMode";
            this.comboBoxPortMode.Size = new System.Drawing.Size(240, 21);
            this.comboBoxPortMode.TabIndex = 12;
            // 
            // amT_LableRFBPassword
            // 
            this.amT_LableRFBPassword.AutoSize = true;
            this.amT_LableRFBPassword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableRFBPassword.Location = new System.Drawing.Point(24, 220);
            this.amT_LableRFBPassword.Name = "amT_LableRFBPassword";
            this.amT_LableRFBPassword.TabIndex = 13;
            this.amT_LableRFBPassword.Text = "Senha RFB";
            // 
            // textBoxRFBPassword
            // 
            this.textBoxRFBPassword.Location = new System.Drawing.Point(180, 217);
            this.textBoxRFBPassword.Name = "textBoxRFBPassword";
            this.textBoxRFBPassword.Size = new System.Drawing.Size(240, 21);
            this.textBoxRFBPassword.TabIndex = 14;
            this.textBoxRFBPassword.UseSystemPasswordChar = true;
            // 
            // amT_InnerButtonOptions
            // 
            this.amT_InnerButtonOptions.BackColor = System.Drawing.Color.White;
            this.amT_InnerButtonOptions.CanBeWide = false;
            this.amT_InnerButtonOptions.Click += new System.EventHandler(this.amT_InnerButtonOptions_Click);
            this.amT_InnerButtonOptions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.amT_InnerButtonOptions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(59)))), ((int)(((byte)(108)))));
            this.amT_InnerButtonOptions.Location = new System.Drawing.Point(180, 246);
            this.amT_InnerButtonOptions.Name = "amT_InnerButtonOptions";
            this.amT_InnerButtonOptions.Size = new System.Drawing.Size(240, 23);
            this.amT_InnerButtonOptions.TabIndex = 15;
            this.amT_InnerButtonOptions.Text = "Configurações da máquina remota...";
            this.amT_InnerButtonOptions.UseVisualStyleBackColor = true;
            // 
            // amT_ButtonOK
            // 
            this.amT_ButtonOK.BackColor = System.Drawing.Color.Transparent;
            this.amT_ButtonOK.Click += new System.EventHandler(this.amT_ButtonOK_Click);
            this.amT_ButtonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.amT_ButtonOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(59)))), ((int)(((byte)(108)))));
            this.amT_ButtonOK.Location = new System.Drawing.Point(290, 296);
            this.amT_ButtonOK.Name = "amT_ButtonOK";
            this.amT_ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.amT_ButtonOK.TabIndex = 16;
            this.amT_ButtonOK.Text = "OK";
            this.amT_ButtonOK.UseVisualStyleBackColor = true;
            // 
            // amT_ButtonCancel
            // 
            this.amT_ButtonCancel.BackColor = System.Drawing.Color.Transparent;
            this.amT_ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.amT_ButtonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.amT_ButtonCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(59)))), ((int)(((byte)(108)))));
            this.amT_ButtonCancel.Location = new System.Drawing.Point(371, 296);
            this.amT_ButtonCancel.Name = "amT_ButtonCancel";
            this.amT_ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.amT_ButtonCancel.TabIndex = 17;
            this.amT_ButtonCancel.Text = "Cancelar";
            this.amT_ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // innerPane1
            // 
            this.innerPane1.BackColor = System.Drawing.Color.Transparent;
            this.innerPane1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(192)))), ((int)(((byte)(223)))));
            this.innerPane1.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.innerPane1.Location = new System.Drawing.Point(12, 12);
            this.innerPane1.Name = "innerPane1";
            this.innerPane1.RoundCorners = 5;
            this.innerPane1.Size = new System.Drawing.Size(434, 272);
            this.innerPane1.TabIndex = 18;
            // 
            // KVMConsoleForm
            // 
            this.AcceptButton = this.amT_ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.amT_ButtonCancel;
            this.ClientSize = new System.Drawing.Size(458, 331);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(82)))), ((int)(((byte)(134)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Conexão KVM";
            this.Controls.Add(this.amT_LableHost);
            this.Controls.Add(this.textBoxHost);
            this.Controls.Add(this.amT_LableUsername);
            this.Controls.Add(this.textBoxUsername);
            this.Controls.Add(this.amT_LablePassword);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.amT_CheckBoxWindowsAuthentication);
            this.Controls.Add(this.amT_CheckBoxTLS);
            this.Controls.Add(this.amT_InnerButtonTLS);
            this.Controls.Add(this.amT_CheckBoxCIRA);
            this.Controls.Add(this.amT_InnerButtonCIRA);
            this.Controls.Add(this.amT_LablePortMode);
            this.Controls.Add(this.comboBoxPortMode);
            this.Controls.Add(this.amT_LableRFBPassword);
            this.Controls.Add(this.textBoxRFBPassword);
            this.Controls.Add(this.amT_InnerButtonOptions);
            this.Controls.Add(this.amT_ButtonOK);
            this.Controls.Add(this.amT_ButtonCancel);
            this.Controls.Add(this.innerPane1);
            this.Name = "KVMConsoleForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private AMT_SW_GUI.AMT_Lable amT_LableHost;
        private System.Windows.Forms.TextBox textBoxHost;
        private AMT_SW_GUI.AMT_Lable amT_LableUsername;
        private System.Windows.Forms.TextBox textBoxUsername;
        private AMT_SW_GUI.AMT_Lable amT_LablePassword;
        private System.Windows.Forms.TextBox textBoxPassword;
        private AMT_SW_GUI.AMT_CheckBox amT_CheckBoxWindowsAuthentication;
        private AMT_SW_GUI.AMT_CheckBox amT_CheckBoxTLS;
        private AMT_SW_GUI.AMT_InnerButton amT_InnerButtonTLS;
        private AMT_SW_GUI.AMT_CheckBox amT_CheckBoxCIRA;
        private AMT_SW_GUI.AMT_InnerButton amT_InnerButtonCIRA;
        private AMT_SW_GUI.AMT_Lable amT_LablePortMode;
        private System.Windows.Forms.ComboBox comboBoxPortMode;
        private AMT_SW_GUI.AMT_Lable amT_LableRFBPassword;
        private System.Windows.Forms.TextBox textBoxRFBPassword;
        private AMT_SW_GUI.AMT_InnerButton amT_InnerButtonOptions;
        private AMT_SW_GUI.AMT_OuterButton amT_ButtonOK;
        private AMT_SW_GUI.AMT_OuterButton amT_ButtonCancel;
        private AMT_SW_GUI.InnerPane innerPane1;
    }
}
