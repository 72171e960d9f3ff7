using System.Windows.Forms;
using System.Resources;


namespace KinosGUI.Firmware_Update.Firmware_Update_User_Controls
{
    public class FinishUpdate : UserControl, IPage
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;

        #region Constructor and Code Generated
         public FinishUpdate()
        {
            InitializeComponent();
        }

        public void SetControl(string key, string value)
        {
        }

        public void SetControl(object obj)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FinishUpdate));
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
            this.label1.Name = "label1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
            this.label3.Name = "label3";
            // 
            // FinishUpdate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Name = "FinishUpdate";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }

}
