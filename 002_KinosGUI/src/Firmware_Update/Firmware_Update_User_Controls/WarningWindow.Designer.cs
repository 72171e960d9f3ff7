namespace KinosGUI.Firmware_Update.Firmware_Update_User_Controls
{
    partial class WarningWindow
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WarningWindow));
            this.warningMessage1 = new System.Windows.Forms.Label();
            this.warningMessage2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.openDialogTextBox = new System.Windows.Forms.TextBox();
            this.btnOpen = new System.Windows.Forms.Button();
            this.lbReason = new System.Windows.Forms.Label();
            this.lbUpdateInterrupted = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // warningMessage1
            // 
            resources.ApplyResources(this.warningMessage1, "warningMessage1");
            this.warningMessage1.Name = "warningMessage1";
            // 
            // warningMessage2
            // 
            resources.ApplyResources(this.warningMessage2, "warningMessage2");
            this.warningMessage2.Name = "warningMessage2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // openDialogTextBox
            // 
            resources.ApplyResources(this.openDialogTextBox, "openDialogTextBox");
            this.openDialogTextBox.Name = "openDialogTextBox";
            // 
            // btnOpen
            // 
            resources.ApplyResources(this.btnOpen, "btnOpen");
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // lbReason
            // 
            resources.ApplyResources(this.lbReason, "lbReason");
            this.lbReason.Name = "lbReason";
            // 
            // lbUpdateInterrupted
            // 
            resources.ApplyResources(this.lbUpdateInterrupted, "lbUpdateInterrupted");
            this.lbUpdateInterrupted.ForeColor = System.Drawing.Color.Red;
            this.lbUpdateInterrupted.Name = "lbUpdateInterrupted";
            // 
            // WarningWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbReason);
            this.Controls.Add(this.lbUpdateInterrupted);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.openDialogTextBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.warningMessage2);
            this.Controls.Add(this.warningMessage1);
            this.Name = "WarningWindow";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label warningMessage1;
        private System.Windows.Forms.Label warningMessage2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox openDialogTextBox;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Label lbReason;
        private System.Windows.Forms.Label lbUpdateInterrupted;
    }
}
