namespace OSHelperWizard
{
    partial class Page_Sysprep_WinSeven_01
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page_Sysprep_WinSeven_01));
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.rbX86 = new System.Windows.Forms.RadioButton();
            this.rbAmd64 = new System.Windows.Forms.RadioButton();
            this.rbIa64 = new System.Windows.Forms.RadioButton();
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
            // rbX86
            // 
            resources.ApplyResources(this.rbX86, "rbX86");
            this.rbX86.Name = "rbX86";
            // 
            // rbAmd64
            // 
            resources.ApplyResources(this.rbAmd64, "rbAmd64");
            this.rbAmd64.Name = "rbAmd64";
            // 
            // rbIa64
            // 
            resources.ApplyResources(this.rbIa64, "rbIa64");
            this.rbIa64.Name = "rbIa64";
            // 
            // Page_Sysprep_WinSeven_01
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbIa64);
            this.Controls.Add(this.rbAmd64);
            this.Controls.Add(this.rbX86);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Page_Sysprep_WinSeven_01";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.RadioButton rbX86;
        private System.Windows.Forms.RadioButton rbAmd64;
        private System.Windows.Forms.RadioButton rbIa64;
    }
}
