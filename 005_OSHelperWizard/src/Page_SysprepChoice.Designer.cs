namespace OSHelperWizard
{
    partial class Page_SysprepChoice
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page_SysprepChoice));
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.rbWinXP = new System.Windows.Forms.RadioButton();
            this.rbWinServer2003 = new System.Windows.Forms.RadioButton();
            this.rbWinVista = new System.Windows.Forms.RadioButton();
            this.rbWinSeven = new System.Windows.Forms.RadioButton();
            this.rbWinServer2008 = new System.Windows.Forms.RadioButton();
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
            // rbWinXP
            // 
            resources.ApplyResources(this.rbWinXP, "rbWinXP");
            this.rbWinXP.Name = "rbWinXP";
            // 
            // rbWinServer2003
            // 
            resources.ApplyResources(this.rbWinServer2003, "rbWinServer2003");
            this.rbWinServer2003.Name = "rbWinServer2003";
            // 
            // rbWinVista
            // 
            resources.ApplyResources(this.rbWinVista, "rbWinVista");
            this.rbWinVista.Name = "rbWinVista";
            // 
            // rbWinSeven
            // 
            resources.ApplyResources(this.rbWinSeven, "rbWinSeven");
            this.rbWinSeven.Name = "rbWinSeven";
            // 
            // rbWinServer2008
            // 
            resources.ApplyResources(this.rbWinServer2008, "rbWinServer2008");
            this.rbWinServer2008.Name = "rbWinServer2008";
            // 
            // Page_SysprepChoice
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbWinServer2008);
            this.Controls.Add(this.rbWinSeven);
            this.Controls.Add(this.rbWinVista);
            this.Controls.Add(this.rbWinServer2003);
            this.Controls.Add(this.rbWinXP);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Page_SysprepChoice";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.RadioButton rbWinXP;
        private System.Windows.Forms.RadioButton rbWinServer2003;
        private System.Windows.Forms.RadioButton rbWinVista;
        private System.Windows.Forms.RadioButton rbWinSeven;
        private System.Windows.Forms.RadioButton rbWinServer2008;
    }
}
