namespace KinosGUI.Firmware_Update.Firmware_Update_User_Controls
{
    partial class GetSystemID_Base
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GetSystemID_Base));
            this.gbBase = new System.Windows.Forms.GroupBox();
            this.lbBaseMainLoaderVersionValue = new System.Windows.Forms.Label();
            this.lbBaseMainLoaderVersion = new System.Windows.Forms.Label();
            this.lbBaseHardwareVersionValue = new System.Windows.Forms.Label();
            this.lbSystemBaseFWVersionValue = new System.Windows.Forms.Label();
            this.lbBaseHardwareVersion = new System.Windows.Forms.Label();
            this.lbSystemBaseFWVersion = new System.Windows.Forms.Label();
            this.lbBaseBLEStackVersion = new System.Windows.Forms.Label();
            this.lbBaseBLEStackVersionValue = new System.Windows.Forms.Label();
            this.gbBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbBase
            // 
            this.gbBase.Controls.Add(this.lbBaseMainLoaderVersionValue);
            this.gbBase.Controls.Add(this.lbBaseMainLoaderVersion);
            this.gbBase.Controls.Add(this.lbBaseHardwareVersionValue);
            this.gbBase.Controls.Add(this.lbSystemBaseFWVersionValue);
            this.gbBase.Controls.Add(this.lbBaseHardwareVersion);
            this.gbBase.Controls.Add(this.lbSystemBaseFWVersion);
            this.gbBase.Controls.Add(this.lbBaseBLEStackVersion);
            this.gbBase.Controls.Add(this.lbBaseBLEStackVersionValue);
            resources.ApplyResources(this.gbBase, "gbBase");
            this.gbBase.Name = "gbBase";
            this.gbBase.TabStop = false;
            // 
            // lbBaseMainLoaderVersionValue
            // 
            this.lbBaseMainLoaderVersionValue.AutoEllipsis = true;
            resources.ApplyResources(this.lbBaseMainLoaderVersionValue, "lbBaseMainLoaderVersionValue");
            this.lbBaseMainLoaderVersionValue.Name = "lbBaseMainLoaderVersionValue";
            // 
            // lbBaseMainLoaderVersion
            // 
            resources.ApplyResources(this.lbBaseMainLoaderVersion, "lbBaseMainLoaderVersion");
            this.lbBaseMainLoaderVersion.Name = "lbBaseMainLoaderVersion";
            // 
            // lbBaseHardwareVersionValue
            // 
            resources.ApplyResources(this.lbBaseHardwareVersionValue, "lbBaseHardwareVersionValue");
            this.lbBaseHardwareVersionValue.Name = "lbBaseHardwareVersionValue";
            // 
            // lbSystemBaseFWVersionValue
            // 
            resources.ApplyResources(this.lbSystemBaseFWVersionValue, "lbSystemBaseFWVersionValue");
            this.lbSystemBaseFWVersionValue.Name = "lbSystemBaseFWVersionValue";
            // 
            // lbBaseHardwareVersion
            // 
            resources.ApplyResources(this.lbBaseHardwareVersion, "lbBaseHardwareVersion");
            this.lbBaseHardwareVersion.Name = "lbBaseHardwareVersion";
            // 
            // lbSystemBaseFWVersion
            // 
            resources.ApplyResources(this.lbSystemBaseFWVersion, "lbSystemBaseFWVersion");
            this.lbSystemBaseFWVersion.Name = "lbSystemBaseFWVersion";
            // 
            // lbBaseBLEStackVersion
            // 
            resources.ApplyResources(this.lbBaseBLEStackVersion, "lbBaseBLEStackVersion");
            this.lbBaseBLEStackVersion.Name = "lbBaseBLEStackVersion";
            // 
            // lbBaseBLEStackVersionValue
            // 
            resources.ApplyResources(this.lbBaseBLEStackVersionValue, "lbBaseBLEStackVersionValue");
            this.lbBaseBLEStackVersionValue.Name = "lbBaseBLEStackVersionValue";
            // 
            // GetSystemID_Base
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.gbBase);
            this.Name = "GetSystemID_Base";
            resources.ApplyResources(this, "$this");
            this.gbBase.ResumeLayout(false);
            this.gbBase.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox gbBase;
        private System.Windows.Forms.Label lbBaseMainLoaderVersionValue;
        private System.Windows.Forms.Label lbBaseMainLoaderVersion;
        private System.Windows.Forms.Label lbBaseHardwareVersionValue;
        private System.Windows.Forms.Label lbSystemBaseFWVersionValue;
        private System.Windows.Forms.Label lbBaseHardwareVersion;
        private System.Windows.Forms.Label lbSystemBaseFWVersion;
        private System.Windows.Forms.Label lbBaseBLEStackVersion;
        private System.Windows.Forms.Label lbBaseBLEStackVersionValue;
    }
}
