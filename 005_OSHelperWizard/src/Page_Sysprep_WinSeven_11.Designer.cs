namespace OSHelperWizard
{
    partial class Page_Sysprep_WinSeven_11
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page_Sysprep_WinSeven_11));
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.lblAutoSysprepInformation = new System.Windows.Forms.Label();
            this.ckAutoSysprep = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AccessibleDescription = null;
            this.lblTitle.AccessibleName = null;
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // lblText
            // 
            this.lblText.AccessibleDescription = null;
            this.lblText.AccessibleName = null;
            resources.ApplyResources(this.lblText, "lblText");
            this.lblText.Name = "lblText";
            // 
            // lblAutoSysprepInformation
            // 
            this.lblAutoSysprepInformation.AccessibleDescription = null;
            this.lblAutoSysprepInformation.AccessibleName = null;
            resources.ApplyResources(this.lblAutoSysprepInformation, "lblAutoSysprepInformation");
            this.lblAutoSysprepInformation.Name = "lblAutoSysprepInformation";
            // 
            // ckAutoSysprep
            // 
            this.ckAutoSysprep.AccessibleDescription = null;
            this.ckAutoSysprep.AccessibleName = null;
            resources.ApplyResources(this.ckAutoSysprep, "ckAutoSysprep");
            this.ckAutoSysprep.BackgroundImage = null;
            this.ckAutoSysprep.Name = "ckAutoSysprep";
            this.ckAutoSysprep.UseVisualStyleBackColor = true;
            // 
            // Page_Sysprep_WinSeven_11
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.lblAutoSysprepInformation);
            this.Controls.Add(this.ckAutoSysprep);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = null;
            this.Name = "Page_Sysprep_WinSeven_11";
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Label lblTitle;
    private System.Windows.Forms.Label lblText;
    private System.Windows.Forms.Label lblAutoSysprepInformation;
    private System.Windows.Forms.CheckBox ckAutoSysprep;
}
}
