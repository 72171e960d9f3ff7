namespace KinosGUI.Firmware_Update.Firmware_Update_User_Controls
{
    partial class ChooseWhatToUpdate
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChooseWhatToUpdate));
            this.gbChooseWhatToUpdate = new System.Windows.Forms.GroupBox();
            this.lblRemoteUpdate = new System.Windows.Forms.Label();
            this.lblBase2Update = new System.Windows.Forms.Label();
            this.lblBase1Update = new System.Windows.Forms.Label();
            this.lblSystemUpdate = new System.Windows.Forms.Label();
            this.lblErrorInformation = new System.Windows.Forms.Label();
            this.richTbErrorInformation = new System.Windows.Forms.RichTextBox();
            this.pbRemoteUpdateError = new System.Windows.Forms.PictureBox();
            this.pbBase2UpdateError = new System.Windows.Forms.PictureBox();
            this.pbBase1UpdateError = new System.Windows.Forms.PictureBox();
            this.pbSystemUpdateError = new System.Windows.Forms.PictureBox();
            this.cbSystemUpdate = new System.Windows.Forms.CheckBox();
            this.cbBase2Update = new System.Windows.Forms.CheckBox();
            this.cbBase1Update = new System.Windows.Forms.CheckBox();
            this.cbRemoteUpdate = new System.Windows.Forms.CheckBox();
            this.errorToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.gbChooseWhatToUpdate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbRemoteUpdateError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBase2UpdateError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBase1UpdateError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSystemUpdateError)).BeginInit();
            this.SuspendLayout();
            // 
            // gbChooseWhatToUpdate
            // 
            this.gbChooseWhatToUpdate.Controls.Add(this.lblRemoteUpdate);
            this.gbChooseWhatToUpdate.Controls.Add(this.lblBase2Update);
            this.gbChooseWhatToUpdate.Controls.Add(this.lblBase1Update);
            this.gbChooseWhatToUpdate.Controls.Add(this.lblSystemUpdate);
            this.gbChooseWhatToUpdate.Controls.Add(this.lblErrorInformation);
            this.gbChooseWhatToUpdate.Controls.Add(this.richTbErrorInformation);
            this.gbChooseWhatToUpdate.Controls.Add(this.pbRemoteUpdateError);
            this.gbChooseWhatToUpdate.Controls.Add(this.pbBase2UpdateError);
            this.gbChooseWhatToUpdate.Controls.Add(this.pbBase1UpdateError);
            this.gbChooseWhatToUpdate.Controls.Add(this.pbSystemUpdateError);
            this.gbChooseWhatToUpdate.Controls.Add(this.cbSystemUpdate);
            this.gbChooseWhatToUpdate.Controls.Add(this.cbBase2Update);
            this.gbChooseWhatToUpdate.Controls.Add(this.cbBase1Update);
            this.gbChooseWhatToUpdate.Controls.Add(this.cbRemoteUpdate);
            resources.ApplyResources(this.gbChooseWhatToUpdate, "gbChooseWhatToUpdate");
            this.gbChooseWhatToUpdate.Name = "gbChooseWhatToUpdate";
            this.gbChooseWhatToUpdate.TabStop = false;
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
            // lblSystemUpdate
            // 
            resources.ApplyResources(this.lblSystemUpdate, "lblSystemUpdate");
            this.lblSystemUpdate.Name = "lblSystemUpdate";
            // 
            // lblErrorInformation
            // 
            resources.ApplyResources(this.lblErrorInformation, "lblErrorInformation");
            this.lblErrorInformation.Name = "lblErrorInformation";
            // 
            // richTbErrorInformation
            // 
            resources.ApplyResources(this.richTbErrorInformation, "richTbErrorInformation");
            this.richTbErrorInformation.Name = "richTbErrorInformation";
            this.richTbErrorInformation.ReadOnly = true;
            // 
            // pbRemoteUpdateError
            // 
            resources.ApplyResources(this.pbRemoteUpdateError, "pbRemoteUpdateError");
            this.pbRemoteUpdateError.Name = "pbRemoteUpdateError";
            this.pbRemoteUpdateError.TabStop = false;
            // 
            // pbBase2UpdateError
            // 
            resources.ApplyResources(this.pbBase2UpdateError, "pbBase2UpdateError");
            this.pbBase2UpdateError.Name = "pbBase2UpdateError";
            this.pbBase2UpdateError.TabStop = false;
            // 
            // pbBase1UpdateError
            // 
            resources.ApplyResources(this.pbBase1UpdateError, "pbBase1UpdateError");
            this.pbBase1UpdateError.Name = "pbBase1UpdateError";
            this.pbBase1UpdateError.TabStop = false;
            // 
            // pbSystemUpdateError
            // 
            resources.ApplyResources(this.pbSystemUpdateError, "pbSystemUpdateError");
            this.pbSystemUpdateError.Name = "pbSystemUpdateError";
            this.pbSystemUpdateError.TabStop = false;
            // 
            // cbSystemUpdate
            // 
            this.cbSystemUpdate.AutoEllipsis = true;
            resources.ApplyResources(this.cbSystemUpdate, "cbSystemUpdate");
            this.cbSystemUpdate.Name = "cbSystemUpdate";
            this.cbSystemUpdate.UseVisualStyleBackColor = true;
            this.cbSystemUpdate.CheckedChanged += new System.EventHandler(this.cbSystemUpdate_CheckedChanged);
            // 
            // cbBase2Update
            // 
            this.cbBase2Update.AutoEllipsis = true;
            resources.ApplyResources(this.cbBase2Update, "cbBase2Update");
            this.cbBase2Update.Name = "cbBase2Update";
            this.cbBase2Update.UseVisualStyleBackColor = true;
            this.cbBase2Update.CheckedChanged += new System.EventHandler(this.cbBase2Update_CheckedChanged);
            // 
            // cbBase1Update
            // 
            this.cbBase1Update.AutoEllipsis = true;
            resources.ApplyResources(this.cbBase1Update, "cbBase1Update");
            this.cbBase1Update.Name = "cbBase1Update";
            this.cbBase1Update.UseVisualStyleBackColor = true;
            this.cbBase1Update.CheckedChanged += new System.EventHandler(this.cbBase1Update_CheckedChanged);
            // 
            // cbRemoteUpdate
            // 
            this.cbRemoteUpdate.AutoEllipsis = true;
            resources.ApplyResources(this.cbRemoteUpdate, "cbRemoteUpdate");
            this.cbRemoteUpdate.Name = "cbRemoteUpdate";
            this.cbRemoteUpdate.UseVisualStyleBackColor = true;
            this.cbRemoteUpdate.CheckedChanged += new System.EventHandler(this.cbRemoteUpdate_CheckedChanged);
            // 
            // ChooseWhatToUpdate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbChooseWhatToUpdate);
            this.Name = "ChooseWhatToUpdate";
            this.gbChooseWhatToUpdate.ResumeLayout(false);
            this.gbChooseWhatToUpdate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbRemoteUpdateError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBase2UpdateError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBase1UpdateError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSystemUpdateError)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbChooseWhatToUpdate;
        private System.Windows.Forms.CheckBox cbSystemUpdate;
        private System.Windows.Forms.CheckBox cbBase2Update;
        private System.Windows.Forms.CheckBox cbBase1Update;
        private System.Windows.Forms.CheckBox cbRemoteUpdate;
        private System.Windows.Forms.ToolTip errorToolTip;
        private System.Windows.Forms.PictureBox pbRemoteUpdateError;
        private System.Windows.Forms.PictureBox pbBase2UpdateError;
        private System.Windows.Forms.PictureBox pbBase1UpdateError;
        private System.Windows.Forms.PictureBox pbSystemUpdateError;
        private System.Windows.Forms.Label lblErrorInformation;
        private System.Windows.Forms.RichTextBox richTbErrorInformation;
        private System.Windows.Forms.Label lblSystemUpdate;
        private System.Windows.Forms.Label lblRemoteUpdate;
        private System.Windows.Forms.Label lblBase2Update;
        private System.Windows.Forms.Label lblBase1Update;
    }
}
