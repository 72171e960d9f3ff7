namespace KinosGUI.View
{
    partial class BaseIdentity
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseIdentity));
            this.grpBase = new System.Windows.Forms.GroupBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.txtBaseRadioId = new System.Windows.Forms.TextBox();
            this.txtBaseStationType = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtBaseFirmwareVersion = new System.Windows.Forms.TextBox();
            this.grpReserved = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.txtHeaderSignature = new System.Windows.Forms.TextBox();
            this.txtBaseBrandLabel = new System.Windows.Forms.TextBox();
            this.txtBaseMainLoaderCRC = new System.Windows.Forms.TextBox();
            this.txtBaseFWCRC = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.txtProjectSignature = new System.Windows.Forms.TextBox();
            this.txtBaseDataSignature = new System.Windows.Forms.TextBox();
            this.txtBaseRadioStackVersion = new System.Windows.Forms.TextBox();
            this.txtBaseLoaderVersion = new System.Windows.Forms.TextBox();
            this.grpBase.SuspendLayout();
            this.grpReserved.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBase
            // 
            resources.ApplyResources(this.grpBase, "grpBase");
            this.grpBase.BackColor = System.Drawing.Color.White;
            this.grpBase.Controls.Add(this.label25);
            this.grpBase.Controls.Add(this.label26);
            this.grpBase.Controls.Add(this.txtBaseRadioId);
            this.grpBase.Controls.Add(this.txtBaseStationType);
            this.grpBase.Controls.Add(this.label30);
            this.grpBase.Controls.Add(this.txtBaseFirmwareVersion);
            this.grpBase.Controls.Add(this.grpReserved);
            this.grpBase.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.grpBase.Name = "grpBase";
            this.grpBase.TabStop = false;
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label25.Name = "label25";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label26.Name = "label26";
            // 
            // txtBaseRadioId
            // 
            this.txtBaseRadioId.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtBaseRadioId, "txtBaseRadioId");
            this.txtBaseRadioId.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBaseRadioId.Name = "txtBaseRadioId";
            this.txtBaseRadioId.ReadOnly = true;
            this.txtBaseRadioId.TabStop = false;
            // 
            // txtBaseStationType
            // 
            this.txtBaseStationType.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtBaseStationType, "txtBaseStationType");
            this.txtBaseStationType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBaseStationType.Name = "txtBaseStationType";
            this.txtBaseStationType.ReadOnly = true;
            this.txtBaseStationType.TabStop = false;
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label30.Name = "label30";
            // 
            // txtBaseFirmwareVersion
            // 
            this.txtBaseFirmwareVersion.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtBaseFirmwareVersion, "txtBaseFirmwareVersion");
            this.txtBaseFirmwareVersion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBaseFirmwareVersion.Name = "txtBaseFirmwareVersion";
            this.txtBaseFirmwareVersion.ReadOnly = true;
            this.txtBaseFirmwareVersion.TabStop = false;
            // 
            // grpReserved
            // 
            this.grpReserved.BackColor = System.Drawing.Color.White;
            this.grpReserved.Controls.Add(this.label15);
            this.grpReserved.Controls.Add(this.label16);
            this.grpReserved.Controls.Add(this.label17);
            this.grpReserved.Controls.Add(this.label18);
            this.grpReserved.Controls.Add(this.txtHeaderSignature);
            this.grpReserved.Controls.Add(this.txtBaseBrandLabel);
            this.grpReserved.Controls.Add(this.txtBaseMainLoaderCRC);
            this.grpReserved.Controls.Add(this.txtBaseFWCRC);
            this.grpReserved.Controls.Add(this.label19);
            this.grpReserved.Controls.Add(this.label20);
            this.grpReserved.Controls.Add(this.label21);
            this.grpReserved.Controls.Add(this.label22);
            this.grpReserved.Controls.Add(this.txtProjectSignature);
            this.grpReserved.Controls.Add(this.txtBaseDataSignature);
            this.grpReserved.Controls.Add(this.txtBaseRadioStackVersion);
            this.grpReserved.Controls.Add(this.txtBaseLoaderVersion);
            resources.ApplyResources(this.grpReserved, "grpReserved");
            this.grpReserved.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.grpReserved.Name = "grpReserved";
            this.grpReserved.TabStop = false;
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label15.Name = "label15";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label16.Name = "label16";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label17.Name = "label17";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label18.Name = "label18";
            // 
            // txtHeaderSignature
            // 
            this.txtHeaderSignature.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtHeaderSignature, "txtHeaderSignature");
            this.txtHeaderSignature.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtHeaderSignature.Name = "txtHeaderSignature";
            this.txtHeaderSignature.ReadOnly = true;
            this.txtHeaderSignature.TabStop = false;
            // 
            // txtBaseBrandLabel
            // 
            this.txtBaseBrandLabel.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtBaseBrandLabel, "txtBaseBrandLabel");
            this.txtBaseBrandLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBaseBrandLabel.Name = "txtBaseBrandLabel";
            this.txtBaseBrandLabel.ReadOnly = true;
            this.txtBaseBrandLabel.TabStop = false;
            // 
            // txtBaseMainLoaderCRC
            // 
            this.txtBaseMainLoaderCRC.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtBaseMainLoaderCRC, "txtBaseMainLoaderCRC");
            this.txtBaseMainLoaderCRC.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBaseMainLoaderCRC.Name = "txtBaseMainLoaderCRC";
            this.txtBaseMainLoaderCRC.ReadOnly = true;
            this.txtBaseMainLoaderCRC.TabStop = false;
            // 
            // txtBaseFWCRC
            // 
            this.txtBaseFWCRC.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtBaseFWCRC, "txtBaseFWCRC");
            this.txtBaseFWCRC.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBaseFWCRC.Name = "txtBaseFWCRC";
            this.txtBaseFWCRC.ReadOnly = true;
            this.txtBaseFWCRC.TabStop = false;
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label19.Name = "label19";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label20.Name = "label20";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label21.Name = "label21";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label22.Name = "label22";
            // 
            // txtProjectSignature
            // 
            this.txtProjectSignature.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtProjectSignature, "txtProjectSignature");
            this.txtProjectSignature.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtProjectSignature.Name = "txtProjectSignature";
            this.txtProjectSignature.ReadOnly = true;
            this.txtProjectSignature.TabStop = false;
            // 
            // txtBaseDataSignature
            // 
            this.txtBaseDataSignature.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtBaseDataSignature, "txtBaseDataSignature");
            this.txtBaseDataSignature.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBaseDataSignature.Name = "txtBaseDataSignature";
            this.txtBaseDataSignature.ReadOnly = true;
            this.txtBaseDataSignature.TabStop = false;
            // 
            // txtBaseRadioStackVersion
            // 
            this.txtBaseRadioStackVersion.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtBaseRadioStackVersion, "txtBaseRadioStackVersion");
            this.txtBaseRadioStackVersion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBaseRadioStackVersion.Name = "txtBaseRadioStackVersion";
            this.txtBaseRadioStackVersion.ReadOnly = true;
            this.txtBaseRadioStackVersion.TabStop = false;
            // 
            // txtBaseLoaderVersion
            // 
            this.txtBaseLoaderVersion.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtBaseLoaderVersion, "txtBaseLoaderVersion");
            this.txtBaseLoaderVersion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBaseLoaderVersion.Name = "txtBaseLoaderVersion";
            this.txtBaseLoaderVersion.ReadOnly = true;
            this.txtBaseLoaderVersion.TabStop = false;
            // 
            // BaseIdentity
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.grpBase);
            this.Name = "BaseIdentity";
            this.grpBase.ResumeLayout(false);
            this.grpBase.PerformLayout();
            this.grpReserved.ResumeLayout(false);
            this.grpReserved.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpBase;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtBaseRadioId;
        private System.Windows.Forms.TextBox txtBaseStationType;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtBaseFirmwareVersion;
        private System.Windows.Forms.GroupBox grpReserved;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtHeaderSignature;
        private System.Windows.Forms.TextBox txtBaseBrandLabel;
        private System.Windows.Forms.TextBox txtBaseMainLoaderCRC;
        private System.Windows.Forms.TextBox txtBaseFWCRC;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtProjectSignature;
        private System.Windows.Forms.TextBox txtBaseDataSignature;
        private System.Windows.Forms.TextBox txtBaseRadioStackVersion;
        private System.Windows.Forms.TextBox txtBaseLoaderVersion;
    }
}
