namespace KinosGUI.Firmware_Update.Firmware_Update_User_Controls
{
    partial class ComparisonWindow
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComparisonWindow));
            this.gbPackage = new System.Windows.Forms.GroupBox();
            this.lblPackageName = new System.Windows.Forms.Label();
            this.lbBaseFWVersion = new System.Windows.Forms.Label();
            this.lbBaseFWVersionValue = new System.Windows.Forms.Label();
            this.pbBaseFW = new System.Windows.Forms.PictureBox();
            this.lbBaseRAMLoader = new System.Windows.Forms.Label();
            this.lbBaseRAMLoaderValue = new System.Windows.Forms.Label();
            this.pbBaseRAM = new System.Windows.Forms.PictureBox();
            this.lbRemoteFWVersion = new System.Windows.Forms.Label();
            this.lbRemoteFWVersionValue = new System.Windows.Forms.Label();
            this.pbRemoteFW = new System.Windows.Forms.PictureBox();
            this.lbRemoteRAMLoader = new System.Windows.Forms.Label();
            this.lbRemoteRAMLoaderValue = new System.Windows.Forms.Label();
            this.pbRemoteRAM = new System.Windows.Forms.PictureBox();
            this.getSystemIDBase1 = new KinosGUI.Firmware_Update.Firmware_Update_User_Controls.GetSystemID_Base();
            this.getSystemIDBase2 = new KinosGUI.Firmware_Update.Firmware_Update_User_Controls.GetSystemID_Base();
            this.getSystemIDRemote = new KinosGUI.Firmware_Update.Firmware_Update_User_Controls.GetSystemID_Remote();
            this.lbMessage = new System.Windows.Forms.Label();
            this.lblProgress = new System.Windows.Forms.Label();
            this.progressBarSystemInfo = new System.Windows.Forms.ProgressBar();
            this.lbUpdateInterrupted = new System.Windows.Forms.Label();
            this.lbReason = new System.Windows.Forms.Label();
            this.lblReadMe = new System.Windows.Forms.Label();
            this.linklblReadMe = new System.Windows.Forms.LinkLabel();
            this.gbPackage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbBaseFW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBaseRAM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRemoteFW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRemoteRAM)).BeginInit();
            this.SuspendLayout();
            // 
            // gbPackage
            // 
            this.gbPackage.Controls.Add(this.lblPackageName);
            this.gbPackage.Controls.Add(this.lbBaseFWVersion);
            this.gbPackage.Controls.Add(this.lbBaseFWVersionValue);
            this.gbPackage.Controls.Add(this.pbBaseFW);
            this.gbPackage.Controls.Add(this.lbBaseRAMLoader);
            this.gbPackage.Controls.Add(this.lbBaseRAMLoaderValue);
            this.gbPackage.Controls.Add(this.pbBaseRAM);
            this.gbPackage.Controls.Add(this.lbRemoteFWVersion);
            this.gbPackage.Controls.Add(this.lbRemoteFWVersionValue);
            this.gbPackage.Controls.Add(this.pbRemoteFW);
            this.gbPackage.Controls.Add(this.lbRemoteRAMLoader);
            this.gbPackage.Controls.Add(this.lbRemoteRAMLoaderValue);
            this.gbPackage.Controls.Add(this.pbRemoteRAM);
            resources.ApplyResources(this.gbPackage, "gbPackage");
            this.gbPackage.Name = "gbPackage";
            this.gbPackage.TabStop = false;
            // 
            // lblPackageName
            // 
            this.lblPackageName.AutoEllipsis = true;
            resources.ApplyResources(this.lblPackageName, "lblPackageName");
            this.lblPackageName.Name = "lblPackageName";
            // 
            // lbBaseFWVersion
            // 
            resources.ApplyResources(this.lbBaseFWVersion, "lbBaseFWVersion");
            this.lbBaseFWVersion.Name = "lbBaseFWVersion";
            // 
            // lbBaseFWVersionValue
            // 
            resources.ApplyResources(this.lbBaseFWVersionValue, "lbBaseFWVersionValue");
            this.lbBaseFWVersionValue.Name = "lbBaseFWVersionValue";
            // 
            // pbBaseFW
            // 
            resources.ApplyResources(this.pbBaseFW, "pbBaseFW");
            this.pbBaseFW.Name = "pbBaseFW";
            this.pbBaseFW.TabStop = false;
            // 
            // lbBaseRAMLoader
            // 
            resources.ApplyResources(this.lbBaseRAMLoader, "lbBaseRAMLoader");
            this.lbBaseRAMLoader.Name = "lbBaseRAMLoader";
            // 
            // lbBaseRAMLoaderValue
            // 
            resources.ApplyResources(this.lbBaseRAMLoaderValue, "lbBaseRAMLoaderValue");
            this.lbBaseRAMLoaderValue.Name = "lbBaseRAMLoaderValue";
            // 
            // pbBaseRAM
            // 
            resources.ApplyResources(this.pbBaseRAM, "pbBaseRAM");
            this.pbBaseRAM.Name = "pbBaseRAM";
            this.pbBaseRAM.TabStop = false;
            // 
            // lbRemoteFWVersion
            // 
            resources.ApplyResources(this.lbRemoteFWVersion, "lbRemoteFWVersion");
            this.lbRemoteFWVersion.Name = "lbRemoteFWVersion";
            // 
            // lbRemoteFWVersionValue
            // 
            resources.ApplyResources(this.lbRemoteFWVersionValue, "lbRemoteFWVersionValue");
            this.lbRemoteFWVersionValue.Name = "lbRemoteFWVersionValue";
            // 
            // pbRemoteFW
            // 
            resources.ApplyResources(this.pbRemoteFW, "pbRemoteFW");
            this.pbRemoteFW.Name = "pbRemoteFW";
            this.pbRemoteFW.TabStop = false;
            // 
            // lbRemoteRAMLoader
            // 
            resources.ApplyResources(this.lbRemoteRAMLoader, "lbRemoteRAMLoader");
            this.lbRemoteRAMLoader.Name = "lbRemoteRAMLoader";
            // 
            // lbRemoteRAMLoaderValue
            // 
            resources.ApplyResources(this.lbRemoteRAMLoaderValue, "lbRemoteRAMLoaderValue");
            this.lbRemoteRAMLoaderValue.Name = "lbRemoteRAMLoaderValue";
            // 
            // pbRemoteRAM
            // 
            resources.ApplyResources(this.pbRemoteRAM, "pbRemoteRAM");
            this.pbRemoteRAM.Name = "pbRemoteRAM";
            this.pbRemoteRAM.TabStop = false;
            // 
            // getSystemIDBase1
            // 
            resources.ApplyResources(this.getSystemIDBase1, "getSystemIDBase1");
            this.getSystemIDBase1.Name = "getSystemIDBase1";
            // 
            // getSystemIDBase2
            // 
            resources.ApplyResources(this.getSystemIDBase2, "getSystemIDBase2");
            this.getSystemIDBase2.Name = "getSystemIDBase2";
            // 
            // getSystemIDRemote
            // 
            resources.ApplyResources(this.getSystemIDRemote, "getSystemIDRemote");
            this.getSystemIDRemote.Name = "getSystemIDRemote";
            // 
            // lbMessage
            // 
            this.lbMessage.AutoEllipsis = true;
            resources.ApplyResources(this.lbMessage, "lbMessage");
            this.lbMessage.Name = "lbMessage";
            // 
            // lblProgress
            // 
            resources.ApplyResources(this.lblProgress, "lblProgress");
            this.lblProgress.Name = "lblProgress";
            // 
            // progressBarSystemInfo
            // 
            resources.ApplyResources(this.progressBarSystemInfo, "progressBarSystemInfo");
            this.progressBarSystemInfo.Maximum = 1000;
            this.progressBarSystemInfo.Name = "progressBarSystemInfo";
            // 
            // lbUpdateInterrupted
            // 
            resources.ApplyResources(this.lbUpdateInterrupted, "lbUpdateInterrupted");
            this.lbUpdateInterrupted.ForeColor = System.Drawing.Color.Red;
            this.lbUpdateInterrupted.Name = "lbUpdateInterrupted";
            // 
            // lbReason
            // 
            resources.ApplyResources(this.lbReason, "lbReason");
            this.lbReason.Name = "lbReason";
            // 
            // lblReadMe
            // 
            resources.ApplyResources(this.lblReadMe, "lblReadMe");
            this.lblReadMe.Name = "lblReadMe";
            // 
            // linklblReadMe
            // 
            this.linklblReadMe.AutoEllipsis = true;
            resources.ApplyResources(this.linklblReadMe, "linklblReadMe");
            this.linklblReadMe.Name = "linklblReadMe";
            this.linklblReadMe.TabStop = true;
            this.linklblReadMe.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklblReadMe_LinkClicked);
            // 
            // ComparisonWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.linklblReadMe);
            this.Controls.Add(this.lblReadMe);
            this.Controls.Add(this.lbReason);
            this.Controls.Add(this.lbUpdateInterrupted);
            this.Controls.Add(this.progressBarSystemInfo);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.lbMessage);
            this.Controls.Add(this.getSystemIDRemote);
            this.Controls.Add(this.getSystemIDBase2);
            this.Controls.Add(this.getSystemIDBase1);
            this.Controls.Add(this.gbPackage);
            this.Name = "ComparisonWindow";
            this.gbPackage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbBaseFW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBaseRAM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRemoteFW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRemoteRAM)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbPackage;
        private System.Windows.Forms.Label lblPackageName;
        private System.Windows.Forms.Label lbBaseFWVersion;
        private System.Windows.Forms.Label lbBaseFWVersionValue;
        private System.Windows.Forms.PictureBox pbBaseFW;
        private System.Windows.Forms.Label lbBaseRAMLoader;
        private System.Windows.Forms.Label lbBaseRAMLoaderValue;
        private System.Windows.Forms.PictureBox pbBaseRAM;
        private System.Windows.Forms.Label lbRemoteFWVersion;
        private System.Windows.Forms.Label lbRemoteFWVersionValue;
        private System.Windows.Forms.PictureBox pbRemoteFW;
        private System.Windows.Forms.Label lbRemoteRAMLoader;
        private System.Windows.Forms.Label lbRemoteRAMLoaderValue;
        private System.Windows.Forms.PictureBox pbRemoteRAM;
        private GetSystemID_Base getSystemIDBase1;
        private GetSystemID_Base getSystemIDBase2;
        private GetSystemID_Remote getSystemIDRemote;
        private System.Windows.Forms.Label lbMessage;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.ProgressBar progressBarSystemInfo;
        private System.Windows.Forms.Label lbUpdateInterrupted;
        private System.Windows.Forms.Label lbReason;
        private System.Windows.Forms.Label lblReadMe;
        private System.Windows.Forms.LinkLabel linklblReadMe;
    }
}
