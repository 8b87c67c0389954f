namespace KVMControlApplication
{
    partial class AboutBoxKVM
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
            this.amT_LableProductName = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_LableVersion = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_LableCompanyName = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_LableDescription = new AMT_SW_GUI.AMT_Lable(this.components);
            this.amT_ButtonOK = new AMT_SW_GUI.AMT_OuterButton(this.components);
            this.innerPane1 = new AMT_SW_GUI.InnerPane();
            this.SuspendLayout();
            // 
            // amT_LableProductName
            // 
            this.amT_LableProductName.AutoSize = true;
            this.amT_LableProductName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableProductName.Location = new System.Drawing.Point(24, 24);
            this.amT_LableProductName.Name = "amT_LableProductName";
            this.amT_LableProductName.TabIndex = 0;
            this.amT_LableProductName.Text = "Produto";
            // 
            // amT_LableVersion
            // 
            this.amT_LableVersion.AutoSize = true;
            this.amT_LableVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableVersion.Location = new System.Drawing.Point(24, 48);
            this.amT_LableVersion.Name = "amT_LableVersion";
            this.amT_LableVersion.TabIndex = 1;
            this.amT_LableVersion.Text = "Versão";
            // 
            // amT_LableCompanyName
            // 
            this.amT_LableCompanyName.AutoSize = true;
            this.amT_LableCompanyName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableCompanyName.Location = new System.Drawing.Point(24, 72);
            this.amT_LableCompanyName.Name = "amT_LableCompanyName";
            this.amT_LableCompanyName.TabIndex = 2;
            this.amT_LableCompanyName.Text = "Empresa";
            // 
            // amT_LableDescription
            // 
            this.amT_LableDescription.AutoSize = true;
            this.amT_LableDescription.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.amT_LableDescription.Location = new System.Drawing.Point(24, 96);
            this.amT_LableDescription.Name = "amT_LableDescription";
            this.amT_LableDescription.TabIndex = 3;
            this.amT_LableDescription.Text = "Descrição";
            // 
            // amT_ButtonOK
            // 
            this.amT_ButtonOK.BackColor = System.Drawing.Color.Transparent;
            this.amT_ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.amT_ButtonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.amT_ButtonOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(59)))), ((int)(((byte)(108)))));
            this.amT_ButtonOK.Location = new System.Drawing.Point(285, 140);
            this.amT_ButtonOK.Name = "amT_ButtonOK";
            this.amT_ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.amT_ButtonOK.TabIndex = 4;
            this.amT_ButtonOK.Text = "OK";
            this.amT_ButtonOK.UseVisualStyleBackColor = true;
            // 
            // innerPane1
            // 
            this.innerPane1.BackColor = System.Drawing.Color.Transparent;
            this.innerPane1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(192)))), ((int)(((byte)(223)))));
            this.innerPane1.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.innerPane1.Location = new System.Drawing.Point(12, 12);
            this.innerPane1.Name = "innerPane1";
            this.innerPane1.RoundCorners = 5;
            this.innerPane1.Size = new System.Drawing.Size(348, 118);
            this.innerPane1.TabIndex = 5;
            // 
            // AboutBoxKVM
            // 
            this.AcceptButton = this.amT_ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.amT_ButtonOK;
            this.ClientSize = new System.Drawing.Size(372, 175);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(82)))), ((int)(((byte)(134)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sobre o KVM";
            this.Controls.Add(this.amT_LableProductName);
            this.Controls.Add(this.amT_LableVersion);
            this.Controls.Add(this.amT_LableCompanyName);
            this.Controls.Add(this.amT_LableDescription);
            this.Controls.Add(this.amT_ButtonOK);
            this.Controls.Add(this.innerPane1);
            this.Name = "AboutBoxKVM";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private AMT_SW_GUI.AMT_Lable amT_LableProductName;
        private AMT_SW_GUI.AMT_Lable amT_LableVersion;
        private AMT_SW_GUI.AMT_Lable amT_LableCompanyName;
        private AMT_SW_GUI.AMT_Lable amT_LableDescription;
        private AMT_SW_GUI.AMT_OuterButton amT_ButtonOK;
        private AMT_SW_GUI.InnerPane innerPane1;
    }
}
