namespace ModbusCommDTM
{
    partial class ModbusTCP
    {   
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModbusTCP));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabConfiguration = new System.Windows.Forms.TabPage();
            this.pageConfigurationTCP = new ModbusCommDTM.PageConfigurationTCP();
            this.tabRuntime = new System.Windows.Forms.TabPage();
            this.pageRuntime1 = new ModbusCommDTM.PageRuntime();
            this.tabAddressTable = new System.Windows.Forms.TabPage();
            this.pageAddressTable1 = new ModbusCommDTM.PageAddressTable2();
            this.tabScanRange = new System.Windows.Forms.TabPage();
            this.pageScanRange1 = new ModbusCommDTM.PageScanRange();
            this.tabPageProcessChannel = new System.Windows.Forms.TabPage();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.decriptionArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.devicePicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyLogo)).BeginInit();
            this.panel1.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabConfiguration.SuspendLayout();
            this.tabRuntime.SuspendLayout();
            this.tabAddressTable.SuspendLayout();
            this.tabScanRange.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tabControl);
            resources.ApplyResources(this.panel3, "panel3");
            // 
            // decriptionArea
            // 
            resources.ApplyResources(this.decriptionArea, "decriptionArea");
            // 
            // devicePicture
            // 
            this.devicePicture.BackColor = System.Drawing.Color.White;
            this.devicePicture.Image = global::ModbusCommDTM.Properties.Resources.FDTLogo_ModbusTCP;
            resources.ApplyResources(this.devicePicture, "devicePicture");
            // 
            // companyLogo
            // 
            this.companyLogo.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.companyLogo, "companyLogo");
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.panel1, "panel1");
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabConfiguration);
            this.tabControl.Controls.Add(this.tabRuntime);
            this.tabControl.Controls.Add(this.tabAddressTable);
            this.tabControl.Controls.Add(this.tabScanRange);
            this.tabControl.Controls.Add(this.tabPageProcessChannel);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tabControl_KeyUp);
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            this.tabControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tabControl_KeyDown);
            // 
            // tabConfiguration
            // 
            this.tabConfiguration.Controls.Add(this.pageConfigurationTCP);
            resources.ApplyResources(this.tabConfiguration, "tabConfiguration");
            this.tabConfiguration.Name = "tabConfiguration";
            this.tabConfiguration.UseVisualStyleBackColor = true;
            // 
            // pageConfigurationTCP
            // 
            resources.ApplyResources(this.pageConfigurationTCP, "pageConfigurationTCP");
            this.pageConfigurationTCP.Name = "pageConfigurationTCP";
            // 
            // tabRuntime
            // 
            this.tabRuntime.Controls.Add(this.pageRuntime1);
            resources.ApplyResources(this.tabRuntime, "tabRuntime");
            this.tabRuntime.Name = "tabRuntime";
            this.tabRuntime.UseVisualStyleBackColor = true;
            // 
            // pageRuntime1
            // 
            resources.ApplyResources(this.pageRuntime1, "pageRuntime1");
            this.pageRuntime1.Name = "pageRuntime1";
            // 
            // tabAddressTable
            // 
            this.tabAddressTable.Controls.Add(this.pageAddressTable1);
            resources.ApplyResources(this.tabAddressTable, "tabAddressTable");
            this.tabAddressTable.Name = "tabAddressTable";
            this.tabAddressTable.UseVisualStyleBackColor = true;
            // 
            // pageAddressTable1
            // 
            resources.ApplyResources(this.pageAddressTable1, "pageAddressTable1");
            this.pageAddressTable1.Name = "pageAddressTable1";
            // 
            // tabScanRange
            // 
            resources.ApplyResources(this.tabScanRange, "tabScanRange");
            this.tabScanRange.Controls.Add(this.pageScanRange1);
            this.tabScanRange.Name = "tabScanRange";
            this.tabScanRange.UseVisualStyleBackColor = true;
            // 
            // pageScanRange1
            // 
            resources.ApplyResources(this.pageScanRange1, "pageScanRange1");
            this.pageScanRange1.Name = "pageScanRange1";
            // 
            // tabPageProcessChannel
            // 
            resources.ApplyResources(this.tabPageProcessChannel, "tabPageProcessChannel");
            this.tabPageProcessChannel.Name = "tabPageProcessChannel";
            // 
            // ModbusTCP
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "ModbusTCP";
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.decriptionArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.devicePicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyLogo)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabConfiguration.ResumeLayout(false);
            this.tabRuntime.ResumeLayout(false);
            this.tabAddressTable.ResumeLayout(false);
            this.tabScanRange.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Variables

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabConfiguration;
        private System.Windows.Forms.TabPage tabRuntime;
        private PageRuntime pageRuntime1;
        private System.Windows.Forms.TabPage tabAddressTable;
        private PageAddressTable2 pageAddressTable1;
        private System.Windows.Forms.TabPage tabScanRange;
        private PageScanRange pageScanRange1;
        private PageConfigurationTCP pageConfigurationTCP;
        private System.Windows.Forms.TabPage tabPageProcessChannel;
        private PageProcessChannelValidation pageProcessChannelValidation1;

        #endregion

    }
}
