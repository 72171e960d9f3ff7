namespace KinosGUI.Firmware_Update.Firmware_Update_User_Controls
{
    partial class GetSystemID_Remote
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GetSystemID_Remote));
            this.gbRemote = new System.Windows.Forms.GroupBox();
            this.lbRemoteMainLoaderVersionValue = new System.Windows.Forms.Label();
            this.lbRemoteMainLoaderVersion = new System.Windows.Forms.Label();
            this.lbRemoteHardwareVersionValue = new System.Windows.Forms.Label();
            this.lbSystemRemoteFWVersionValue = new System.Windows.Forms.Label();
            this.lbRemoteHardwareVersion = new System.Windows.Forms.Label();
            this.lbSystemRemoteFWVersion = new System.Windows.Forms.Label();
            this.lbRemoteBLEStackVersionValue = new System.Windows.Forms.Label();
            this.lbRemoteBLEStackVersion = new System.Windows.Forms.Label();
            this.gbRemote.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbRemote
            // 
            this.gbRemote.BackColor = System.Drawing.SystemColors.Control;
            this.gbRemote.Controls.Add(this.lbRemoteMainLoaderVersionValue);
            this.gbRemote.Controls.Add(this.lbRemoteMainLoaderVersion);
            this.gbRemote.Controls.Add(this.lbRemoteHardwareVersionValue);
            this.gbRemote.Controls.Add(this.lbSystemRemoteFWVersionValue);
            this.gbRemote.Controls.Add(this.lbRemoteHardwareVersion);
            this.gbRemote.Controls.Add(this.lbSystemRemoteFWVersion);
            this.gbRemote.Controls.Add(this.lbRemoteBLEStackVersionValue);
            this.gbRemote.Controls.Add(this.lbRemoteBLEStackVersion);
            resources.ApplyResources(this.gbRemote, "gbRemote");
            this.gbRemote.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbRemote.Name = "gbRemote";
            this.gbRemote.TabStop = false;
            // 
            // lbRemoteMainLoaderVersionValue
            // 
            resources.ApplyResources(this.lbRemoteMainLoaderVersionValue, "lbRemoteMainLoaderVersionValue");
            this.lbRemoteMainLoaderVersionValue.ForeColor = System.Drawing.Color.Black;
            this.lbRemoteMainLoaderVersionValue.Name = "lbRemoteMainLoaderVersionValue";
            // 
            // lbRemoteMainLoaderVersion
            // 
            resources.ApplyResources(this.lbRemoteMainLoaderVersion, "lbRemoteMainLoaderVersion");
            this.lbRemoteMainLoaderVersion.ForeColor = System.Drawing.Color.Black;
            this.lbRemoteMainLoaderVersion.Name = "lbRemoteMainLoaderVersion";
            // 
            // lbRemoteHardwareVersionValue
            // 
            resources.ApplyResources(this.lbRemoteHardwareVersionValue, "lbRemoteHardwareVersionValue");
            this.lbRemoteHardwareVersionValue.ForeColor = System.Drawing.Color.Black;
            this.lbRemoteHardwareVersionValue.Name = "lbRemoteHardwareVersionValue";
            // 
            // lbSystemRemoteFWVersionValue
            // 
            resources.ApplyResources(this.lbSystemRemoteFWVersionValue, "lbSystemRemoteFWVersionValue");
            this.lbSystemRemoteFWVersionValue.ForeColor = System.Drawing.Color.Black;
            this.lbSystemRemoteFWVersionValue.Name = "lbSystemRemoteFWVersionValue";
            // 
            // lbRemoteHardwareVersion
            // 
            resources.ApplyResources(this.lbRemoteHardwareVersion, "lbRemoteHardwareVersion");
            this.lbRemoteHardwareVersion.ForeColor = System.Drawing.Color.Black;
            this.lbRemoteHardwareVersion.Name = "lbRemoteHardwareVersion";
            // 
            // lbSystemRemoteFWVersion
            // 
            resources.ApplyResources(this.lbSystemRemoteFWVersion, "lbSystemRemoteFWVersion");
            this.lbSystemRemoteFWVersion.ForeColor = System.Drawing.Color.Black;
            this.lbSystemRemoteFWVersion.Name = "lbSystemRemoteFWVersion";
            // 
            // lbRemoteBLEStackVersionValue
            // 
            resources.ApplyResources(this.lbRemoteBLEStackVersionValue, "lbRemoteBLEStackVersionValue");
            this.lbRemoteBLEStackVersionValue.ForeColor = System.Drawing.Color.Black;
            this.lbRemoteBLEStackVersionValue.Name = "lbRemoteBLEStackVersionValue";
            // 
            // lbRemoteBLEStackVersion
            // 
            resources.ApplyResources(this.lbRemoteBLEStackVersion, "lbRemoteBLEStackVersion");
            this.lbRemoteBLEStackVersion.ForeColor = System.Drawing.Color.Black;
            this.lbRemoteBLEStackVersion.Name = "lbRemoteBLEStackVersion";
            // 
            // GetSystemID_Remote
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.gbRemote);
            this.Name = "GetSystemID_Remote";
            resources.ApplyResources(this, "$this");
            this.gbRemote.ResumeLayout(false);
            this.gbRemote.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox gbRemote;
        private System.Windows.Forms.Label lbRemoteMainLoaderVersionValue;
        private System.Windows.Forms.Label lbRemoteMainLoaderVersion;
        private System.Windows.Forms.Label lbRemoteHardwareVersionValue;
        private System.Windows.Forms.Label lbSystemRemoteFWVersionValue;
        private System.Windows.Forms.Label lbRemoteHardwareVersion;
        private System.Windows.Forms.Label lbSystemRemoteFWVersion;
        private System.Windows.Forms.Label lbRemoteBLEStackVersionValue;
        private System.Windows.Forms.Label lbRemoteBLEStackVersion;
    }
}
