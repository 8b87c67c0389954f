namespace KVMControlApplication
{
    partial class AdditionalOptionsForm
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdditionalOptionsForm));
            this.innerPane1 = new AMT_SW_GUI.InnerPane();
            this.amT_ButtonOK = new AMT_SW_GUI.AMT_OuterButton(this.components);
            this.amT_ButtonCancel = new AMT_SW_GUI.AMT_OuterButton(this.components);
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.comboBoxKVMState = new System.Windows.Forms.ComboBox();
            this.amT_Lable1 = new AMT_SW_GUI.AMT_Lable(this.components);
            this.panel4 = new System.Windows.Forms.Panel();
            this.amT_CheckBoxEnableOptIn = new AMT_SW_GUI.AMT_CheckBox(this.components);
            this.amT_LableOptInMinutes = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_LableOptInTimeout = new AMT_SW_GUI.AMT_Lable(this.components);
            this.numericUpDownOptInTimeout = new System.Windows.Forms.NumericUpDown();
            this.panel5 = new System.Windows.Forms.Panel();
            this.textBoxRFBPassword = new System.Windows.Forms.TextBox();
            this.amT_LableRFBPassword = new AMT_SW_GUI.AMT_Lable(this.components);
            this.panel6 = new System.Windows.Forms.Panel();
            this.amT_RadioButtonExternalScreen2 = new AMT_SW_GUI.AMT_RadioButton(this.components);
            this.amT_LableVisibleScreen = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_RadioButtonDefaultUserScreen = new AMT_SW_GUI.AMT_RadioButton(this.components);
            this.amT_RadioButtonExternalScreen = new AMT_SW_GUI.AMT_RadioButton(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.amT_LableTCPSessionMinutes = new AMT_SW_GUI.AMT_Lable(this.components);
            this.numericUpDownTCPSessionTimeout = new System.Windows.Forms.NumericUpDown();
            this.amT_LableAdvancedOptions = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_OuterButtonApply = new AMT_SW_GUI.AMT_OuterButton(this.components);
            this.wSMANSettingsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.flowLayoutPanel1.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOptInTimeout)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTCPSessionTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wSMANSettingsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // innerPane1
            // 
            this.innerPane1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.innerPane1.BackColor = System.Drawing.Color.Transparent;
            this.innerPane1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(192)))), ((int)(((byte)(223)))));
            this.innerPane1.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.innerPane1.Location = new System.Drawing.Point(15, 15);
            this.innerPane1.Name = "innerPane1";
            this.innerPane1.RoundCorners = 5;
            this.innerPane1.Size = new System.Drawing.Size(384, 207);
            this.innerPane1.TabIndex = 0;
            // 
            // amT_ButtonOK
            // 
            this.amT_ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.amT_ButtonOK.BackColor = System.Drawing.Color.Transparent;
            this.amT_ButtonOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("amT_ButtonOK.BackgroundImage")));
            this.amT_ButtonOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.amT_ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.amT_ButtonOK.FlatAppearance.BorderSize = 0;
            this.amT_ButtonOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.amT_ButtonOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.amT_ButtonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.amT_ButtonOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(59)))), ((int)(((byte)(108)))));
            this.amT_ButtonOK.Location = new System.Drawing.Point(90, 229);
            this.amT_ButtonOK.Name = "amT_ButtonOK";
            this.amT_ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.amT_ButtonOK.TabIndex = 1;
            this.amT_ButtonOK.Text = "OK";
            this.amT_ButtonOK.UseVisualStyleBackColor = true;
            this.amT_ButtonOK.Click += new System.EventHandler(this.amT_ButtonOK_Click);
            // 
            // amT_ButtonCancel
            // 
            this.amT_ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.amT_ButtonCancel.BackColor = System.Drawing.Color.Transparent;
            this.amT_ButtonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("amT_ButtonCancel.BackgroundImage")));
            this.amT_ButtonCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.amT_ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.amT_ButtonCancel.FlatAppearance.BorderSize = 0;
            this.amT_ButtonCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.amT_ButtonCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.amT_ButtonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.amT_ButtonCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(59)))), ((int)(((byte)(108)))));
            this.amT_ButtonCancel.Location = new System.Drawing.Point(245, 229);
            this.amT_ButtonCancel.Name = "amT_ButtonCancel";
            this.amT_ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.amT_ButtonCancel.TabIndex = 2;
            this.amT_ButtonCancel.Text = "Cancelar";
            this.amT_ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.flowLayoutPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.flowLayoutPanel1.Controls.Add(this.panel7);
            this.flowLayoutPanel1.Controls.Add(this.panel4);
            this.flowLayoutPanel1.Controls.Add(this.panel5);
            this.flowLayoutPanel1.Controls.Add(this.panel6);
            this.flowLayoutPanel1.Controls.Add(this.panel1);
            this.flowLayoutPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flowLayoutPanel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(82)))), ((int)(((byte)(134)))));
            this.flowLayoutPanel1.Location = new System.Drawing.Point(26, 26);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(366, 189);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // panel7
            // 
            this.panel7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel7.Controls.Add(this.comboBoxKVMState);
            this.panel7.Controls.Add(this.amT_Lable1);
            this.panel7.Location = new System.Drawing.Point(3, 3);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(357, 31);
            this.panel7.TabIndex = 1;
            // 
            // comboBoxKVMState
            // 
            this.comboBoxKVMState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKVMState.FormattingEnabled = true;
            this.comboBoxKVMState.Location = new System.Drawing.Point(104, 7);
            this.comboBoxKVMState.Name = "comboBoxKVMState";
            this.comboBoxKVMState.Size = new System.Drawing.Size(183, 21);
            this.comboBoxKVMState.TabIndex = 2;
            // 
            // amT_Lable1
            // 
            this.amT_Lable1.AutoSize = true;
            this.amT_Lable1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_Lable1.Image = ((System.Drawing.Image)(resources.GetObject("amT_Lable1.Image")));
            this.amT_Lable1.Location = new System.Drawing.Point(6, 10);
            this.amT_Lable1.Name = "amT_Lable1";
            this.amT_Lable1.Size = new System.Drawing.Size(76, 13);
            this.amT_Lable1.TabIndex = 1;
            this.amT_Lable1.Text = "Status do KVM";
            // 
            // panel4
            // 
            this.panel4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel4.Controls.Add(this.amT_CheckBoxEnableOptIn);
            this.panel4.Controls.Add(this.amT_LableOptInMinutes);
            this.panel4.Controls.Add(this.amT_LableOptInTimeout);
            this.panel4.Controls.Add(this.numericUpDownOptInTimeout);
            this.panel4.Location = new System.Drawing.Point(3, 40);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(357, 31);
            this.panel4.TabIndex = 2;
            // 
            // amT_CheckBoxEnableOptIn
            // 
            this.amT_CheckBoxEnableOptIn.AutoSize = true;
            this.amT_CheckBoxEnableOptIn.BackColor = System.Drawing.Color.White;
            this.amT_CheckBoxEnableOptIn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("amT_CheckBoxEnableOptIn.BackgroundImage")));
            this.amT_CheckBoxEnableOptIn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.amT_CheckBoxEnableOptIn.Location = new System.Drawing.Point(6, 8);
            this.amT_CheckBoxEnableOptIn.Name = "amT_CheckBoxEnableOptIn";
            this.amT_CheckBoxEnableOptIn.Size = new System.Drawing.Size(100, 17);
            this.amT_CheckBoxEnableOptIn.TabIndex = 0;
            this.amT_CheckBoxEnableOptIn.Text = "Habilitar Opt-In";
            this.amT_CheckBoxEnableOptIn.UseVisualStyleBackColor = true;
            this.amT_CheckBoxEnableOptIn.CheckedChanged += new System.EventHandler(this.amT_CheckBoxEnableOptIn_CheckedChanged);
            // 
            // amT_LableOptInMinutes
            // 
            this.amT_LableOptInMinutes.AutoSize = true;
            this.amT_LableOptInMinutes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableOptInMinutes.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableOptInMinutes.Image")));
            this.amT_LableOptInMinutes.Location = new System.Drawing.Point(294, 9);
            this.amT_LableOptInMinutes.Name = "amT_LableOptInMinutes";
            this.amT_LableOptInMinutes.Size = new System.Drawing.Size(53, 13);
            this.amT_LableOptInMinutes.TabIndex = 3;
            this.amT_LableOptInMinutes.Text = "segundos";
            // 
            // amT_LableOptInTimeout
            // 
            this.amT_LableOptInTimeout.AutoSize = true;
            this.amT_LableOptInTimeout.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableOptInTimeout.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableOptInTimeout.Image")));
            this.amT_LableOptInTimeout.Location = new System.Drawing.Point(121, 9);
            this.amT_LableOptInTimeout.Name = "amT_LableOptInTimeout";
            this.amT_LableOptInTimeout.Size = new System.Drawing.Size(108, 13);
            this.amT_LableOptInTimeout.TabIndex = 1;
            this.amT_LableOptInTimeout.Text = "Opt-In timeout após:";
            // 
            // numericUpDownOptInTimeout
            // 
            this.numericUpDownOptInTimeout.Location = new System.Drawing.Point(235, 7);
            this.numericUpDownOptInTimeout.Maximum = new decimal(new int[] {
            4095,
            0,
            0,
            0});
            this.numericUpDownOptInTimeout.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownOptInTimeout.Name = "numericUpDownOptInTimeout";
            this.numericUpDownOptInTimeout.Size = new System.Drawing.Size(52, 21);
            this.numericUpDownOptInTimeout.TabIndex = 2;
            this.numericUpDownOptInTimeout.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // panel5
            // 
            this.panel5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel5.Controls.Add(this.textBoxRFBPassword);
            this.panel5.Controls.Add(this.amT_LableRFBPassword);
            this.panel5.Location = new System.Drawing.Point(3, 77);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(357, 31);
            this.panel5.TabIndex = 3;
            // 
            // textBoxRFBPassword
            // 
            this.textBoxRFBPassword.Location = new System.Drawing.Point(187, 5);
            this.textBoxRFBPassword.MaxLength = 8;
            this.textBoxRFBPassword.Name = "textBoxRFBPassword";
            this.textBoxRFBPassword.Size = new System.Drawing.Size(100, 21);
            this.textBoxRFBPassword.TabIndex = 1;
            this.textBoxRFBPassword.UseSystemPasswordChar = true;
            // 
            // amT_LableRFBPassword
            // 
            this.amT_LableRFBPassword.AutoSize = true;
            this.amT_LableRFBPassword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableRFBPassword.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableRFBPassword.Image")));
            this.amT_LableRFBPassword.Location = new System.Drawing.Point(6, 8);
            this.amT_LableRFBPassword.Name = "amT_LableRFBPassword";
            this.amT_LableRFBPassword.Size = new System.Drawing.Size(122, 13);
            this.amT_LableRFBPassword.TabIndex = 0;
            this.amT_LableRFBPassword.Text = "Mudar senha RFB atual:";
            // 
            // panel6
            // 
            this.panel6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel6.Controls.Add(this.amT_RadioButtonExternalScreen2);
            this.panel6.Controls.Add(this.amT_LableVisibleScreen);
            this.panel6.Controls.Add(this.amT_RadioButtonDefaultUserScreen);
            this.panel6.Controls.Add(this.amT_RadioButtonExternalScreen);
            this.panel6.Location = new System.Drawing.Point(3, 114);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(357, 31);
            this.panel6.TabIndex = 4;
            // 
            // amT_RadioButtonExternalScreen2
            // 
            this.amT_RadioButtonExternalScreen2.AutoSize = true;
            this.amT_RadioButtonExternalScreen2.BackColor = System.Drawing.Color.White;
            this.amT_RadioButtonExternalScreen2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("amT_RadioButtonExternalScreen2.BackgroundImage")));
            this.amT_RadioButtonExternalScreen2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.amT_RadioButtonExternalScreen2.Location = new System.Drawing.Point(275, 7);
            this.amT_RadioButtonExternalScreen2.Name = "amT_RadioButtonExternalScreen2";
            this.amT_RadioButtonExternalScreen2.Size = new System.Drawing.Size(70, 17);
            this.amT_RadioButtonExternalScreen2.TabIndex = 3;
            this.amT_RadioButtonExternalScreen2.TabStop = true;
            this.amT_RadioButtonExternalScreen2.Text = "Monitor 2";
            this.amT_RadioButtonExternalScreen2.UseVisualStyleBackColor = true;
            // 
            // amT_LableVisibleScreen
            // 
            this.amT_LableVisibleScreen.AutoSize = true;
            this.amT_LableVisibleScreen.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableVisibleScreen.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableVisibleScreen.Image")));
            this.amT_LableVisibleScreen.Location = new System.Drawing.Point(6, 8);
            this.amT_LableVisibleScreen.Name = "amT_LableVisibleScreen";
            this.amT_LableVisibleScreen.Size = new System.Drawing.Size(116, 13);
            this.amT_LableVisibleScreen.TabIndex = 0;
            this.amT_LableVisibleScreen.Text = "Monitor visível padrão:";
            // 
            // amT_RadioButtonDefaultUserScreen
            // 
            this.amT_RadioButtonDefaultUserScreen.AutoSize = true;
            this.amT_RadioButtonDefaultUserScreen.BackColor = System.Drawing.Color.White;
            this.amT_RadioButtonDefaultUserScreen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("amT_RadioButtonDefaultUserScreen.BackgroundImage")));
            this.amT_RadioButtonDefaultUserScreen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.amT_RadioButtonDefaultUserScreen.Location = new System.Drawing.Point(124, 7);
            this.amT_RadioButtonDefaultUserScreen.Name = "amT_RadioButtonDefaultUserScreen";
            this.amT_RadioButtonDefaultUserScreen.Size = new System.Drawing.Size(70, 17);
            this.amT_RadioButtonDefaultUserScreen.TabIndex = 1;
            this.amT_RadioButtonDefaultUserScreen.TabStop = true;
            this.amT_RadioButtonDefaultUserScreen.Text = "Monitor 0";
            this.amT_RadioButtonDefaultUserScreen.UseVisualStyleBackColor = true;
            // 
            // amT_RadioButtonExternalScreen
            // 
            this.amT_RadioButtonExternalScreen.AutoSize = true;
            this.amT_RadioButtonExternalScreen.BackColor = System.Drawing.Color.White;
            this.amT_RadioButtonExternalScreen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("amT_RadioButtonExternalScreen.BackgroundImage")));
            this.amT_RadioButtonExternalScreen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.amT_RadioButtonExternalScreen.Location = new System.Drawing.Point(198, 7);
            this.amT_RadioButtonExternalScreen.Name = "amT_RadioButtonExternalScreen";
            this.amT_RadioButtonExternalScreen.Size = new System.Drawing.Size(70, 17);
            this.amT_RadioButtonExternalScreen.TabIndex = 2;
            this.amT_RadioButtonExternalScreen.TabStop = true;
            this.amT_RadioButtonExternalScreen.Text = "Monitor 1";
            this.amT_RadioButtonExternalScreen.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.amT_LableTCPSessionMinutes);
            this.panel1.Controls.Add(this.numericUpDownTCPSessionTimeout);
            this.panel1.Controls.Add(this.amT_LableAdvancedOptions);
            this.panel1.Location = new System.Drawing.Point(3, 151);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(357, 32);
            this.panel1.TabIndex = 5;
            // 
            // amT_LableTCPSessionMinutes
            // 
            this.amT_LableTCPSessionMinutes.AutoSize = true;
            this.amT_LableTCPSessionMinutes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableTCPSessionMinutes.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableTCPSessionMinutes.Image")));
            this.amT_LableTCPSessionMinutes.Location = new System.Drawing.Point(190, 8);
            this.amT_LableTCPSessionMinutes.Name = "amT_LableTCPSessionMinutes";
            this.amT_LableTCPSessionMinutes.Size = new System.Drawing.Size(44, 13);
            this.amT_LableTCPSessionMinutes.TabIndex = 2;
            this.amT_LableTCPSessionMinutes.Text = "minutos";
            // 
            // numericUpDownTCPSessionTimeout
            // 
            this.numericUpDownTCPSessionTimeout.Location = new System.Drawing.Point(130, 6);
            this.numericUpDownTCPSessionTimeout.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownTCPSessionTimeout.Name = "numericUpDownTCPSessionTimeout";
            this.numericUpDownTCPSessionTimeout.Size = new System.Drawing.Size(52, 21);
            this.numericUpDownTCPSessionTimeout.TabIndex = 1;
            // 
            // amT_LableAdvancedOptions
            // 
            this.amT_LableAdvancedOptions.AutoSize = true;
            this.amT_LableAdvancedOptions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableAdvancedOptions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(82)))), ((int)(((byte)(134)))));
            this.amT_LableAdvancedOptions.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableAdvancedOptions.Image")));
            this.amT_LableAdvancedOptions.Location = new System.Drawing.Point(6, 9);
            this.amT_LableAdvancedOptions.Name = "amT_LableAdvancedOptions";
            this.amT_LableAdvancedOptions.Size = new System.Drawing.Size(122, 13);
            this.amT_LableAdvancedOptions.TabIndex = 0;
            this.amT_LableAdvancedOptions.Text = "Timeout da sessão TCP:";
            // 
            // amT_OuterButtonApply
            // 
            this.amT_OuterButtonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.amT_OuterButtonApply.BackColor = System.Drawing.Color.Transparent;
            this.amT_OuterButtonApply.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("amT_OuterButtonApply.BackgroundImage")));
            this.amT_OuterButtonApply.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.amT_OuterButtonApply.FlatAppearance.BorderSize = 0;
            this.amT_OuterButtonApply.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.amT_OuterButtonApply.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.amT_OuterButtonApply.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.amT_OuterButtonApply.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(59)))), ((int)(((byte)(108)))));
            this.amT_OuterButtonApply.Location = new System.Drawing.Point(167, 229);
            this.amT_OuterButtonApply.Name = "amT_OuterButtonApply";
            this.amT_OuterButtonApply.Size = new System.Drawing.Size(75, 23);
            this.amT_OuterButtonApply.TabIndex = 95;
            this.amT_OuterButtonApply.Text = "Aplicar";
            this.amT_OuterButtonApply.UseVisualStyleBackColor = true;
            this.amT_OuterButtonApply.Click += new System.EventHandler(this.amT_OuterButtonApply_Click);
            // 
            // wSMANSettingsBindingSource
            // 
            this.wSMANSettingsBindingSource.DataSource = typeof(Intel.Manageability.KVM.Configuration.WSMANSettings);
            // 
            // errorProvider1
            // 
            this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider1.ContainerControl = this;
            this.errorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider1.Icon")));
            // 
            // AdditionalOptionsForm
            // 
            this.AcceptButton = this.amT_ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CancelButton = this.amT_ButtonCancel;
            this.ClientSize = new System.Drawing.Size(407, 258);
            this.Controls.Add(this.amT_OuterButtonApply);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.amT_ButtonCancel);
            this.Controls.Add(this.amT_ButtonOK);
            this.Controls.Add(this.innerPane1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(82)))), ((int)(((byte)(134)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "AdditionalOptionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Detalhes da Máquina Remota";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOptInTimeout)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTCPSessionTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wSMANSettingsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.BindingSource wSMANSettingsBindingSource;
        private AMT_SW_GUI.InnerPane innerPane1;
        private AMT_SW_GUI.AMT_OuterButton amT_ButtonCancel;
        private AMT_SW_GUI.AMT_OuterButton amT_ButtonOK;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel4;
        private AMT_SW_GUI.AMT_CheckBox amT_CheckBoxEnableOptIn;
        private AMT_SW_GUI.AMT_Lable amT_LableOptInMinutes;
        private AMT_SW_GUI.AMT_Lable amT_LableOptInTimeout;
        private System.Windows.Forms.NumericUpDown numericUpDownOptInTimeout;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.TextBox textBoxRFBPassword;
        private AMT_SW_GUI.AMT_Lable amT_LableRFBPassword;
        private System.Windows.Forms.Panel panel6;
        private AMT_SW_GUI.AMT_Lable amT_LableVisibleScreen;
        private AMT_SW_GUI.AMT_RadioButton amT_RadioButtonDefaultUserScreen;
        private AMT_SW_GUI.AMT_RadioButton amT_RadioButtonExternalScreen;
        private System.Windows.Forms.Panel panel1;
        private AMT_SW_GUI.AMT_Lable amT_LableTCPSessionMinutes;
        private System.Windows.Forms.NumericUpDown numericUpDownTCPSessionTimeout;
        private AMT_SW_GUI.AMT_Lable amT_LableAdvancedOptions;
        private AMT_SW_GUI.AMT_Lable amT_Lable1;
        private System.Windows.Forms.ComboBox comboBoxKVMState;
        private AMT_SW_GUI.AMT_OuterButton amT_OuterButtonApply;
        private AMT_SW_GUI.AMT_RadioButton amT_RadioButtonExternalScreen2;
        private System.Windows.Forms.ErrorProvider errorProvider1;
    }
}
