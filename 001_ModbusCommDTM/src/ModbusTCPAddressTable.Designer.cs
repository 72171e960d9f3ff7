namespace ModbusCommDTM
{
    partial class ModbusTCPAddressTable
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModbusTCPAddressTable));
            this.pageAddressTable1 = new ModbusCommDTM.PageAddressTable2();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.decriptionArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.devicePicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyLogo)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.pageAddressTable1);
            // 
            // decriptionArea
            // 
            resources.ApplyResources(this.decriptionArea, "decriptionArea");
            // 
            // devicePicture
            // 
            this.devicePicture.Image = global::ModbusCommDTM.Properties.Resources.FDTLogo_ModbusTCP;
            // 
            // companyLogo
            // 
            this.companyLogo.Image = global::ModbusCommDTM.Properties.Resources.Logo_SE_Green;
            resources.ApplyResources(this.companyLogo, "companyLogo");
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            // 
            // pageAddressTable1
            // 
            resources.ApplyResources(this.pageAddressTable1, "pageAddressTable1");
            this.pageAddressTable1.Name = "pageAddressTable1";
            // 
            // ModbusTCPAddressTable
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ModbusTCPAddressTable";
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.decriptionArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.devicePicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyLogo)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Variables

        private PageAddressTable2 pageAddressTable1;

        #endregion
    }
}
