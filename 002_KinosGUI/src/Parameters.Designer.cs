namespace KinosGUI
{
    partial class Parameters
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Parameters));
            this.pnlParameters = new System.Windows.Forms.Panel();
            this.tlpParameters = new System.Windows.Forms.TableLayoutPanel();
            this.pnlLockGUI = new System.Windows.Forms.Panel();
            this.lblLockGUI = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.pnlParameters.SuspendLayout();
            this.pnlLockGUI.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlParameters
            // 
            resources.ApplyResources(this.pnlParameters, "pnlParameters");
            this.pnlParameters.BackColor = System.Drawing.Color.White;
            this.pnlParameters.Controls.Add(this.tlpParameters);
            this.pnlParameters.Name = "pnlParameters";
            // 
            // tlpParameters
            // 
            resources.ApplyResources(this.tlpParameters, "tlpParameters");
            this.tlpParameters.Name = "tlpParameters";
            // 
            // pnlLockGUI
            // 
            this.pnlLockGUI.Controls.Add(this.lblLockGUI);
            resources.ApplyResources(this.pnlLockGUI, "pnlLockGUI");
            this.pnlLockGUI.BackColor = System.Drawing.Color.White;
            this.pnlLockGUI.Name = "pnlLockGUI";
            // 
            // lblLockGUI
            // 
            this.lblLockGUI.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblLockGUI, "lblLockGUI");
            this.lblLockGUI.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblLockGUI.Name = "lblLockGUI";
            // 
            // errorProvider1
            // 
            this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider1.ContainerControl = this;
            // 
            // Parameters
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlLockGUI);
            this.Controls.Add(this.pnlParameters);
            resources.ApplyResources(this, "$this");
            this.Name = "Parameters";
            this.pnlParameters.ResumeLayout(false);
            this.pnlParameters.PerformLayout();
            this.pnlLockGUI.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlParameters;
        private System.Windows.Forms.TableLayoutPanel tlpParameters;
        private System.Windows.Forms.Panel pnlLockGUI;
        private System.Windows.Forms.Label lblLockGUI;
        private System.Windows.Forms.ErrorProvider errorProvider1;
    }
}
