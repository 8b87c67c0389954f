namespace KVMControlApplication
{
    partial class ConnectionDataForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectionDataForm));
            this.innerPane1 = new AMT_SW_GUI.InnerPane();
            this.amT_ButtonOK = new AMT_SW_GUI.AMT_OuterButton(this.components);
            this.amT_LableScaling = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_LableLastUseEncoding = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_LableRequestedEncoding = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_LableRemoteMachine = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_LableAuthentication = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_LableEncryption = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_LableRemoteMachineValue = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_LableAuthenticationValue = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_LableEncryptionValue = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_LableScalingValue = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_LableRequestedEncodingValue = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_LableLastUseEncodingValue = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_LableColorLevelValue = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_LableColorLevel = new AMT_SW_GUI.AMT_Lable(this.components);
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
            this.innerPane1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.innerPane1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(82)))), ((int)(((byte)(134)))));
            this.innerPane1.Location = new System.Drawing.Point(15, 17);
            this.innerPane1.Name = "innerPane1";
            this.innerPane1.RoundCorners = 5;
            this.innerPane1.Size = new System.Drawing.Size(327, 176);
            this.innerPane1.TabIndex = 98;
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
            this.amT_ButtonOK.Location = new System.Drawing.Point(139, 198);
            this.amT_ButtonOK.Name = "amT_ButtonOK";
            this.amT_ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.amT_ButtonOK.TabIndex = 100;
            this.amT_ButtonOK.Text = "OK";
            this.amT_ButtonOK.UseVisualStyleBackColor = true;
            // 
            // amT_LableScaling
            // 
            this.amT_LableScaling.AutoSize = true;
            this.amT_LableScaling.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableScaling.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableScaling.Image")));
            this.amT_LableScaling.Location = new System.Drawing.Point(38, 101);
            this.amT_LableScaling.Name = "amT_LableScaling";
            this.amT_LableScaling.Size = new System.Drawing.Size(107, 13);
            this.amT_LableScaling.TabIndex = 101;
            this.amT_LableScaling.Text = "Redimensionamento:";
            // 
            // amT_LableLastUseEncoding
            // 
            this.amT_LableLastUseEncoding.AutoSize = true;
            this.amT_LableLastUseEncoding.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableLastUseEncoding.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableLastUseEncoding.Image")));
            this.amT_LableLastUseEncoding.Location = new System.Drawing.Point(39, 148);
            this.amT_LableLastUseEncoding.Name = "amT_LableLastUseEncoding";
            this.amT_LableLastUseEncoding.Size = new System.Drawing.Size(96, 13);
            this.amT_LableLastUseEncoding.TabIndex = 102;
            this.amT_LableLastUseEncoding.Text = "Última codificação:";
            // 
            // amT_LableRequestedEncoding
            // 
            this.amT_LableRequestedEncoding.AutoSize = true;
            this.amT_LableRequestedEncoding.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableRequestedEncoding.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableRequestedEncoding.Image")));
            this.amT_LableRequestedEncoding.Location = new System.Drawing.Point(38, 124);
            this.amT_LableRequestedEncoding.Name = "amT_LableRequestedEncoding";
            this.amT_LableRequestedEncoding.Size = new System.Drawing.Size(122, 13);
            this.amT_LableRequestedEncoding.TabIndex = 103;
            this.amT_LableRequestedEncoding.Text = "Codificação requisitada:";
            // 
            // amT_LableRemoteMachine
            // 
            this.amT_LableRemoteMachine.AutoSize = true;
            this.amT_LableRemoteMachine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableRemoteMachine.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableRemoteMachine.Image")));
            this.amT_LableRemoteMachine.Location = new System.Drawing.Point(38, 29);
            this.amT_LableRemoteMachine.Name = "amT_LableRemoteMachine";
            this.amT_LableRemoteMachine.Size = new System.Drawing.Size(94, 13);
            this.amT_LableRemoteMachine.TabIndex = 104;
            this.amT_LableRemoteMachine.Text = "Nome do desktop:";
            // 
            // amT_LableAuthentication
            // 
            this.amT_LableAuthentication.AutoSize = true;
            this.amT_LableAuthentication.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableAuthentication.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableAuthentication.Image")));
            this.amT_LableAuthentication.Location = new System.Drawing.Point(39, 53);
            this.amT_LableAuthentication.Name = "amT_LableAuthentication";
            this.amT_LableAuthentication.Size = new System.Drawing.Size(74, 13);
            this.amT_LableAuthentication.TabIndex = 105;
            this.amT_LableAuthentication.Text = "Autenticação:";
            // 
            // amT_LableEncryption
            // 
            this.amT_LableEncryption.AutoSize = true;
            this.amT_LableEncryption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableEncryption.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableEncryption.Image")));
            this.amT_LableEncryption.Location = new System.Drawing.Point(39, 76);
            this.amT_LableEncryption.Name = "amT_LableEncryption";
            this.amT_LableEncryption.Size = new System.Drawing.Size(67, 13);
            this.amT_LableEncryption.TabIndex = 106;
            this.amT_LableEncryption.Text = "Encriptação:";
            // 
            // amT_LableRemoteMachineValue
            // 
            this.amT_LableRemoteMachineValue.AutoSize = true;
            this.amT_LableRemoteMachineValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableRemoteMachineValue.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableRemoteMachineValue.Image")));
            this.amT_LableRemoteMachineValue.Location = new System.Drawing.Point(182, 29);
            this.amT_LableRemoteMachineValue.Name = "amT_LableRemoteMachineValue";
            this.amT_LableRemoteMachineValue.Size = new System.Drawing.Size(80, 13);
            this.amT_LableRemoteMachineValue.TabIndex = 107;
            this.amT_LableRemoteMachineValue.Text = "Desktop Name:";
            // 
            // amT_LableAuthenticationValue
            // 
            this.amT_LableAuthenticationValue.AutoSize = true;
            this.amT_LableAuthenticationValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableAuthenticationValue.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableAuthenticationValue.Image")));
            this.amT_LableAuthenticationValue.Location = new System.Drawing.Point(182, 53);
            this.amT_LableAuthenticationValue.Name = "amT_LableAuthenticationValue";
            this.amT_LableAuthenticationValue.Size = new System.Drawing.Size(81, 13);
            this.amT_LableAuthenticationValue.TabIndex = 108;
            this.amT_LableAuthenticationValue.Text = "Authentication:";
            // 
            // amT_LableEncryptionValue
            // 
            this.amT_LableEncryptionValue.AutoSize = true;
            this.amT_LableEncryptionValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableEncryptionValue.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableEncryptionValue.Image")));
            this.amT_LableEncryptionValue.Location = new System.Drawing.Point(182, 76);
            this.amT_LableEncryptionValue.Name = "amT_LableEncryptionValue";
            this.amT_LableEncryptionValue.Size = new System.Drawing.Size(62, 13);
            this.amT_LableEncryptionValue.TabIndex = 109;
            this.amT_LableEncryptionValue.Text = "Encryption:";
            // 
            // amT_LableScalingValue
            // 
            this.amT_LableScalingValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableScalingValue.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableScalingValue.Image")));
            this.amT_LableScalingValue.Location = new System.Drawing.Point(182, 101);
            this.amT_LableScalingValue.Name = "amT_LableScalingValue";
            this.amT_LableScalingValue.Size = new System.Drawing.Size(148, 13);
            this.amT_LableScalingValue.TabIndex = 110;
            this.amT_LableScalingValue.Text = "Scaling:";
            // 
            // amT_LableRequestedEncodingValue
            // 
            this.amT_LableRequestedEncodingValue.AutoSize = true;
            this.amT_LableRequestedEncodingValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableRequestedEncodingValue.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableRequestedEncodingValue.Image")));
            this.amT_LableRequestedEncodingValue.Location = new System.Drawing.Point(182, 124);
            this.amT_LableRequestedEncodingValue.Name = "amT_LableRequestedEncodingValue";
            this.amT_LableRequestedEncodingValue.Size = new System.Drawing.Size(109, 13);
            this.amT_LableRequestedEncodingValue.TabIndex = 111;
            this.amT_LableRequestedEncodingValue.Text = "Requested Encoding:";
            // 
            // amT_LableLastUseEncodingValue
            // 
            this.amT_LableLastUseEncodingValue.AutoSize = true;
            this.amT_LableLastUseEncodingValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableLastUseEncodingValue.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableLastUseEncodingValue.Image")));
            this.amT_LableLastUseEncodingValue.Location = new System.Drawing.Point(182, 148);
            this.amT_LableLastUseEncodingValue.Name = "amT_LableLastUseEncodingValue";
            this.amT_LableLastUseEncodingValue.Size = new System.Drawing.Size(98, 13);
            this.amT_LableLastUseEncodingValue.TabIndex = 112;
            this.amT_LableLastUseEncodingValue.Text = "Last Use Encoding:";
            // 
            // amT_LableColorLevelValue
            // 
            this.amT_LableColorLevelValue.AutoSize = true;
            this.amT_LableColorLevelValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableColorLevelValue.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableColorLevelValue.Image")));
            this.amT_LableColorLevelValue.Location = new System.Drawing.Point(182, 171);
            this.amT_LableColorLevelValue.Name = "amT_LableColorLevelValue";
            this.amT_LableColorLevelValue.Size = new System.Drawing.Size(64, 13);
            this.amT_LableColorLevelValue.TabIndex = 114;
            this.amT_LableColorLevelValue.Text = "Color Level:";
            // 
            // amT_LableColorLevel
            // 
            this.amT_LableColorLevel.AutoSize = true;
            this.amT_LableColorLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableColorLevel.Image = ((System.Drawing.Image)(resources.GetObject("amT_LableColorLevel.Image")));
            this.amT_LableColorLevel.Location = new System.Drawing.Point(39, 171);
            this.amT_LableColorLevel.Name = "amT_LableColorLevel";
            this.amT_LableColorLevel.Size = new System.Drawing.Size(69, 13);
            this.amT_LableColorLevel.TabIndex = 113;
            this.amT_LableColorLevel.Text = "Nível de Cor:";
            // 
            // ConnectionDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(356, 227);
            this.Controls.Add(this.amT_LableColorLevelValue);
            this.Controls.Add(this.amT_LableColorLevel);
            this.Controls.Add(this.amT_LableLastUseEncodingValue);
            this.Controls.Add(this.amT_LableRequestedEncodingValue);
            this.Controls.Add(this.amT_LableScalingValue);
            this.Controls.Add(this.amT_LableEncryptionValue);
            this.Controls.Add(this.amT_LableAuthenticationValue);
            this.Controls.Add(this.amT_LableRemoteMachineValue);
            this.Controls.Add(this.amT_LableEncryption);
            this.Controls.Add(this.amT_LableAuthentication);
            this.Controls.Add(this.amT_LableRemoteMachine);
            this.Controls.Add(this.amT_LableRequestedEncoding);
            this.Controls.Add(this.amT_LableLastUseEncoding);
            this.Controls.Add(this.amT_LableScaling);
            this.Controls.Add(this.amT_ButtonOK);
            this.Controls.Add(this.innerPane1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(82)))), ((int)(((byte)(134)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ConnectionDataForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dados de Conexão";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private AMT_SW_GUI.AMT_OuterButton amT_ButtonOK;
        private AMT_SW_GUI.InnerPane innerPane1;
        private AMT_SW_GUI.AMT_Lable amT_LableScaling;
        private AMT_SW_GUI.AMT_Lable amT_LableLastUseEncoding;
        private AMT_SW_GUI.AMT_Lable amT_LableRequestedEncoding;
        private AMT_SW_GUI.AMT_Lable amT_LableRemoteMachine;
        private AMT_SW_GUI.AMT_Lable amT_LableAuthentication;
        private AMT_SW_GUI.AMT_Lable amT_LableEncryption;
        private AMT_SW_GUI.AMT_Lable amT_LableRemoteMachineValue;
        private AMT_SW_GUI.AMT_Lable amT_LableAuthenticationValue;
        private AMT_SW_GUI.AMT_Lable amT_LableEncryptionValue;
        private AMT_SW_GUI.AMT_Lable amT_LableScalingValue;
        private AMT_SW_GUI.AMT_Lable amT_LableRequestedEncodingValue;
        private AMT_SW_GUI.AMT_Lable amT_LableLastUseEncodingValue;
        private AMT_SW_GUI.AMT_Lable amT_LableColorLevelValue;
        private AMT_SW_GUI.AMT_Lable amT_LableColorLevel;
    }
}
