namespace OSHelperWizard
{
    partial class Page_Sysprep_WinXP_05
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page_Sysprep_WinXP_05));
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.rbAutoComputerName = new System.Windows.Forms.RadioButton();
            this.rbManualComputerName = new System.Windows.Forms.RadioButton();
            this.tbComputerName = new System.Windows.Forms.TextBox();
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
            // rbAutoComputerName
            // 
            resources.ApplyResources(this.rbAutoComputerName, "rbAutoComputerName");
            this.rbAutoComputerName.Name = "rbAutoComputerName";
            // 
            // rbManualComputerName
            // 
            resources.ApplyResources(this.rbManualComputerName, "rbManualComputerName");
            this.rbManualComputerName.Name = "rbManualComputerName";
            // 
            // tbComputerName
            // 
            resources.ApplyResources(this.tbComputerName, "tbComputerName");
            this.tbComputerName.Name = "tbComputerName";
            this.tbComputerName.MaxLength = 15;
            // 
            // Page_Sysprep_WinXP_05
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbComputerName);
            this.Controls.Add(this.rbManualComputerName);
            this.Controls.Add(this.rbAutoComputerName);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Page_Sysprep_WinXP_05";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.RadioButton rbAutoComputerName;
        private System.Windows.Forms.RadioButton rbManualComputerName;
        private System.Windows.Forms.TextBox tbComputerName;
    }
}
