namespace KinosGUI
{
    partial class Identification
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Identification));
            this.grpDeviceIdentity = new System.Windows.Forms.GroupBox();
            this.lblCreationPcV = new System.Windows.Forms.Label();
            this.txtCreationSoftPCVersion = new System.Windows.Forms.TextBox();
            this.lblLastPCV = new System.Windows.Forms.Label();
            this.txtLastGenSoftPCVersion = new System.Windows.Forms.TextBox();
            this.txtAppName = new System.Windows.Forms.TextBox();
            this.txtLastGenDate = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFWVersion = new System.Windows.Forms.TextBox();
            this.txtRemoteReference = new System.Windows.Forms.TextBox();
            this.lblRemoteFWV = new System.Windows.Forms.Label();
            this.lblRemoteReff = new System.Windows.Forms.Label();
            this.lblBLEID = new System.Windows.Forms.Label();
            this.txtBLEID = new System.Windows.Forms.TextBox();
            this.txtFamily = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblLinkManufacturer = new System.Windows.Forms.LinkLabel();
            this.txtDTMVersion = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblKCFVersion = new System.Windows.Forms.Label();
            this.txtKCFVersion = new System.Windows.Forms.TextBox();
            this.btnModify = new System.Windows.Forms.Button();
            this.grpRemoteReserved = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtRemoteHeaderSignature = new System.Windows.Forms.TextBox();
            this.txtRemoteBrandLabel = new System.Windows.Forms.TextBox();
            this.txtRemoteMainLoaderCRC = new System.Windows.Forms.TextBox();
            this.txtRemoteFWCRC = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtRemoteProjectSignature = new System.Windows.Forms.TextBox();
            this.txtRemoteDataSignature = new System.Windows.Forms.TextBox();
            this.txtRemoteRadioStackVersion = new System.Windows.Forms.TextBox();
            this.txtRemoteMainLoaderVersion = new System.Windows.Forms.TextBox();
            this.pbBase1 = new System.Windows.Forms.PictureBox();
            this.pbBase2 = new System.Windows.Forms.PictureBox();
            this.baseIdentity2 = new KinosGUI.View.BaseIdentity();
            this.baseIdentity1 = new KinosGUI.View.BaseIdentity();
            this.grpDeviceIdentity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.grpRemoteReserved.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbBase1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBase2)).BeginInit();
            this.SuspendLayout();
            // 
            // grpDeviceIdentity
            // 
            this.grpDeviceIdentity.BackColor = System.Drawing.Color.White;
            this.grpDeviceIdentity.Controls.Add(this.lblCreationPcV);
            this.grpDeviceIdentity.Controls.Add(this.txtCreationSoftPCVersion);
            this.grpDeviceIdentity.Controls.Add(this.lblLastPCV);
            this.grpDeviceIdentity.Controls.Add(this.txtLastGenSoftPCVersion);
            resources.ApplyResources(this.grpDeviceIdentity, "grpDeviceIdentity");
            this.grpDeviceIdentity.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.grpDeviceIdentity.Name = "grpDeviceIdentity";
            this.grpDeviceIdentity.TabStop = false;
            // 
            // lblCreationPcV
            // 
            resources.ApplyResources(this.lblCreationPcV, "lblCreationPcV");
            this.lblCreationPcV.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCreationPcV.Name = "lblCreationPcV";
            // 
            // txtCreationSoftPCVersion
            // 
            this.txtCreationSoftPCVersion.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtCreationSoftPCVersion, "txtCreationSoftPCVersion");
            this.txtCreationSoftPCVersion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCreationSoftPCVersion.Name = "txtCreationSoftPCVersion";
            this.txtCreationSoftPCVersion.ReadOnly = true;
            this.txtCreationSoftPCVersion.TabStop = false;
            // 
            // lblLastPCV
            // 
            resources.ApplyResources(this.lblLastPCV, "lblLastPCV");
            this.lblLastPCV.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblLastPCV.Name = "lblLastPCV";
            // 
            // txtLastGenSoftPCVersion
            // 
            this.txtLastGenSoftPCVersion.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtLastGenSoftPCVersion, "txtLastGenSoftPCVersion");
            this.txtLastGenSoftPCVersion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtLastGenSoftPCVersion.Name = "txtLastGenSoftPCVersion";
            this.txtLastGenSoftPCVersion.ReadOnly = true;
            this.txtLastGenSoftPCVersion.TabStop = false;
            // 
            // txtAppName
            // 
            this.txtAppName.BackColor = System.Drawing.SystemColors.Window;
            this.txtAppName.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.txtAppName, "txtAppName");
            this.txtAppName.Name = "txtAppName";
            this.txtAppName.ReadOnly = true;
            this.txtAppName.TabStop = false;
            // 
            // txtLastGenDate
            // 
            this.txtLastGenDate.BackColor = System.Drawing.SystemColors.Window;
            this.txtLastGenDate.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.txtLastGenDate, "txtLastGenDate");
            this.txtLastGenDate.Name = "txtLastGenDate";
            this.txtLastGenDate.ReadOnly = true;
            this.txtLastGenDate.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Name = "label1";
            // 
            // txtFWVersion
            // 
            this.txtFWVersion.BackColor = System.Drawing.SystemColors.Window;
            this.txtFWVersion.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.txtFWVersion, "txtFWVersion");
            this.txtFWVersion.Name = "txtFWVersion";
            this.txtFWVersion.ReadOnly = true;
            this.txtFWVersion.TabStop = false;
            // 
            // txtRemoteReference
            // 
            this.txtRemoteReference.BackColor = System.Drawing.SystemColors.Window;
            this.txtRemoteReference.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.txtRemoteReference, "txtRemoteReference");
            this.txtRemoteReference.Name = "txtRemoteReference";
            this.txtRemoteReference.ReadOnly = true;
            this.txtRemoteReference.TabStop = false;
            // 
            // lblRemoteFWV
            // 
            resources.ApplyResources(this.lblRemoteFWV, "lblRemoteFWV");
            this.lblRemoteFWV.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblRemoteFWV.Name = "lblRemoteFWV";
            // 
            // lblRemoteReff
            // 
            resources.ApplyResources(this.lblRemoteReff, "lblRemoteReff");
            this.lblRemoteReff.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblRemoteReff.Name = "lblRemoteReff";
            // 
            // lblBLEID
            // 
            resources.ApplyResources(this.lblBLEID, "lblBLEID");
            this.lblBLEID.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblBLEID.Name = "lblBLEID";
            // 
            // txtBLEID
            // 
            this.txtBLEID.BackColor = System.Drawing.SystemColors.Window;
            this.txtBLEID.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.txtBLEID, "txtBLEID");
            this.txtBLEID.Name = "txtBLEID";
            this.txtBLEID.ReadOnly = true;
            this.txtBLEID.TabStop = false;
            // 
            // txtFamily
            // 
            this.txtFamily.BackColor = System.Drawing.SystemColors.Window;
            this.txtFamily.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.txtFamily, "txtFamily");
            this.txtFamily.Name = "txtFamily";
            this.txtFamily.ReadOnly = true;
            this.txtFamily.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Name = "label2";
            // 
            // txtCode
            // 
            this.txtCode.BackColor = System.Drawing.SystemColors.Window;
            this.txtCode.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.txtCode, "txtCode");
            this.txtCode.Name = "txtCode";
            this.txtCode.ReadOnly = true;
            this.txtCode.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Name = "label5";
            // 
            // lblLinkManufacturer
            // 
            resources.ApplyResources(this.lblLinkManufacturer, "lblLinkManufacturer");
            this.lblLinkManufacturer.Name = "lblLinkManufacturer";
            this.lblLinkManufacturer.TabStop = true;
            this.lblLinkManufacturer.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblLinkManufacturer_LinkClicked);
            // 
            // txtDTMVersion
            // 
            this.txtDTMVersion.BackColor = System.Drawing.SystemColors.Window;
            this.txtDTMVersion.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.txtDTMVersion, "txtDTMVersion");
            this.txtDTMVersion.Name = "txtDTMVersion";
            this.txtDTMVersion.ReadOnly = true;
            this.txtDTMVersion.TabStop = false;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Name = "label6";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // lblKCFVersion
            // 
            resources.ApplyResources(this.lblKCFVersion, "lblKCFVersion");
            this.lblKCFVersion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblKCFVersion.Name = "lblKCFVersion";
            // 
            // txtKCFVersion
            // 
            this.txtKCFVersion.BackColor = System.Drawing.SystemColors.Window;
            this.txtKCFVersion.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.txtKCFVersion, "txtKCFVersion");
            this.txtKCFVersion.Name = "txtKCFVersion";
            this.txtKCFVersion.ReadOnly = true;
            this.txtKCFVersion.TabStop = false;
            // 
            // btnModify
            // 
            resources.ApplyResources(this.btnModify, "btnModify");
            this.btnModify.Name = "btnModify";
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // grpRemoteReserved
            // 
            this.grpRemoteReserved.BackColor = System.Drawing.Color.White;
            this.grpRemoteReserved.Controls.Add(this.label14);
            this.grpRemoteReserved.Controls.Add(this.label12);
            this.grpRemoteReserved.Controls.Add(this.label10);
            this.grpRemoteReserved.Controls.Add(this.label7);
            this.grpRemoteReserved.Controls.Add(this.txtRemoteHeaderSignature);
            this.grpRemoteReserved.Controls.Add(this.txtRemoteBrandLabel);
            this.grpRemoteReserved.Controls.Add(this.txtRemoteMainLoaderCRC);
            this.grpRemoteReserved.Controls.Add(this.txtRemoteFWCRC);
            this.grpRemoteReserved.Controls.Add(this.label13);
            this.grpRemoteReserved.Controls.Add(this.label11);
            this.grpRemoteReserved.Controls.Add(this.label9);
            this.grpRemoteReserved.Controls.Add(this.label8);
            this.grpRemoteReserved.Controls.Add(this.txtRemoteProjectSignature);
            this.grpRemoteReserved.Controls.Add(this.txtRemoteDataSignature);
            this.grpRemoteReserved.Controls.Add(this.txtRemoteRadioStackVersion);
            this.grpRemoteReserved.Controls.Add(this.txtRemoteMainLoaderVersion);
            resources.ApplyResources(this.grpRemoteReserved, "grpRemoteReserved");
            this.grpRemoteReserved.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.grpRemoteReserved.Name = "grpRemoteReserved";
            this.grpRemoteReserved.TabStop = false;
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label14.Name = "label14";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label12.Name = "label12";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label10.Name = "label10";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Name = "label7";
            // 
            // txtRemoteHeaderSignature
            // 
            this.txtRemoteHeaderSignature.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtRemoteHeaderSignature, "txtRemoteHeaderSignature");
            this.txtRemoteHeaderSignature.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtRemoteHeaderSignature.Name = "txtRemoteHeaderSignature";
            this.txtRemoteHeaderSignature.ReadOnly = true;
            this.txtRemoteHeaderSignature.TabStop = false;
            // 
            // txtRemoteBrandLabel
            // 
            this.txtRemoteBrandLabel.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtRemoteBrandLabel, "txtRemoteBrandLabel");
            this.txtRemoteBrandLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtRemoteBrandLabel.Name = "txtRemoteBrandLabel";
            this.txtRemoteBrandLabel.ReadOnly = true;
            this.txtRemoteBrandLabel.TabStop = false;
            // 
            // txtRemoteMainLoaderCRC
            // 
            this.txtRemoteMainLoaderCRC.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtRemoteMainLoaderCRC, "txtRemoteMainLoaderCRC");
            this.txtRemoteMainLoaderCRC.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtRemoteMainLoaderCRC.Name = "txtRemoteMainLoaderCRC";
            this.txtRemoteMainLoaderCRC.ReadOnly = true;
            this.txtRemoteMainLoaderCRC.TabStop = false;
            // 
            // txtRemoteFWCRC
            // 
            this.txtRemoteFWCRC.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtRemoteFWCRC, "txtRemoteFWCRC");
            this.txtRemoteFWCRC.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtRemoteFWCRC.Name = "txtRemoteFWCRC";
            this.txtRemoteFWCRC.ReadOnly = true;
            this.txtRemoteFWCRC.TabStop = false;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label13.Name = "label13";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label11.Name = "label11";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label8.Name = "label8";
            // 
            // txtRemoteProjectSignature
            // 
            this.txtRemoteProjectSignature.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtRemoteProjectSignature, "txtRemoteProjectSignature");
            this.txtRemoteProjectSignature.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtRemoteProjectSignature.Name = "txtRemoteProjectSignature";
            this.txtRemoteProjectSignature.ReadOnly = true;
            this.txtRemoteProjectSignature.TabStop = false;
            // 
            // txtRemoteDataSignature
            // 
            this.txtRemoteDataSignature.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtRemoteDataSignature, "txtRemoteDataSignature");
            this.txtRemoteDataSignature.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtRemoteDataSignature.Name = "txtRemoteDataSignature";
            this.txtRemoteDataSignature.ReadOnly = true;
            this.txtRemoteDataSignature.TabStop = false;
            // 
            // txtRemoteRadioStackVersion
            // 
            this.txtRemoteRadioStackVersion.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtRemoteRadioStackVersion, "txtRemoteRadioStackVersion");
            this.txtRemoteRadioStackVersion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtRemoteRadioStackVersion.Name = "txtRemoteRadioStackVersion";
            this.txtRemoteRadioStackVersion.ReadOnly = true;
            this.txtRemoteRadioStackVersion.TabStop = false;
            // 
            // txtRemoteMainLoaderVersion
            // 
            this.txtRemoteMainLoaderVersion.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtRemoteMainLoaderVersion, "txtRemoteMainLoaderVersion");
            this.txtRemoteMainLoaderVersion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtRemoteMainLoaderVersion.Name = "txtRemoteMainLoaderVersion";
            this.txtRemoteMainLoaderVersion.ReadOnly = true;
            this.txtRemoteMainLoaderVersion.TabStop = false;
            // 
            // pbBase1
            // 
            this.pbBase1.Image = global::KinosGUI.Properties.Resources.boite1;
            resources.ApplyResources(this.pbBase1, "pbBase1");
            this.pbBase1.Name = "pbBase1";
            this.pbBase1.TabStop = false;
            // 
            // pbBase2
            // 
            this.pbBase2.Image = global::KinosGUI.Properties.Resources.boite1;
            resources.ApplyResources(this.pbBase2, "pbBase2");
            this.pbBase2.Name = "pbBase2";
            this.pbBase2.TabStop = false;
            // 
            // baseIdentity2
            // 
            resources.ApplyResources(this.baseIdentity2, "baseIdentity2");
            this.baseIdentity2.BackColor = System.Drawing.Color.White;
            this.baseIdentity2.BaseType = KinosGUI.View.BaseId.Base2;
            this.baseIdentity2.MonitoringRefreshTime = System.TimeSpan.Parse("00:00:00");
            this.baseIdentity2.Name = "baseIdentity2";
            this.baseIdentity2.ParameterId = null;
            // 
            // baseIdentity1
            // 
            resources.ApplyResources(this.baseIdentity1, "baseIdentity1");
            this.baseIdentity1.BackColor = System.Drawing.Color.White;
            this.baseIdentity1.BaseType = KinosGUI.View.BaseId.Base1;
            this.baseIdentity1.MonitoringRefreshTime = System.TimeSpan.Parse("00:00:00");
            this.baseIdentity1.Name = "baseIdentity1";
            this.baseIdentity1.ParameterId = null;
            // 
            // Identification
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.baseIdentity2);
            this.Controls.Add(this.baseIdentity1);
            this.Controls.Add(this.grpRemoteReserved);
            this.Controls.Add(this.btnModify);
            this.Controls.Add(this.lblKCFVersion);
            this.Controls.Add(this.txtKCFVersion);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pbBase2);
            this.Controls.Add(this.pbBase1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.grpDeviceIdentity);
            this.Controls.Add(this.txtDTMVersion);
            this.Controls.Add(this.lblRemoteReff);
            this.Controls.Add(this.txtAppName);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblRemoteFWV);
            this.Controls.Add(this.lblLinkManufacturer);
            this.Controls.Add(this.txtRemoteReference);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtFWVersion);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtLastGenDate);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.lblBLEID);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtBLEID);
            this.Controls.Add(this.txtFamily);
            this.Controls.Add(this.label2);
            this.Name = "Identification";
            this.Tag = "Identification";
            this.grpDeviceIdentity.ResumeLayout(false);
            this.grpDeviceIdentity.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.grpRemoteReserved.ResumeLayout(false);
            this.grpRemoteReserved.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbBase1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBase2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpDeviceIdentity;
        private System.Windows.Forms.TextBox txtFWVersion;
        private System.Windows.Forms.TextBox txtRemoteReference;
        private System.Windows.Forms.Label lblRemoteFWV;
        private System.Windows.Forms.Label lblRemoteReff;
        private System.Windows.Forms.TextBox txtLastGenDate;
        private System.Windows.Forms.TextBox txtLastGenSoftPCVersion;
        private System.Windows.Forms.Label lblLastPCV;
        private System.Windows.Forms.TextBox txtCreationSoftPCVersion;
        private System.Windows.Forms.Label lblCreationPcV;
        private System.Windows.Forms.TextBox txtAppName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtFamily;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtBLEID;
        private System.Windows.Forms.Label lblBLEID;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtDTMVersion;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.LinkLabel lblLinkManufacturer;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblKCFVersion;
        private System.Windows.Forms.TextBox txtKCFVersion;
        private System.Windows.Forms.Button btnModify;
        private System.Windows.Forms.GroupBox grpRemoteReserved;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtRemoteFWCRC;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtRemoteMainLoaderVersion;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtRemoteBrandLabel;
        private System.Windows.Forms.TextBox txtRemoteMainLoaderCRC;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtRemoteDataSignature;
        private System.Windows.Forms.TextBox txtRemoteRadioStackVersion;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtRemoteHeaderSignature;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtRemoteProjectSignature;
        private KinosGUI.View.BaseIdentity baseIdentity1;
        private KinosGUI.View.BaseIdentity baseIdentity2;
        private System.Windows.Forms.PictureBox pbBase1;
        private System.Windows.Forms.PictureBox pbBase2;
    }
}
