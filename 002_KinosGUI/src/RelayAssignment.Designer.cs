namespace KinosGUI
{
    partial class RelayAssignment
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RelayAssignment));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.relayAssignmentSelector1 = new KinosGUI.View.RelayAssignmentSelector();
            this.lblRelays = new System.Windows.Forms.Label();
            this.dgvRelays = new System.Windows.Forms.DataGridView();
            this.pnlLockGUI = new System.Windows.Forms.Panel();
            this.lblLockGUI = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRelays)).BeginInit();
            this.pnlLockGUI.SuspendLayout();
            this.SuspendLayout();
            // 
            // relayAssignmentSelector1
            // 
            resources.ApplyResources(this.relayAssignmentSelector1, "relayAssignmentSelector1");
            this.relayAssignmentSelector1.BackColor = System.Drawing.Color.White;
            this.relayAssignmentSelector1.MonitoringRefreshTime = System.TimeSpan.Parse("00:00:00");
            this.relayAssignmentSelector1.Name = "relayAssignmentSelector1";
            this.relayAssignmentSelector1.ParameterId = null;
            // 
            // lblRelays
            // 
            resources.ApplyResources(this.lblRelays, "lblRelays");
            this.lblRelays.Name = "lblRelays";
            // 
            // dgvRelays
            // 
            this.dgvRelays.AllowUserToAddRows = false;
            this.dgvRelays.AllowUserToDeleteRows = false;
            this.dgvRelays.AllowUserToResizeColumns = false;
            this.dgvRelays.AllowUserToResizeRows = false;
            this.dgvRelays.BackgroundColor = System.Drawing.Color.White;
            this.dgvRelays.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvRelays.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRelays.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.dgvRelays, "dgvRelays");
            this.dgvRelays.MultiSelect = false;
            this.dgvRelays.Name = "dgvRelays";
            this.dgvRelays.RowHeadersVisible = false;
            this.dgvRelays.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRelays_CellContentClick);
            this.dgvRelays.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRelays_CellValueChanged);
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
            // RelayAssignment
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.dgvRelays);
            this.Controls.Add(this.lblRelays);
            this.Controls.Add(this.relayAssignmentSelector1);
            this.Controls.Add(this.pnlLockGUI);
            resources.ApplyResources(this, "$this");
            this.Name = "RelayAssignment";
            ((System.ComponentModel.ISupportInitialize)(this.dgvRelays)).EndInit();
            this.pnlLockGUI.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private KinosGUI.View.RelayAssignmentSelector relayAssignmentSelector1;
        private System.Windows.Forms.Label lblRelays;
        private System.Windows.Forms.DataGridView dgvRelays;
        private System.Windows.Forms.Panel pnlLockGUI;
        private System.Windows.Forms.Label lblLockGUI;
    }
}
