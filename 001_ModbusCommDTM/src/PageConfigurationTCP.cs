/*
 * Shows a configuration page with a group box that holds a retry-count combo box and a timeout
 * text box. These are bound to the parameters P_RetryNb_ID and P_Timeout_ID. Four dynamic-enum
 * data filters are created with empty value lists and the components container, but they are not
 * placed on the page. Init adds the localized tooltips, and SetOnline locks the whole page while
 * online.
 */
namespace ModbusCommDTM
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class PageConfigurationTCP : UserControl
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private Container components;

        /// <summary>
        /// The group box containing global configuration items.
        /// </summary>
        private GroupBox groupBoxGlobal;

        /// <summary>
        /// The data filter for the COM port.
        /// </summary>
        private DataFilterDynamicEnum dataFilterComPort;

        /// <summary>
        /// The data filter for the baud rate.
        /// </summary>
        private DataFilterDynamicEnum dataFilterBaudrate;

        /// <summary>
        /// The DC GUI library text box for the timeout.
        /// </summary>
        private JaldeMex.DtmGuiLibrary.dcTextBox dcTextBoxTimeout;

        /// <summary>
        /// The data filter for the modems.
        /// </summary>
        private DataFilterDynamicEnum dataFilterModems;

        /// <summary>
        /// The data filter for bluetooth
        /// </summary>
        private DataFilterDynamicEnum dataFilterBluetooth;
        /// <summary>
        /// Combo box with a label for the retry count. InitializeComponent binds it to its
        /// parameter through ParameterId.
        /// </summary>
        private JaldeMex.DtmGuiLibrary.dcComboBoxLabel dcComboBoxRetry;

        #region constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public PageConfigurationTCP()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        #endregion

        #region internal methods

        /// <summary>
        /// InitControls
        /// </summary>
        public void Init()
        {
            // The designer code sets no tooltips, so Init must be called after construction.
            dcTextBoxTimeout.SetTooltipText(ModbusCommDTM.LocalizedLiterals.Specifies_the_time_until_a_timeout_error_is_detected);
            dcComboBoxRetry.SetTooltipText(ModbusCommDTM.LocalizedLiterals.Specifies_number_of_times);
        }

        #endregion // Internal methods

        #region Overrides

        /// <summary>
        /// Logic ON LINE - transfers the "online" state
        /// </summary>
        /// <param name="online">the online state</param>
        internal void SetOnline(bool online)
        {
            // Disabling the UserControl also disables every child control, so no setting can be
            // changed while online. Going offline enables them again.
            if (online == true)
            {
                this.Enabled = false;
            }
            else
            {
                this.Enabled = true;
            }
        }
       
        /// <summary>
        /// Clean-up any resources being in Use.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container, which InitializeComponent passes to each data
            // filter's constructor.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageConfigurationTCP));
            this.groupBoxGlobal = new System.Windows.Forms.GroupBox();
            this.dcComboBoxRetry = new JaldeMex.DtmGuiLibrary.dcComboBoxLabel();
            this.dcTextBoxTimeout = new JaldeMex.DtmGuiLibrary.dcTextBox();
            this.dataFilterBluetooth = new ModbusCommDTM.DataFilterDynamicEnum(this.components);
            this.dataFilterModems = new ModbusCommDTM.DataFilterDynamicEnum(this.components);
            this.dataFilterComPort = new ModbusCommDTM.DataFilterDynamicEnum(this.components);
            this.dataFilterBaudrate = new ModbusCommDTM.DataFilterDynamicEnum(this.components);
            this.groupBoxGlobal.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxGlobal
            // 
            this.groupBoxGlobal.Controls.Add(this.dcComboBoxRetry);
            this.groupBoxGlobal.Controls.Add(this.dcTextBoxTimeout);
            resources.ApplyResources(this.groupBoxGlobal, "groupBoxGlobal");
            this.groupBoxGlobal.Name = "groupBoxGlobal";
            this.groupBoxGlobal.TabStop = false;
            // 
            // dcComboBoxRetry
            // 
            this.dcComboBoxRetry.CustomFilter = null;
            this.dcComboBoxRetry.EnableLabel = true;
            resources.ApplyResources(this.dcComboBoxRetry, "dcComboBoxRetry");
            this.dcComboBoxRetry.Name = "dcComboBoxRetry";
            this.dcComboBoxRetry.ParameterId = "P_RetryNb_ID";
            this.dcComboBoxRetry.Postfix = " :";
            this.dcComboBoxRetry.Prefix = null;
            // 
            // dcTextBoxTimeout
            // 
            this.dcTextBoxTimeout.ColumnStyleLabel = new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F);
            this.dcTextBoxTimeout.CustomFilter = null;
            this.dcTextBoxTimeout.EnableLabel = true;
            this.dcTextBoxTimeout.EnableTextBox = true;
            this.dcTextBoxTimeout.EnableUnit = false;
            this.dcTextBoxTimeout.IconWidth = 21F;
            this.dcTextBoxTimeout.LabelWidth = 45F;
            resources.ApplyResources(this.dcTextBoxTimeout, "dcTextBoxTimeout");
            this.dcTextBoxTimeout.Multiline = false;
            this.dcTextBoxTimeout.Name = "dcTextBoxTimeout";
            this.dcTextBoxTimeout.ParameterId = "P_Timeout_ID";
            this.dcTextBoxTimeout.Postfix = " : ";
            this.dcTextBoxTimeout.Prefix = null;
            this.dcTextBoxTimeout.ReadOnly = false;
            this.dcTextBoxTimeout.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dcTextBoxTimeout.TextBoxWidth = 45F;
            this.dcTextBoxTimeout.UnitWidth = 0F;
            // 
            // dataFilterBluetooth
            // 
            this.dataFilterBluetooth.EnumMultilanguageValues = new string[0];
            this.dataFilterBluetooth.EnumValues = new string[0];
            // 
            // dataFilterModems
            // 
            this.dataFilterModems.EnumMultilanguageValues = new string[0];
            this.dataFilterModems.EnumValues = new string[0];
            // 
            // dataFilterComPort
            // 
            this.dataFilterComPort.EnumMultilanguageValues = new string[0];
            this.dataFilterComPort.EnumValues = new string[0];
            // 
            // dataFilterBaudrate
            // 
            this.dataFilterBaudrate.EnumMultilanguageValues = new string[0];
            this.dataFilterBaudrate.EnumValues = new string[0];
            // 
            // PageConfigurationTCP
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxGlobal);
            this.DoubleBuffered = true;
            this.Name = "PageConfigurationTCP";
            this.groupBoxGlobal.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
