/*
 * Dialog that edits three TLS settings held in the Configuration singleton's Certificate object:
 * the trusted root certificate path, the remote client certificate path and that certificate's
 * password. The constructor builds the controls and then copies the stored values into the text
 * boxes. The browse buttons fill the paths from file dialogs, Clear blanks the boxes, and OK
 * writes the boxes back. Stored settings change only when the OK handler runs, so Cancel or
 * closing the window leaves them as they were.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Intel.Manageability.KVM;
using Resources = KVMControlApplication.Properties.Resources;

namespace KVMControlApplication
{
    /// <summary>
    /// This class is used to set the TLS connection certificates. 
    /// </summary>
    public class TLSConnectionSettings : System.Windows.Forms.Form
    {
        #region Designer Variables
        /// <summary>
        /// Owns the AMT_SW_GUI components built with it, so that Dispose can release them together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TextBox textBoxRemoteClientCertificate;
        private TextBox textBoxTrustedRootCertificate;
        private Panel panelTLSSettings;
        /// <summary>
        /// Masked with UseSystemPasswordChar; its text is loaded and saved as plain text like the
        /// two paths.
        /// </summary>
        private TextBox textBoxRemoteClientCertificatePassword;
        private AMT_SW_GUI.AMT_InnerButton amT_InnerButtonBrowseTrustedRootCertificate;
        private AMT_SW_GUI.AMT_InnerButton amT_InnerButtonBrowseRemoteClientCertificate;
        private AMT_SW_GUI.InnerPane innerPane1;
        private AMT_SW_GUI.AMT_Lable amT_LableRemoteClientCertificate;
        private AMT_SW_GUI.AMT_Lable amT_LableRemoteClientCertificatePwd;
        private AMT_SW_GUI.AMT_Lable amT_LableTrustedRootCertificate;
        private AMT_SW_GUI.AMT_OuterButton amT_ButtonOK;
        private AMT_SW_GUI.AMT_OuterButton amT_ButtonCancel;
        private AMT_SW_GUI.AMT_OuterButton amT_ButtonClear;
        private AMT_SW_GUI.AMT_Lable amT_LableSeperator2;
        private AMT_SW_GUI.AMT_Lable amT_LableUseTLS;       
        #endregion Designer Variables

        #region Designer Code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, not when called from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TLSConnectionSettings));
            this.textBoxRemoteClientCertificate = new System.Windows.Forms.TextBox();
            this.textBoxTrustedRootCertificate = new System.Windows.Forms.TextBox();
            this.panelTLSSettings = new System.Windows.Forms.Panel();
            this.amT_InnerButtonBrowseTrustedRootCertificate = new AMT_SW_GUI.AMT_InnerButton(this.components);
            this.amT_InnerButtonBrowseRemoteClientCertificate = new AMT_SW_GUI.AMT_InnerButton(this.components);
            this.amT_LableRemoteClientCertificate = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_LableRemoteClientCertificatePwd = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_LableTrustedRootCertificate = new AMT_SW_GUI.AMT_Lable(this.components);
            this.textBoxRemoteClientCertificatePassword = new System.Windows.Forms.TextBox();
            this.innerPane1 = new AMT_SW_GUI.InnerPane();
            this.amT_LableSeperator2 = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_LableUseTLS = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_ButtonOK = new AMT_SW_GUI.AMT_OuterButton(this.components);
            this.amT_ButtonCancel = new AMT_SW_GUI.AMT_OuterButton(this.components);
            this.amT_ButtonClear = new AMT_SW_GUI.AMT_OuterButton(this.components);
            this.panelTLSSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxRemoteClientCertificate
            // 
            this.textBoxRemoteClientCertificate.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxRemoteClientCertificate.Location = new System.Drawing.Point(156, 44);
            this.textBoxRemoteClientCertificate.Name = "textBoxRemoteClientCertificate";
            this.textBoxRemoteClientCertificate.Size = new System.Drawing.Size(189, 21);
            this.textBoxRemoteClientCertificate.TabIndex = 4;
            this.textBoxRemoteClientCertificate.TabStop = false;
            // 
            // textBoxTrustedRootCertificate
            // 
            this.textBoxTrustedRootCertificate.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxTrustedRootCertificate.Location = new System.Drawing.Point(156, 12);
            this.textBoxTrustedRootCertificate.Name = "textBoxTrustedRootCertificate";
            this.textBoxTrustedRootCertificate.Size = new System.Drawing.Size(189, 21);
            this.textBoxTrustedRootCertificate.TabIndex = 1;
            this.textBoxTrustedRootCertificate.TabStop = false;
            // 
            // panelTLSSettings
            // 
            this.panelTLSSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.panelTLSSettings.Controls.Add(this.amT_InnerButtonBrowseTrustedRootCertificate);
            this.panelTLSSettings.Controls.Add(this.amT_InnerButtonBrowseRemoteClientCertificate);
            this.panelTLSSettings.Controls.Add(this.amT_LableRemoteClientCertificate);
            this.panelTLSSettings.Controls.Add(this.amT_LableRemoteClientCertificatePwd);
            this.panelTLSSettings.Controls.Add(this.amT_LableTrustedRootCertificate);
            this.panelTLSSettings.Controls.Add(this.textBoxRemoteClientCertificatePassword);
            this.panelTLSSettings.Controls.Add(this.textBoxRemoteClientCertificate);
            this.panelTLSSettings.Controls.Add(this.textBoxTrustedRootCertificate);
            this.panelTLSSettings.Location = new System.Drawing.Point(18, 39);
            this.panelTLSSettings.Name = "panelTLSSettings";
            this.panelTLSSettings.Size = new System.Drawing.Size(440, 99);
            this.panelTLSSettings.TabIndex = 1;
            // 
            // amT_InnerButtonBrowseTrustedRootCertificate
            // 
            this.amT_InnerButtonBrowseTrustedRootCertificate.BackColor = System.Drawing.Color.White;
            this.amT_InnerButtonBrowseTrustedRootCertificate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("amT_InnerButtonBrowseTrustedRootCertificate.BackgroundImage")));
            this.amT_InnerButtonBrowseTrustedRootCertificate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.amT_InnerButtonBrowseTrustedRootCertificate.CanBeWide = false;
            this.amT_InnerButtonBrowseTrustedRootCertificate.FlatAppearance.BorderSize = 0;
            this.amT_InnerButtonBrowseTrustedRootCertificate.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.amT_InnerButtonBrowseTrustedRootCertificate.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.amT_InnerButtonBrowseTrustedRootCertificate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.amT_InnerButtonBrowseTrustedRootCertificate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(59)))), ((int)(((byte)(108)))));
            this.amT_InnerButtonBrowseTrustedRootCertificate.Location = new System.Drawing.Point(358, 10);
            this.amT_InnerButtonBrowseTrustedRootCertificate.Name = "amT_InnerButtonBrowseTrustedRootCertificate";
            this.amT_InnerButtonBrowseTrustedRootCertificate.Size = new System.Drawing.Size(75, 23);
            this.amT_InnerButtonBrowseTrustedRootCertificate.TabIndex = 2;
            this.amT_InnerButtonBrowseTrustedRootCertificate.Text = "Escolher...";
            this.amT_InnerButtonBrowseTrustedRootCertificate.UseVisualStyleBackColor = true;
            this.amT_InnerButtonBrowseTrustedRootCertificate.Click += new System.EventHandler(this.amT_InnerButtonBrowseTrustedRootCertificate_Click);
            // 
            // amT_InnerButtonBrowseRemoteClientCertificate
            // 
            this.amT_InnerButtonBrowseRemoteClientCertificate.BackColor = System.Drawing.Color.White;
            this.amT_InnerButtonBrowseRemoteClientCertificate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("amT_InnerButtonBrowseRemoteClientCertificate.BackgroundImage")));
            this.amT_InnerButtonBrowseRemoteClientCertificate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.amT_InnerButtonBrowseRemoteClientCertificate.CanBeWide = false;
            this.amT_InnerButtonBrowseRemoteClientCertificate.FlatAppearance.BorderSize = 0;
            this.amT_InnerButtonBrowseRemoteClientCertificate.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.amT_InnerButtonBrowseRemoteClientCertificate.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.amT_InnerButtonBrowseRemoteClientCertificate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.amT_InnerButtonBrowseRemoteClientCertificate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(59)))), ((int)(((byte)(108)))));
            this.amT_InnerButtonBrowseRemoteClientCertificate.Location = new System.Drawing.Point(358, 42);
            this.amT_InnerButtonBrowseRemoteClientCertificate.Name = "amT_InnerButtonBrowseRemoteClientCertificate";
            this.amT_InnerButtonBrowseRemoteClientCertificate.Size = new System.Drawing.Size(75, 23);
            this.amT_InnerButtonBrowseRemoteClientCertificate.TabIndex = 5;
            this.amT_InnerButtonBrowseRemoteClientCertificate.Text = "Escolher...";
            this.amT_InnerButtonBrowseRemoteClientCertificate.UseVisualStyleBackColor = true;
            this.amT_InnerButtonBrowseRemoteClientCertificate.Click += new System.EventHandler(this.amT_InnerButtonBrowseRemoteClientCertificate_Click);
            // 
            // amT_LableRemoteClientCertificate
            // 
            this.amT_LableRemoteClientCertificate.AutoSize = true;
            this.amT_LableRemoteClientCertificate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableRemoteClientCertificate.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableRemoteClientCertificate.Image")));
            this.amT_LableRemoteClientCertificate.Location = new System.Drawing.Point(9, 48);
            this.amT_LableRemoteClientCertificate.Name = "amT_LableRemoteClientCertificate";
            this.amT_LableRemoteClientCertificate.Size = new System.Drawing.Size(145, 13);
            this.amT_LableRemoteClientCertificate.TabIndex = 3;
            this.amT_LableRemoteClientCertificate.Text = "Certificado do cliente remoto";
            // 
            // amT_LableRemoteClientCertificatePwd
            // 
            this.amT_LableRemoteClientCertificatePwd.AutoSize = true;
            this.amT_LableRemoteClientCertificatePwd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableRemoteClientCertificatePwd.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableRemoteClientCertificatePwd.Image")));
            this.amT_LableRemoteClientCertificatePwd.Location = new System.Drawing.Point(9, 80);
            this.amT_LableRemoteClientCertificatePwd.Name = "amT_LableRemoteClientCertificatePwd";
            this.amT_LableRemoteClientCertificatePwd.Size = new System.Drawing.Size(191, 13);
            this.amT_LableRemoteClientCertificatePwd.TabIndex = 6;
            this.amT_LableRemoteClientCertificatePwd.Text = "Senha do certificado do cliente remoto";
            // 
            // amT_LableTrustedRootCertificate
            // 
            this.amT_LableTrustedRootCertificate.AutoSize = true;
            this.amT_LableTrustedRootCertificate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableTrustedRootCertificate.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableTrustedRootCertificate.Image")));
            this.amT_LableTrustedRootCertificate.Location = new System.Drawing.Point(9, 16);
            this.amT_LableTrustedRootCertificate.Name = "amT_LableTrustedRootCertificate";
            this.amT_LableTrustedRootCertificate.Size = new System.Drawing.Size(143, 13);
            this.amT_LableTrustedRootCertificate.TabIndex = 0;
            this.amT_LableTrustedRootCertificate.Text = "Autoridade certificadora raiz";
            // 
            // textBoxRemoteClientCertificatePassword
            // 
            this.textBoxRemoteClientCertificatePassword.Location = new System.Drawing.Point(206, 76);
            this.textBoxRemoteClientCertificatePassword.Name = "textBoxRemoteClientCertificatePassword";
            this.textBoxRemoteClientCertificatePassword.Size = new System.Drawing.Size(139, 21);
            this.textBoxRemoteClientCertificatePassword.TabIndex = 7;
            this.textBoxRemoteClientCertificatePassword.UseSystemPasswordChar = true;
            // 
            // innerPane1
            // 
            this.innerPane1.BackColor = System.Drawing.Color.Transparent;
            this.innerPane1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(192)))), ((int)(((byte)(223)))));
            this.innerPane1.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.innerPane1.Location = new System.Drawing.Point(12, 12);
            this.innerPane1.Name = "innerPane1";
            this.innerPane1.RoundCorners = 5;
            this.innerPane1.Size = new System.Drawing.Size(456, 136);
            this.innerPane1.TabIndex = 0;
            // 
            // amT_LableSeperator2
            // 
            this.amT_LableSeperator2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableSeperator2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.amT_LableSeperator2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.amT_LableSeperator2.ForeColor = System.Drawing.Color.DimGray;
            this.amT_LableSeperator2.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableSeperator2.Image")));
            this.amT_LableSeperator2.Location = new System.Drawing.Point(171, 19);
            this.amT_LableSeperator2.Name = "amT_LableSeperator2";
            this.amT_LableSeperator2.Size = new System.Drawing.Size(287, 17);
            this.amT_LableSeperator2.TabIndex = 75;
            this.amT_LableSeperator2.Text = "                                                                                      " +
                "      ";
            // 
            // amT_LableUseTLS
            // 
            this.amT_LableUseTLS.AutoSize = true;
            this.amT_LableUseTLS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableUseTLS.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.amT_LableUseTLS.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(82)))), ((int)(((byte)(134)))));
            this.amT_LableUseTLS.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableUseTLS.Image")));
            this.amT_LableUseTLS.Location = new System.Drawing.Point(24, 23);
            this.amT_LableUseTLS.Name = "amT_LableUseTLS";
            this.amT_LableUseTLS.Size = new System.Drawing.Size(159, 13);
            this.amT_LableUseTLS.TabIndex = 74;
            this.amT_LableUseTLS.Text = "Usar conexão segura (TLS)";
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
            this.amT_ButtonOK.Location = new System.Drawing.Point(122, 157);
            this.amT_ButtonOK.Name = "amT_ButtonOK";
            this.amT_ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.amT_ButtonOK.TabIndex = 2;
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
            this.amT_ButtonCancel.Location = new System.Drawing.Point(282, 156);
            this.amT_ButtonCancel.Name = "amT_ButtonCancel";
            this.amT_ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.amT_ButtonCancel.TabIndex = 4;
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
            this.amT_ButtonClear.Location = new System.Drawing.Point(201, 156);
            this.amT_ButtonClear.Name = "amT_ButtonClear";
            this.amT_ButtonClear.Size = new System.Drawing.Size(75, 23);
            this.amT_ButtonClear.TabIndex = 3;
            this.amT_ButtonClear.Text = "Limpar";
            this.amT_ButtonClear.UseVisualStyleBackColor = true;
            this.amT_ButtonClear.Click += new System.EventHandler(this.amT_ButtonClear_Click);
            // 
            // TLSConnectionSettings
            // 
            this.AcceptButton = this.amT_ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CancelButton = this.amT_ButtonCancel;
            this.ClientSize = new System.Drawing.Size(476, 188);
            this.Controls.Add(this.amT_LableUseTLS);
            this.Controls.Add(this.amT_ButtonClear);
            this.Controls.Add(this.amT_ButtonCancel);
            this.Controls.Add(this.amT_ButtonOK);
            this.Controls.Add(this.amT_LableSeperator2);
            this.Controls.Add(this.panelTLSSettings);
            this.Controls.Add(this.innerPane1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(82)))), ((int)(((byte)(134)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "TLSConnectionSettings";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configurações TLS";
            this.panelTLSSettings.ResumeLayout(false);
            this.panelTLSSettings.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Designer Code

        #region Construction
        /// <summary>
        /// Constructor
        /// </summary>
        public TLSConnectionSettings()
        {
            // Must come first because LoadSettings writes into the text boxes that this call
            // creates.
            InitializeComponent();            
            LoadSettings();
        }
        #endregion Construction

        #region Other Methods

        /// <summary>
        /// Load the value from configuration file and show it.
        /// </summary>
        private void LoadSettings()
        {
            // Each line fetches the singleton again and shows the stored value without checking
            // it.
            textBoxRemoteClientCertificate.Text = Configuration.GetInstance().Certificate.PersonalCertificate;
            textBoxRemoteClientCertificatePassword.Text = Configuration.GetInstance().Certificate.PersonalCertificatePwd;
            textBoxTrustedRootCertificate.Text = Configuration.GetInstance().Certificate.RootCertificate;

        }

        /// <summary>
        /// The root certificate may be a .cer or .pem file. If the dialog is cancelled, the box
        /// keeps its earlier text.
        /// </summary>
        private void amT_InnerButtonBrowseTrustedRootCertificate_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDlg;

            openFileDlg = new OpenFileDialog();
            // The using block disposes the dialog on both the early return and the normal path.
            using (openFileDlg)
            {
                openFileDlg.Title = "Selecionar autoridade certificadora raiz";
                openFileDlg.Filter = "Arquivos CER (*.cer)|*.cer|Arquivos PEM (*.pem)|*.pem";

                if (openFileDlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                this.textBoxTrustedRootCertificate.Text = openFileDlg.FileName;
            }
        }

        /// <summary>
        /// Unlike the root picker, this one offers only .pem files.
        /// </summary>
        private void amT_InnerButtonBrowseRemoteClientCertificate_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDlg;

            openFileDlg = new OpenFileDialog();
            using (openFileDlg)
            {
                openFileDlg.Title = "Selecione certificado de cliente remoto";                                         
                openFileDlg.Filter = "Arquivos PEM (*.pem)|*.pem";

                if (openFileDlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                this.textBoxRemoteClientCertificate.Text = openFileDlg.FileName;
            }
        }

        /// <summary>
        /// Saves the boxes exactly as typed, with no check that the files exist. The button's
        /// DialogResult.OK then closes the form, and Enter triggers it as the AcceptButton.
        /// </summary>
        private void amT_ButtonOK_Click(object sender, EventArgs e)
        {
            Configuration.GetInstance().Certificate.PersonalCertificate = this.textBoxRemoteClientCertificate.Text;
            Configuration.GetInstance().Certificate.PersonalCertificatePwd = this.textBoxRemoteClientCertificatePassword.Text;
            Configuration.GetInstance().Certificate.RootCertificate = this.textBoxTrustedRootCertificate.Text;            
        }

        /// <summary>
        /// Clears only the boxes, so Clear followed by Cancel keeps the old stored values.
        /// </summary>
        private void amT_ButtonClear_Click(object sender, EventArgs e)
        {
            this.textBoxTrustedRootCertificate.Text = String.Empty;
            this.textBoxRemoteClientCertificate.Text = String.Empty;
            this.textBoxRemoteClientCertificatePassword.Text = String.Empty;        
        }

        /// <summary>
        /// Left empty because the button's DialogResult.Cancel already closes the form, and Esc
        /// reaches it as the CancelButton.
        /// </summary>
        private void amT_ButtonCancel_Click(object sender, EventArgs e)
        {
        }


        #endregion Other Methods
    }
}
