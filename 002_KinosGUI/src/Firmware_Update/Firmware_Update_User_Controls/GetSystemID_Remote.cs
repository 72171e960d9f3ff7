/*
 * Write-only properties copy version strings into the labels that InitializeComponent lays out,
 * and one sets the group box caption. The setters for the BLE address and the KCF version take a
 * value and discard it, so assigning them changes nothing on screen.
 */
using System.Windows.Forms;


namespace KinosGUI.Firmware_Update.Firmware_Update_User_Controls
{
    public partial class GetSystemID_Remote : UserControl
    {
        /// <summary>
        /// InitializeComponent must run first, because every setter writes to a label or group box
        /// that stays null until it is created there.
        /// </summary>
        public GetSystemID_Remote()
        {
            InitializeComponent();
        }

        public string RemoteHardwareVersionValue
        {
            set { lbRemoteHardwareVersionValue.Text = value; }
        }

        public string SystemRemoteFWVersionValue
        {
            set { lbSystemRemoteFWVersionValue.Text = value; }
        }

        public string RemoteBLEStackVersionValue
        {
            set { lbRemoteBLEStackVersionValue.Text = value; }
        }
        
        public string RemoteBLEAddressValue
        {
            set {  /*BLE address not displayed for KIM*/ }
        }
        
        public string RemoteMainLoaderVersionValue
        {
            set { lbRemoteMainLoaderVersionValue.Text = value; }
        }
        
        public string KCFVersionValue
        {
            set {  /*KCF is not displayed for Kinos remote*/ }
        }

        public string RemoteGroupBoxText
        {
            set { gbRemote.Text = value; }
        }
    }
}
