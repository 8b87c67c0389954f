namespace OSHelperWizard
{
    partial class Page_Sysprep_WinXP_04
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page_Sysprep_WinXP_04));
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.lblProductKey = new System.Windows.Forms.Label();
            this.tbKey1 = new System.Windows.Forms.TextBox();
            this.tbKey2 = new System.Windows.Forms.TextBox();
            this.tbKey3 = new System.Windows.Forms.TextBox();
            this.tbKey4 = new System.Windows.Forms.TextBox();
            this.tbKey5 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // lblText
            // 
            resources.ApplyResources(this.lblText, "lblText");
            this.lblText.Name = "lblText";
            // 
            // lblProductKey
            // 
            resources.ApplyResources(this.lblProductKey, "lblProductKey");
            this.lblProductKey.Name = "lblProductKey";
            // 
            // tbKey1
            // 
            resources.ApplyResources(this.tbKey1, "tbKey1");
            this.tbKey1.Name = "tbKey1";
            this.tbKey1.MaxLength = 5;
            this.tbKey1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // 
            // tbKey2
            // 
            resources.ApplyResources(this.tbKey2, "tbKey2");
            this.tbKey2.Name = "tbKey2";
            this.tbKey2.MaxLength = 5;
            this.tbKey2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // 
            // tbKey3
            // 
            resources.ApplyResources(this.tbKey3, "tbKey3");
            this.tbKey3.Name = "tbKey3";
            this.tbKey3.MaxLength = 5;
            this.tbKey3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // 
            // tbKey4
            // 
            resources.ApplyResources(this.tbKey4, "tbKey4");
            this.tbKey4.Name = "tbKey4";
            this.tbKey4.MaxLength = 5;
            this.tbKey4.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // 
            // tbKey5
            // 
            resources.ApplyResources(this.tbKey5, "tbKey5");
            this.tbKey5.Name = "tbKey5";
            this.tbKey5.MaxLength = 5;
            this.tbKey5.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // 
            // Page_Sysprep_WinXP_04
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbKey5);
            this.Controls.Add(this.tbKey4);
            this.Controls.Add(this.tbKey3);
            this.Controls.Add(this.tbKey2);
            this.Controls.Add(this.tbKey1);
            this.Controls.Add(this.lblProductKey);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Page_Sysprep_WinXP_04";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.Label lblProductKey;
        private System.Windows.Forms.TextBox tbKey1;
        private System.Windows.Forms.TextBox tbKey2;
        private System.Windows.Forms.TextBox tbKey3;
        private System.Windows.Forms.TextBox tbKey4;
        private System.Windows.Forms.TextBox tbKey5;
    }
}
