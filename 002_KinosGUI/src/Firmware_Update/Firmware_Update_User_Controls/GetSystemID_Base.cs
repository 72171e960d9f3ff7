using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace KinosGUI.Firmware_Update.Firmware_Update_User_Controls
{
    public partial class GetSystemID_Base : UserControl
    {
        /// <summary>
        /// This panel only receives values: each property is write-only and sets its label
        /// directly, so the owner must set it again whenever the device reports a new value.
        /// </summary>
        public GetSystemID_Base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting the base respondant one hardware version
        /// </summary>
        public string BaseHardwareVersionValue
        {
            set
            {
                // A null value shows an empty label, because Control.Text stores null as an empty
                // string.
                lbBaseHardwareVersionValue.Text = value;
            }
        }

        /// <summary>
        /// Setting the base respondant one firmware version
        /// </summary>
        public string SystemBaseFWVersionValue
        {
            set
            {
                lbSystemBaseFWVersionValue.Text = value;
            }
        }

        /// <summary>
        /// Setting the base respondant one BLE Stack version
        /// </summary>
        public string BaseBLEStackVersionValue
        {
            set
            {
                lbBaseBLEStackVersionValue.Text = value;
            }
        }

        /// <summary>
        /// Accepts the base respondant one BLE Address value; it is not displayed
        /// </summary>
        public string BaseBLEAddressValue
        {
            set
            {
            }
        }

        /// <summary>
        /// Setting the base respondant one main loader version
        /// </summary>
        public string BaseMainLoaderVersionValue
        {
            set
            {
                lbBaseMainLoaderVersionValue.Text = value;
            }
        }

        /// <summary>
        /// Setting the base respondant one group box title text
        /// </summary>
        public string BaseGroupBoxText
        {
            set
            {
                gbBase.Text = value;
            }
        }
    }
}
