namespace KinosGUI.Firmware_Update.Firmware_Update_User_Controls
{
    partial class UpdateProgress
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"> true if managed resources should be disposed </param>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateProgress));
            this.gbChooseWhatToUpdate = new System.Windows.Forms.GroupBox();
            this.lblSystemUpdate = new System.Windows.Forms.Label();
            this.lblRemoteUpdate = new System.Windows.Forms.Label();
            this.lblBase2Update = new System.Windows.Forms.Label();
            this.lblBase1Update = new System.Windows.Forms.Label();
            this.pBoxSystemUpdate = new System.Windows.Forms.PictureBox();
            this.lbReason = new System.Windows.Forms.Label();
            this.lbUpdateInterrupted = new System.Windows.Forms.Label();
            this.pBoxBase2Update = new System.Windows.Forms.PictureBox();
            this.pBoxBase1Update = new System.Windows.Forms.PictureBox();
            this.pboxRemoteUpdate = new System.Windows.Forms.PictureBox();
            this.progBarBase2Update = new System.Windows.Forms.ProgressBar();
            this.progBarBase1Update = new System.Windows.Forms.ProgressBar();
            this.progBarRemoteUpdate = new System.Windows.Forms.ProgressBar();
            this.cbSystemUpdate = new System.Windows.Forms.CheckBox();
            this.cbBase2Update = new System.Windows.Forms.CheckBox();
            this.cbBase1Update = new System.Windows.Forms.CheckBox();
            this.cbRemoteUpdate = new System.Windows.Forms.CheckBox();
            this.progBarSystem = new System.Windows.Forms.ProgressBar();
            this.lblDownloadUpdate = new System.Windows.Forms.Label();
            this.errorToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lblProgress = new System.Windows.Forms.Label();
            this.gbChooseWhatToUpdate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pBoxSystemUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBoxBase2Update)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBoxBase1Update)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboxRemoteUpdate)).BeginInit();
            this.SuspendLayout();
            // 
            // gbChooseWhatToUpdate
            // 
            this.gbChooseWhatToUpdate.Controls.Add(this.lblSystemUpdate);
            this.gbChooseWhatToUpdate.Controls.Add(this.lblRemoteUpdate);
            this.gbChooseWhatToUpdate.Controls.Add(this.lblBase2Update);
            this.gbChooseWhatToUpdate.Controls.Add(this.lblBase1Update);
            this.gbChooseWhatToUpdate.Controls.Add(this.pBoxSystemUpdate);
            this.gbChooseWhatToUpdate.Controls.Add(this.lbReason);
            this.gbChooseWhatToUpdate.Controls.Add(this.lbUpdateInterrupted);
            this.gbChooseWhatToUpdate.Controls.Add(this.pBoxBase2Update);
            this.gbChooseWhatToUpdate.Controls.Add(this.pBoxBase1Update);
            this.gbChooseWhatToUpdate.Controls.Add(this.pboxRemoteUpdate);
            this.gbChooseWhatToUpdate.Controls.Add(this.progBarBase2Update);
            this.gbChooseWhatToUpdate.Controls.Add(this.progBarBase1Update);
            this.gbChooseWhatToUpdate.Controls.Add(this.progBarRemoteUpdate);
            this.gbChooseWhatToUpdate.Controls.Add(this.cbSystemUpdate);
            this.gbChooseWhatToUpdate.Controls.Add(this.cbBase2Update);
            this.gbChooseWhatToUpdate.Controls.Add(this.cbBase1Update);
            this.gbChooseWhatToUpdate.Controls.Add(this.cbRemoteUpdate);
            resources.ApplyResources(this.gbChooseWhatToUpdate, "gbChooseWhatToUpdate");
            this.gbChooseWhatToUpdate.Name = "gbChooseWhatToUpdate";
            this.gbChooseWhatToUpdate.TabStop = false;
            // 
            // lblSystemUpdate
            // 
            resources.ApplyResources(this.lblSystemUpdate, "lblSystemUpdate");
            this.lblSystemUpdate.Name = "lblSystemUpdate";
            // 
            // lblRemoteUpdate
            // 
            this.lblRemoteUpdate.AutoEllipsis = true;
            resources.ApplyResources(this.lblRemoteUpdate, "lblRemoteUpdate");
            this.lblRemoteUpdate.Name = "lblRemoteUpdate";
            // 
            // lblBase2Update
            // 
            this.lblBase2Update.AutoEllipsis = true;
            resources.ApplyResources(this.lblBase2Update, "lblBase2Update");
            this.lblBase2Update.Name = "lblBase2Update";
            // 
            // lblBase1Update
            // 
            this.lblBase1Update.AutoEllipsis = true;
            resources.ApplyResources(this.lblBase1Update, "lblBase1Update");
            this.lblBase1Update.Name = "lblBase1Update";
            // 
            // pBoxSystemUpdate
            // 
            resources.ApplyResources(this.pBoxSystemUpdate, "pBoxSystemUpdate");
            this.pBoxSystemUpdate.Name = "pBoxSystemUpdate";
            this.pBoxSystemUpdate.TabStop = false;
            // 
            // lbReason
            // 
            this.lbReason.AutoEllipsis = true;
            resources.ApplyResources(this.lbReason, "lbReason");
            this.lbReason.Name = "lbReason";
            // 
            // lbUpdateInterrupted
            // 
            resources.ApplyResources(this.lbUpdateInterrupted, "lbUpdateInterrupted");
            this.lbUpdateInterrupted.ForeColor = System.Drawing.Color.Red;
            this.lbUpdateInterrupted.Name = "lbUpdateInterrupted";
            // 
            // pBoxBase2Update
            // 
            resources.ApplyResources(this.pBoxBase2Update, "pBoxBase2Update");
            this.pBoxBase2Update.Name = "pBoxBase2Update";
            this.pBoxBase2Update.TabStop = false;
            // 
            // pBoxBase1Update
            // 
            resources.ApplyResources(this.pBoxBase1Update, "pBoxBase1Update");
            this.pBoxBase1Update.Name = "pBoxBase1Update";
            this.pBoxBase1Update.TabStop = false;
            // 
            // pboxRemoteUpdate
            // 
            this.pboxRemoteUpdate.ErrorImage = null;
            resources.ApplyResources(this.pboxRemoteUpdate, "pboxRemoteUpdate");
            this.pboxRemoteUpdate.Name = "pboxRemoteUpdate";
            this.pboxRemoteUpdate.TabStop = false;
            // 
            // progBarBase2Update
            // 
            resources.ApplyResources(this.progBarBase2Update, "progBarBase2Update");
            this.progBarBase2Update.Maximum = 1000;
            this.progBarBase2Update.Name = "progBarBase2Update";
            // 
            // progBarBase1Update
            // 
            resources.ApplyResources(this.progBarBase1Update, "progBarBase1Update");
            this.progBarBase1Update.Maximum = 1000;
            this.progBarBase1Update.Name = "progBarBase1Update";
            // 
            // progBarRemoteUpdate
            // 
            resources.ApplyResources(this.progBarRemoteUpdate, "progBarRemoteUpdate");
            this.progBarRemoteUpdate.Maximum = 1000;
            this.progBarRemoteUpdate.Name = "progBarRemoteUpdate";
            // 
            // cbSystemUpdate
            // 
            resources.ApplyResources(this.cbSystemUpdate, "cbSystemUpdate");
            this.cbSystemUpdate.Name = "cbSystemUpdate";
            this.cbSystemUpdate.UseVisualStyleBackColor = true;
            // 
            // cbBase2Update
            // 
            this.cbBase2Update.AutoEllipsis = true;
            resources.ApplyResources(this.cbBase2Update, "cbBase2Update");
            this.cbBase2Update.Name = "cbBase2Update";
            this.cbBase2Update.UseVisualStyleBackColor = true;
            // 
            // cbBase1Update
            // 
            this.cbBase1Update.AutoEllipsis = true;
            resources.ApplyResources(this.cbBase1Update, "cbBase1Update");
            this.cbBase1Update.Name = "cbBase1Update";
            this.cbBase1Update.UseVisualStyleBackColor = true;
            // 
            // cbRemoteUpdate
            // 
            this.cbRemoteUpdate.AutoEllipsis = true;
            resources.ApplyResources(this.cbRemoteUpdate, "cbRemoteUpdate");
            this.cbRemoteUpdate.Name = "cbRemoteUpdate";
            this.cbRemoteUpdate.UseVisualStyleBackColor = true;
            // 
            // progBarSystem
            // 
            resources.ApplyResources(this.progBarSystem, "progBarSystem");
            this.progBarSystem.Maximum = 60000;
            this.progBarSystem.Name = "progBarSystem";
            // 
            // lblDownloadUpdate
            // 
            this.lblDownloadUpdate.AutoEllipsis = true;
            resources.ApplyResources(this.lblDownloadUpdate, "lblDownloadUpdate");
            this.lblDownloadUpdate.Name = "lblDownloadUpdate";
            // 
            // lblProgress
            // 
            resources.ApplyResources(this.lblProgress, "lblProgress");
            this.lblProgress.Name = "lblProgress";
            // 
            // UpdateProgress
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.gbChooseWhatToUpdate);
            this.Controls.Add(this.progBarSystem);
            this.Controls.Add(this.lblDownloadUpdate);
            this.Name = "UpdateProgress";
            this.Load += new System.EventHandler(this.UpdateProgress_Load);
            this.gbChooseWhatToUpdate.ResumeLayout(false);
            this.gbChooseWhatToUpdate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pBoxSystemUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBoxBase2Update)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBoxBase1Update)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboxRemoteUpdate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbChooseWhatToUpdate;
        private System.Windows.Forms.CheckBox cbSystemUpdate;
        private System.Windows.Forms.CheckBox cbBase2Update;
        private System.Windows.Forms.CheckBox cbBase1Update;
        private System.Windows.Forms.CheckBox cbRemoteUpdate;
        private System.Windows.Forms.ToolTip errorToolTip;
        private System.Windows.Forms.ProgressBar progBarBase2Update;
        private System.Windows.Forms.ProgressBar progBarBase1Update;
        private System.Windows.Forms.ProgressBar progBarRemoteUpdate;
        private System.Windows.Forms.PictureBox pBoxBase2Update;
        private System.Windows.Forms.PictureBox pBoxBase1Update;
        private System.Windows.Forms.PictureBox pboxRemoteUpdate;
        private System.Windows.Forms.ProgressBar progBarSystem;
        private System.Windows.Forms.Label lblDownloadUpdate;
        private System.Windows.Forms.Label lbReason;
        private System.Windows.Forms.Label lbUpdateInterrupted;
        private System.Windows.Forms.PictureBox pBoxSystemUpdate;
        private System.Windows.Forms.Label lblBase2Update;
        private System.Windows.Forms.Label lblBase1Update;
        private System.Windows.Forms.Label lblRemoteUpdate;
        private System.Windows.Forms.Label lblSystemUpdate;
        private System.Windows.Forms.Label lblProgress;
    }
}
