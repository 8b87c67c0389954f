using AMT_SW_GUI;

namespace KVMControlApplication
{
    partial class CIRAConnectionSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CIRAConnectionSettings));
            this.textBoxHostHttp = new System.Windows.Forms.TextBox();
            this.textBoxUsernameHttp = new System.Windows.Forms.TextBox();
            this.textBoxPasswordHttp = new System.Windows.Forms.TextBox();
            this.panelCIRASettings = new System.Windows.Forms.Panel();
            this.amT_LablePasswordHttp = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_LablePortHttp = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_LableUsernameHttp = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_LableHostHttp = new AMT_SW_GUI.AMT_Lable(this.components);
            this.textBoxPortHttp = new System.Windows.Forms.TextBox();
            this.innerPane1 = new AMT_SW_GUI.InnerPane();
            this.amT_LableUseCIRA = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_LableSeperator1 = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_ButtonOK = new AMT_SW_GUI.AMT_OuterButton(this.components);
            this.amT_ButtonCancel = new AMT_SW_GUI.AMT_OuterButton(this.components);
            this.amT_ButtonClear = new AMT_SW_GUI.AMT_OuterButton(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.amT_LablePasswordSocks = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_LablePortSocks = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_LableUsernameSocks = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_LableHostSocks = new AMT_SW_GUI.AMT_Lable(this.components);
            this.textBoxPortSocks = new System.Windows.Forms.TextBox();
            this.textBoxHostSocks = new System.Windows.Forms.TextBox();
            this.textBoxUsernameSocks = new System.Windows.Forms.TextBox();
            this.textBoxPasswordSocks = new System.Windows.Forms.TextBox();
            this.amT_Lable5 = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_Lable6 = new AMT_SW_GUI.AMT_Lable(this.components);
            this.panelCIRASettings.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxHostHttp
            // 
            this.textBoxHostHttp.Location = new System.Drawing.Point(74, 6);
            this.textBoxHostHttp.Name = "textBoxHostHttp";
            this.textBoxHostHttp.Size = new System.Drawing.Size(113, 21);
            this.textBoxHostHttp.TabIndex = 1;
            // 
            // textBoxUsernameHttp
            // 
            this.textBoxUsernameHttp.Location = new System.Drawing.Point(74, 37);
            this.textBoxUsernameHttp.Name = "textBoxUsernameHttp";
            this.textBoxUsernameHttp.Size = new System.Drawing.Size(113, 21);
            this.textBoxUsernameHttp.TabIndex = 3;
            // 
            // textBoxPasswordHttp
            // 
            this.textBoxPasswordHttp.Location = new System.Drawing.Point(306, 37);
            this.textBoxPasswordHttp.Name = "textBoxPasswordHttp";
            this.textBoxPasswordHttp.Size = new System.Drawing.Size(113, 21);
            this.textBoxPasswordHttp.TabIndex = 4;
            this.textBoxPasswordHttp.UseSystemPasswordChar = true;
            // 
            // panelCIRASettings
            // 
            this.panelCIRASettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.panelCIRASettings.Controls.Add(this.amT_LablePasswordHttp);
            this.panelCIRASettings.Controls.Add(this.amT_LablePortHttp);
            this.panelCIRASettings.Controls.Add(this.amT_LableUsernameHttp);
            this.panelCIRASettings.Controls.Add(this.amT_LableHostHttp);
            this.panelCIRASettings.Controls.Add(this.textBoxPortHttp);
            this.panelCIRASettings.Controls.Add(this.textBoxHostHttp);
            this.panelCIRASettings.Controls.Add(this.textBoxUsernameHttp);
            this.panelCIRASettings.Controls.Add(this.textBoxPasswordHttp);
            this.panelCIRASettings.Location = new System.Drawing.Point(26, 41);
            this.panelCIRASettings.Name = "panelCIRASettings";
            this.panelCIRASettings.Size = new System.Drawing.Size(425, 65);
            this.panelCIRASettings.TabIndex = 0;
            // 
            // amT_LablePasswordHttp
            // 
            this.amT_LablePasswordHttp.AutoSize = true;
            this.amT_LablePasswordHttp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LablePasswordHttp.Image = ((System.Drawing.Image)(resources.GetObject("amT_LablePasswordHttp.Image")));
            this.amT_LablePasswordHttp.Location = new System.Drawing.Point(245, 40);
            this.amT_LablePasswordHttp.Name = "amT_LablePasswordHttp";
            this.amT_LablePasswordHttp.Size = new System.Drawing.Size(41, 13);
            this.amT_LablePasswordHttp.TabIndex = 6;
            this.amT_LablePasswordHttp.Text = "Senha:";
            // 
            // amT_LablePortHttp
            // 
            this.amT_LablePortHttp.AutoSize = true;
            this.amT_LablePortHttp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LablePortHttp.Image = ((System.Drawing.Image)(resources.GetObject("amT_LablePortHttp.Image")));
            this.amT_LablePortHttp.Location = new System.Drawing.Point(245, 9);
            this.amT_LablePortHttp.Name = "amT_LablePortHttp";
            this.amT_LablePortHttp.Size = new System.Drawing.Size(37, 13);
            this.amT_LablePortHttp.TabIndex = 2;
            this.amT_LablePortHttp.Text = "Porta:";
            // 
            // amT_LableUsernameHttp
            // 
            this.amT_LableUsernameHttp.AutoSize = true;
            this.amT_LableUsernameHttp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableUsernameHttp.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableUsernameHttp.Image")));
            this.amT_LableUsernameHttp.Location = new System.Drawing.Point(10, 40);
            this.amT_LableUsernameHttp.Name = "amT_LableUsernameHttp";
            this.amT_LableUsernameHttp.Size = new System.Drawing.Size(47, 13);
            this.amT_LableUsernameHttp.TabIndex = 4;
            this.amT_LableUsernameHttp.Text = "Usuário:";
            // 
            // amT_LableHostHttp
            // 
            this.amT_LableHostHttp.AutoSize = true;
            this.amT_LableHostHttp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableHostHttp.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableHostHttp.Image")));
            this.amT_LableHostHttp.Location = new System.Drawing.Point(10, 9);
            this.amT_LableHostHttp.Name = "amT_LableHostHttp";
            this.amT_LableHostHttp.Size = new System.Drawing.Size(33, 13);
            this.amT_LableHostHttp.TabIndex = 0;
            this.amT_LableHostHttp.Text = "Host:";
            // 
            // textBoxPortHttp
            // 
            this.textBoxPortHttp.Location = new System.Drawing.Point(306, 6);
            this.textBoxPortHttp.Name = "textBoxPortHttp";
            this.textBoxPortHttp.Size = new System.Drawing.Size(113, 21);
            this.textBoxPortHttp.TabIndex = 2;
            this.textBoxPortHttp.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxPortHttp_Validating);
            // 
            // innerPane1
            // 
            this.innerPane1.BackColor = System.Drawing.Color.Transparent;
            this.innerPane1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(192)))), ((int)(((byte)(223)))));
            this.innerPane1.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.innerPane1.Location = new System.Drawing.Point(12, 12);
            this.innerPane1.Name = "innerPane1";
            this.innerPane1.RoundCorners = 5;
            this.innerPane1.Size = new System.Drawing.Size(456, 198);
            this.innerPane1.TabIndex = 0;
            // 
            // amT_LableUseCIRA
            // 
            this.amT_LableUseCIRA.AutoSize = true;
            this.amT_LableUseCIRA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableUseCIRA.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.amT_LableUseCIRA.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(82)))), ((int)(((byte)(134)))));
            this.amT_LableUseCIRA.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableUseCIRA.Image")));
            this.amT_LableUseCIRA.Location = new System.Drawing.Point(28, 22);
            this.amT_LableUseCIRA.Name = "amT_LableUseCIRA";
            this.amT_LableUseCIRA.Size = new System.Drawing.Size(72, 13);
            this.amT_LableUseCIRA.TabIndex = 4;
            this.amT_LableUseCIRA.Text = "Proxy HTTP";
            // 
            // amT_LableSeperator1
            // 
            this.amT_LableSeperator1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.amT_LableSeperator1.AutoSize = true;
            this.amT_LableSeperator1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableSeperator1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.amT_LableSeperator1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.amT_LableSeperator1.ForeColor = System.Drawing.Color.DimGray;
            this.amT_LableSeperator1.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableSeperator1.Image")));
            this.amT_LableSeperator1.Location = new System.Drawing.Point(122, 18);
            this.amT_LableSeperator1.Name = "amT_LableSeperator1";
            this.amT_LableSeperator1.Size = new System.Drawing.Size(316, 13);
            this.amT_LableSeperator1.TabIndex = 5;
            this.amT_LableSeperator1.Text = "                                                                                                       " +
                "";
            // 
            // amT_ButtonOK
            // 
            this.amT_ButtonOK.BackColor = System.Drawing.Color.Transparent;
            this.amT_ButtonOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("amT_ButtonOK.BackgroundImage")));
            this.amT_ButtonOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.amT_ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.amT_ButtonOK.FlatAppearance.BorderSize = 0;
            this.amT_ButtonOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.amT_ButtonOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.amT_ButtonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.amT_ButtonOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(59)))), ((int)(((byte)(108)))));
            this.amT_ButtonOK.Location = new System.Drawing.Point(122, 216);
            this.amT_ButtonOK.Name = "amT_ButtonOK";
            this.amT_ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.amT_ButtonOK.TabIndex = 9;
            this.amT_ButtonOK.Text = "OK";
            this.amT_ButtonOK.UseVisualStyleBackColor = true;
            this.amT_ButtonOK.Click += new System.EventHandler(this.amT_ButtonOK_Click);
            // 
            // amT_ButtonCancel
            // 
            this.amT_ButtonCancel.BackColor = System.Drawing.Color.Transparent;
            this.amT_ButtonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("amT_ButtonCancel.BackgroundImage")));
            this.amT_ButtonCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.amT_ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.amT_ButtonCancel.FlatAppearance.BorderSize = 0;
            this.amT_ButtonCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.amT_ButtonCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.amT_ButtonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.amT_ButtonCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(59)))), ((int)(((byte)(108)))));
            this.amT_ButtonCancel.Location = new System.Drawing.Point(282, 215);
            this.amT_ButtonCancel.Name = "amT_ButtonCancel";
            this.amT_ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.amT_ButtonCancel.TabIndex = 11;
            this.amT_ButtonCancel.Text = "Cancelar";
            this.amT_ButtonCancel.UseVisualStyleBackColor = true;
            this.amT_ButtonCancel.Click += new System.EventHandler(this.amT_ButtonCancel_Click);
            // 
            // amT_ButtonClear
            // 
            this.amT_ButtonClear.BackColor = System.Drawing.Color.Transparent;
            this.amT_ButtonClear.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("amT_ButtonClear.BackgroundImage")));
            this.amT_ButtonClear.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.amT_ButtonClear.FlatAppearance.BorderSize = 0;
            this.amT_ButtonClear.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.amT_ButtonClear.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.amT_ButtonClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.amT_ButtonClear.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(59)))), ((int)(((byte)(108)))));
            this.amT_ButtonClear.Location = new System.Drawing.Point(201, 215);
            this.amT_ButtonClear.Name = "amT_ButtonClear";
            this.amT_ButtonClear.Size = new System.Drawing.Size(75, 23);
            this.amT_ButtonClear.TabIndex = 10;
            this.amT_ButtonClear.Text = "Limpar";
            this.amT_ButtonClear.UseVisualStyleBackColor = true;
            this.amT_ButtonClear.Click += new System.EventHandler(this.amT_ButtonClear_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.panel1.Controls.Add(this.amT_LablePasswordSocks);
            this.panel1.Controls.Add(this.amT_LablePortSocks);
            this.panel1.Controls.Add(this.amT_LableUsernameSocks);
            this.panel1.Controls.Add(this.amT_LableHostSocks);
            this.panel1.Controls.Add(this.textBoxPortSocks);
            this.panel1.Controls.Add(this.textBoxHostSocks);
            this.panel1.Controls.Add(this.textBoxUsernameSocks);
            this.panel1.Controls.Add(this.textBoxPasswordSocks);
            this.panel1.Location = new System.Drawing.Point(28, 135);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(425, 65);
            this.panel1.TabIndex = 1;
            // 
            // amT_LablePasswordSocks
            // 
            this.amT_LablePasswordSocks.AutoSize = true;
            this.amT_LablePasswordSocks.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LablePasswordSocks.Image = ((System.Drawing.Image)(resources.GetObject("amT_LablePasswordSocks.Image")));
            this.amT_LablePasswordSocks.Location = new System.Drawing.Point(245, 40);
            this.amT_LablePasswordSocks.Name = "amT_LablePasswordSocks";
            this.amT_LablePasswordSocks.Size = new System.Drawing.Size(41, 13);
            this.amT_LablePasswordSocks.TabIndex = 6;
            this.amT_LablePasswordSocks.Text = "Senha:";
            // 
            // amT_LablePortSocks
            // 
            this.amT_LablePortSocks.AutoSize = true;
            this.amT_LablePortSocks.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LablePortSocks.Image = ((System.Drawing.Image)(resources.GetObject("amT_LablePortSocks.Image")));
            this.amT_LablePortSocks.Location = new System.Drawing.Point(245, 9);
            this.amT_LablePortSocks.Name = "amT_LablePortSocks";
            this.amT_LablePortSocks.Size = new System.Drawing.Size(37, 13);
            this.amT_LablePortSocks.TabIndex = 2;
            this.amT_LablePortSocks.Text = "Porta:";
            // 
            // amT_LableUsernameSocks
            // 
            this.amT_LableUsernameSocks.AutoSize = true;
            this.amT_LableUsernameSocks.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableUsernameSocks.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableUsernameSocks.Image")));
            this.amT_LableUsernameSocks.Location = new System.Drawing.Point(10, 40);
            this.amT_LableUsernameSocks.Name = "amT_LableUsernameSocks";
            this.amT_LableUsernameSocks.Size = new System.Drawing.Size(47, 13);
            this.amT_LableUsernameSocks.TabIndex = 4;
            this.amT_LableUsernameSocks.Text = "Usuário:";
            // 
            // amT_LableHostSocks
            // 
            this.amT_LableHostSocks.AutoSize = true;
            this.amT_LableHostSocks.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableHostSocks.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableHostSocks.Image")));
            this.amT_LableHostSocks.Location = new System.Drawing.Point(10, 9);
            this.amT_LableHostSocks.Name = "amT_LableHostSocks";
            this.amT_LableHostSocks.Size = new System.Drawing.Size(33, 13);
            this.amT_LableHostSocks.TabIndex = 0;
            this.amT_LableHostSocks.Text = "Host:";
            // 
            // textBoxPortSocks
            // 
            this.textBoxPortSocks.Location = new System.Drawing.Point(306, 6);
            this.textBoxPortSocks.Name = "textBoxPortSocks";
            this.textBoxPortSocks.Size = new System.Drawing.Size(113, 21);
            this.textBoxPortSocks.TabIndex = 6;
            this.textBoxPortSocks.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxPortSocks_Validating);
            // 
            // textBoxHostSocks
            // 
            this.textBoxHostSocks.Location = new System.Drawing.Point(74, 6);
            this.textBoxHostSocks.Name = "textBoxHostSocks";
            this.textBoxHostSocks.Size = new System.Drawing.Size(113, 21);
            this.textBoxHostSocks.TabIndex = 5;
            // 
            // textBoxUsernameSocks
            // 
            this.textBoxUsernameSocks.Location = new System.Drawing.Point(74, 37);
            this.textBoxUsernameSocks.Name = "textBoxUsernameSocks";
            this.textBoxUsernameSocks.Size = new System.Drawing.Size(113, 21);
            this.textBoxUsernameSocks.TabIndex = 7;
            // 
            // textBoxPasswordSocks
            // 
            this.textBoxPasswordSocks.Location = new System.Drawing.Point(306, 37);
            this.textBoxPasswordSocks.Name = "textBoxPasswordSocks";
            this.textBoxPasswordSocks.Size = new System.Drawing.Size(113, 21);
            this.textBoxPasswordSocks.TabIndex = 8;
            this.textBoxPasswordSocks.UseSystemPasswordChar = true;
            // 
            // amT_Lable5
            // 
            this.amT_Lable5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.amT_Lable5.AutoSize = true;
            this.amT_Lable5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_Lable5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.amT_Lable5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.amT_Lable5.ForeColor = System.Drawing.Color.DimGray;
            this.amT_Lable5.Image = ((System.Drawing.Image)(resources.GetObject("amT_Lable5.Image")));
            this.amT_Lable5.Location = new System.Drawing.Point(129, 111);
            this.amT_Lable5.Name = "amT_Lable5";
            this.amT_Lable5.Size = new System.Drawing.Size(316, 13);
            this.amT_Lable5.TabIndex = 82;
            this.amT_Lable5.Text = "                                                                                                       " +
                "";

            // 
            // amT_Lable6
            // 
            this.amT_Lable6.AutoSize = true;
            this.amT_Lable6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_Lable6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.amT_Lable6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(82)))), ((int)(((byte)(134)))));
            this.amT_Lable6.Image = ((System.Drawing.Image)(resources.GetObject("amT_Lable6.Image")));
            this.amT_Lable6.Location = new System.Drawing.Point(28, 115);
            this.amT_Lable6.Name = "amT_Lable6";
            this.amT_Lable6.Size = new System.Drawing.Size(79, 13);
            this.amT_Lable6.TabIndex = 81;
            this.amT_Lable6.Text = "Proxy SOCKS";

            // 
            // CIRAConnectionSettings
            // 
            this.AcceptButton = this.amT_ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CancelButton = this.amT_ButtonCancel;
            this.ClientSize = new System.Drawing.Size(476, 244);
            this.Controls.Add(this.amT_Lable5);
            this.Controls.Add(this.amT_Lable6);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.amT_ButtonClear);
            this.Controls.Add(this.amT_ButtonCancel);
            this.Controls.Add(this.amT_ButtonOK);
            this.Controls.Add(this.amT_LableSeperator1);
            this.Controls.Add(this.amT_LableUseCIRA);
            this.Controls.Add(this.panelCIRASettings);
            this.Controls.Add(this.innerPane1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(82)))), ((int)(((byte)(134)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "CIRAConnectionSettings";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configurações CIRA";
            this.panelCIRASettings.ResumeLayout(false);
            this.panelCIRASettings.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxHostHttp;
        private System.Windows.Forms.TextBox textBoxUsernameHttp;
        private System.Windows.Forms.TextBox textBoxPasswordHttp;
        private System.Windows.Forms.Panel panelCIRASettings;
        private InnerPane innerPane1;
        private System.Windows.Forms.TextBox textBoxPortHttp;
        private AMT_Lable amT_LableUseCIRA;
        private AMT_OuterButton amT_ButtonOK;
        private AMT_OuterButton amT_ButtonCancel;
        private AMT_Lable amT_LablePasswordHttp;
        private AMT_Lable amT_LablePortHttp;
        private AMT_Lable amT_LableUsernameHttp;
        private AMT_Lable amT_LableHostHttp;
        private AMT_Lable amT_LableSeperator1;
        private AMT_OuterButton amT_ButtonClear;
        private System.Windows.Forms.Panel panel1;
        private AMT_Lable amT_LablePasswordSocks;
        private AMT_Lable amT_LablePortSocks;
        private AMT_Lable amT_LableUsernameSocks;
        private AMT_Lable amT_LableHostSocks;
        private System.Windows.Forms.TextBox textBoxPortSocks;
        private System.Windows.Forms.TextBox textBoxHostSocks;
        private System.Windows.Forms.TextBox textBoxUsernameSocks;
        private System.Windows.Forms.TextBox textBoxPasswordSocks;
        private AMT_Lable amT_Lable5;
        private AMT_Lable amT_Lable6;
    }
}
