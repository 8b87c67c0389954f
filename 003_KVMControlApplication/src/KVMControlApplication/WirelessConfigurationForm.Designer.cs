namespace KVMControlApplication
{
    partial class WirelessConfigurationForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WirelessConfigurationForm));
            this.innerPane1 = new AMT_SW_GUI.InnerPane();
            this.lblLinkControl = new AMT_SW_GUI.AMT_Lable(this.components);
            this.lblLinkPreference = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_Lable7 = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_Lable5 = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_Lable4 = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_ButtonClose = new AMT_SW_GUI.AMT_OuterButton(this.components);
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.amT_RadioButtonMEPreference = new AMT_SW_GUI.AMT_RadioButton(this.components);
            this.amT_RadioButtonHostPreference = new AMT_SW_GUI.AMT_RadioButton(this.components);
            this.amT_LableRemoteClientCertificatePwd = new AMT_SW_GUI.AMT_Lable(this.components);
            this.progressBarLinkPreferenceChange = new System.Windows.Forms.ProgressBar();
            this.amT_Lable1 = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_Lable2 = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_Lable3 = new AMT_SW_GUI.AMT_Lable(this.components);
            this.innerPane1.SuspendLayout();
            this.SuspendLayout();
            // 
            // innerPane1
            // 
            this.innerPane1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.innerPane1.BackColor = System.Drawing.Color.Transparent;
            this.innerPane1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(192)))), ((int)(((byte)(223)))));
            this.innerPane1.Controls.Add(this.lblLinkControl);
            this.innerPane1.Controls.Add(this.lblLinkPreference);
            this.innerPane1.Controls.Add(this.amT_Lable7);
            this.innerPane1.Controls.Add(this.amT_Lable5);
            this.innerPane1.Controls.Add(this.amT_Lable4);
            this.innerPane1.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.innerPane1.Location = new System.Drawing.Point(18, 20);
            this.innerPane1.Name = "innerPane1";
            this.innerPane1.RoundCorners = 5;
            this.innerPane1.Size = new System.Drawing.Size(496, 374);
            this.innerPane1.TabIndex = 97;
            // 
            // lblLinkControl
            // 
            this.lblLinkControl.AutoSize = true;
            this.lblLinkControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.lblLinkControl.Image = ((System.Drawing.Image)(resources.GetObject("lblLinkControl.Image")));
            this.lblLinkControl.Location = new System.Drawing.Point(328, 35);
            this.lblLinkControl.Name = "lblLinkControl";
            this.lblLinkControl.Size = new System.Drawing.Size(63, 13);
            this.lblLinkControl.TabIndex = 111;
            this.lblLinkControl.Text = "Link Control";
            this.lblLinkControl.Visible = false;
            // 
            // lblLinkPreference
            // 
            this.lblLinkPreference.AutoSize = true;
            this.lblLinkPreference.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.lblLinkPreference.Image = ((System.Drawing.Image)(resources.GetObject("lblLinkPreference.Image")));
            this.lblLinkPreference.Location = new System.Drawing.Point(128, 35);
            this.lblLinkPreference.Name = "lblLinkPreference";
            this.lblLinkPreference.Size = new System.Drawing.Size(81, 13);
            this.lblLinkPreference.TabIndex = 111;
            this.lblLinkPreference.Text = "Link Preference";
            // 
            // amT_Lable7
            // 
            this.amT_Lable7.AutoSize = true;
            this.amT_Lable7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_Lable7.Image = ((System.Drawing.Image)(resources.GetObject("amT_Lable7.Image")));
            this.amT_Lable7.Location = new System.Drawing.Point(237, 35);
            this.amT_Lable7.Name = "amT_Lable7";
            this.amT_Lable7.Size = new System.Drawing.Size(88, 13);
            this.amT_Lable7.TabIndex = 111;
            this.amT_Lable7.Text = "Controle de Link:";
            this.amT_Lable7.Visible = false;
            // 
            // amT_Lable5
            // 
            this.amT_Lable5.AutoSize = true;
            this.amT_Lable5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_Lable5.Image = ((System.Drawing.Image)(resources.GetObject("amT_Lable5.Image")));
            this.amT_Lable5.Location = new System.Drawing.Point(20, 35);
            this.amT_Lable5.Name = "amT_Lable5";
            this.amT_Lable5.Size = new System.Drawing.Size(102, 13);
            this.amT_Lable5.TabIndex = 111;
            this.amT_Lable5.Text = "Preferência de Link:";
            // 
            // amT_Lable4
            // 
            this.amT_Lable4.AutoSize = true;
            this.amT_Lable4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_Lable4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.amT_Lable4.Image = ((System.Drawing.Image)(resources.GetObject("amT_Lable4.Image")));
            this.amT_Lable4.Location = new System.Drawing.Point(20, 13);
            this.amT_Lable4.Name = "amT_Lable4";
            this.amT_Lable4.Size = new System.Drawing.Size(199, 13);
            this.amT_Lable4.TabIndex = 110;
            this.amT_Lable4.Text = "Informações da Conexão Wireless";
            // 
            // amT_ButtonClose
            // 
            this.amT_ButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.amT_ButtonClose.BackColor = System.Drawing.Color.Transparent;
            this.amT_ButtonClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("amT_ButtonClose.BackgroundImage")));
            this.amT_ButtonClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.amT_ButtonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.amT_ButtonClose.FlatAppearance.BorderSize = 0;
            this.amT_ButtonClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.amT_ButtonClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.amT_ButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.amT_ButtonClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(59)))), ((int)(((byte)(108)))));
            this.amT_ButtonClose.Location = new System.Drawing.Point(228, 401);
            this.amT_ButtonClose.Name = "amT_ButtonClose";
            this.amT_ButtonClose.Size = new System.Drawing.Size(75, 23);
            this.amT_ButtonClose.TabIndex = 99;
            this.amT_ButtonClose.Text = "Fechar";
            this.amT_ButtonClose.UseVisualStyleBackColor = true;
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.BackColor = System.Drawing.Color.White;
            this.textBoxDescription.Location = new System.Drawing.Point(184, 362);
            this.textBoxDescription.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ReadOnly = true;
            this.textBoxDescription.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxDescription.Size = new System.Drawing.Size(322, 21);
            this.textBoxDescription.TabIndex = 103;
            this.textBoxDescription.TabStop = false;
            // 
            // amT_RadioButtonMEPreference
            // 
            this.amT_RadioButtonMEPreference.AutoCheck = false;
            this.amT_RadioButtonMEPreference.AutoSize = true;
            this.amT_RadioButtonMEPreference.BackColor = System.Drawing.Color.White;
            this.amT_RadioButtonMEPreference.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("amT_RadioButtonMEPreference.BackgroundImage")));
            this.amT_RadioButtonMEPreference.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.amT_RadioButtonMEPreference.Location = new System.Drawing.Point(41, 181);
            this.amT_RadioButtonMEPreference.Name = "amT_RadioButtonMEPreference";
            this.amT_RadioButtonMEPreference.Size = new System.Drawing.Size(446, 30);
            this.amT_RadioButtonMEPreference.TabIndex = 105;
            this.amT_RadioButtonMEPreference.Text = "Limitar tráfego wireless para somente out-of-band.\r\nA sessão KVM continuará ininte" +
                "rruptamente; nenhum tráfego de Host estará disponível.";
            this.amT_RadioButtonMEPreference.UseVisualStyleBackColor = true;
            this.amT_RadioButtonMEPreference.Click += new System.EventHandler(this.amT_RadioButtonMEPreference_Click);
            // 
            // amT_RadioButtonHostPreference
            // 
            this.amT_RadioButtonHostPreference.AutoCheck = false;
            this.amT_RadioButtonHostPreference.AutoSize = true;
            this.amT_RadioButtonHostPreference.BackColor = System.Drawing.Color.White;
            this.amT_RadioButtonHostPreference.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("amT_RadioButtonHostPreference.BackgroundImage")));
            this.amT_RadioButtonHostPreference.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.amT_RadioButtonHostPreference.Location = new System.Drawing.Point(41, 140);
            this.amT_RadioButtonHostPreference.Name = "amT_RadioButtonHostPreference";
            this.amT_RadioButtonHostPreference.Size = new System.Drawing.Size(366, 30);
            this.amT_RadioButtonHostPreference.TabIndex = 104;
            this.amT_RadioButtonHostPreference.TabStop = true;
            this.amT_RadioButtonHostPreference.Text = "Permitir tráfego wireless in-band e out-of-band. (Configuração padrão)\r\nQuando o " +
                "Host for reiniciado, a sessão KVM pode ser desconectada.";
            this.amT_RadioButtonHostPreference.UseVisualStyleBackColor = true;
            this.amT_RadioButtonHostPreference.Click += new System.EventHandler(this.amT_RadioButtonHostPreference_Click);
            // 
            // amT_LableRemoteClientCertificatePwd
            // 
            this.amT_LableRemoteClientCertificatePwd.AutoEllipsis = true;
            this.amT_LableRemoteClientCertificatePwd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableRemoteClientCertificatePwd.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableRemoteClientCertificatePwd.Image")));
            this.amT_LableRemoteClientCertificatePwd.Location = new System.Drawing.Point(41, 218);
            this.amT_LableRemoteClientCertificatePwd.Name = "amT_LableRemoteClientCertificatePwd";
            this.amT_LableRemoteClientCertificatePwd.Size = new System.Drawing.Size(467, 130);
            this.amT_LableRemoteClientCertificatePwd.TabIndex = 107;
            this.amT_LableRemoteClientCertificatePwd.Text = resources.GetString("amT_LableRemoteClientCertificatePwd.Text");
            // 
            // progressBarLinkPreferenceChange
            // 
            this.progressBarLinkPreferenceChange.Location = new System.Drawing.Point(406, 159);
            this.progressBarLinkPreferenceChange.Name = "progressBarLinkPreferenceChange";
            this.progressBarLinkPreferenceChange.Size = new System.Drawing.Size(100, 21);
            this.progressBarLinkPreferenceChange.TabIndex = 108;
            this.progressBarLinkPreferenceChange.Visible = false;
            // 
            // amT_Lable1
            // 
            this.amT_Lable1.AutoSize = true;
            this.amT_Lable1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_Lable1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.amT_Lable1.Image = ((System.Drawing.Image)(resources.GetObject("amT_Lable1.Image")));
            this.amT_Lable1.Location = new System.Drawing.Point(41, 84);
            this.amT_Lable1.Name = "amT_Lable1";
            this.amT_Lable1.Size = new System.Drawing.Size(255, 13);
            this.amT_Lable1.TabIndex = 110;
            this.amT_Lable1.Text = "Selecione uma opção de conectividade KVM:";
            // 
            // amT_Lable2
            // 
            this.amT_Lable2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_Lable2.Image = ((System.Drawing.Image)(resources.GetObject("amT_Lable2.Image")));
            this.amT_Lable2.Location = new System.Drawing.Point(41, 104);
            this.amT_Lable2.Name = "amT_Lable2";
            this.amT_Lable2.Size = new System.Drawing.Size(466, 26);
            this.amT_Lable2.TabIndex = 111;
            this.amT_Lable2.Text = "Determinar se o tráfego KVM será direcionado ao Intel(R) ME através do driver de " +
                "wireless do Host ou diretamente ao ME.";
            // 
            // amT_Lable3
            // 
            this.amT_Lable3.AutoSize = true;
            this.amT_Lable3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_Lable3.Image = ((System.Drawing.Image)(resources.GetObject("amT_Lable3.Image")));
            this.amT_Lable3.Location = new System.Drawing.Point(41, 365);
            this.amT_Lable3.Name = "amT_Lable3";
            this.amT_Lable3.Size = new System.Drawing.Size(134, 13);
            this.amT_Lable3.TabIndex = 112;
            this.amT_Lable3.Text = "Última mudança detectada";
            // 
            // WirelessConfigurationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(533, 433);
            this.Controls.Add(this.amT_Lable3);
            this.Controls.Add(this.amT_Lable2);
            this.Controls.Add(this.amT_Lable1);
            this.Controls.Add(this.progressBarLinkPreferenceChange);
            this.Controls.Add(this.amT_LableRemoteClientCertificatePwd);
            this.Controls.Add(this.amT_RadioButtonMEPreference);
            this.Controls.Add(this.amT_RadioButtonHostPreference);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.amT_ButtonClose);
            this.Controls.Add(this.innerPane1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(82)))), ((int)(((byte)(134)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "WirelessConfigurationForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configuração da Sessão Wireless";
            this.Load += new System.EventHandler(this.WirelessConfigurationForm_Load);
            this.innerPane1.ResumeLayout(false);
            this.innerPane1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private AMT_SW_GUI.InnerPane innerPane1;
        private AMT_SW_GUI.AMT_OuterButton amT_ButtonClose;
        private System.Windows.Forms.TextBox textBoxDescription;
        private AMT_SW_GUI.AMT_RadioButton amT_RadioButtonMEPreference;
        private AMT_SW_GUI.AMT_RadioButton amT_RadioButtonHostPreference;
        private AMT_SW_GUI.AMT_Lable amT_LableRemoteClientCertificatePwd;
        private System.Windows.Forms.ProgressBar progressBarLinkPreferenceChange;
        private AMT_SW_GUI.AMT_Lable amT_Lable1;
        private AMT_SW_GUI.AMT_Lable amT_Lable2;
        private AMT_SW_GUI.AMT_Lable amT_Lable3;
        private AMT_SW_GUI.AMT_Lable lblLinkControl;
        private AMT_SW_GUI.AMT_Lable lblLinkPreference;
        private AMT_SW_GUI.AMT_Lable amT_Lable7;
        private AMT_SW_GUI.AMT_Lable amT_Lable5;
        private AMT_SW_GUI.AMT_Lable amT_Lable4;
    }
}
