using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using KinosGUI.Properties;

namespace KinosGUI.Firmware_Update.Firmware_Update_User_Controls
{
    /// <summary>
    /// Second page of the wizard: the versions of the package next to the versions read from the
    /// device (two base panels and the remote panel), the check result of each package file, the
    /// progress of the package check and of the remote RAM loader download, and the reason when
    /// the update is interrupted.
    /// </summary>
    public partial class ComparisonWindow : UserControl, IPage
    {
        #region Private Members

        /// <summary>
        /// Error icon of each file icon, taken from the designer Image before "initialImage"
        /// replaces it.
        /// </summary>
        private readonly Image baseFWErrorImage;
        private readonly Image baseRAMErrorImage;
        private readonly Image remoteFWErrorImage;
        private readonly Image remoteRAMErrorImage;

        /// <summary>
        /// Set when "image" arrives for the icon. Several files may share one icon (pbBaseRAM
        /// shows both microcontroller loaders), so a later "initialImage" does not hide an error.
        /// </summary>
        private bool baseFWError;
        private bool baseRAMError;
        private bool remoteFWError;
        private bool remoteRAMError;

        /// <summary>
        /// Full path of the readme that the link opens.
        /// </summary>
        private string readMeFilePath = string.Empty;

        #endregion

        #region Constructor

        public ComparisonWindow()
        {
            InitializeComponent();

            this.baseFWErrorImage = this.pbBaseFW.Image;
            this.baseRAMErrorImage = this.pbBaseRAM.Image;
            this.remoteFWErrorImage = this.pbRemoteFW.Image;
            this.remoteRAMErrorImage = this.pbRemoteRAM.Image;

            this.getSystemIDBase1.BaseGroupBoxText = Resources.FW_Update_Base1Update;
            this.getSystemIDBase2.BaseGroupBoxText = Resources.FW_Update_Base2Update;
            this.getSystemIDRemote.RemoteGroupBoxText = Resources.FW_RemoteID;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Sets a control of this page or of its device panels by name. "true"/"false" show or
        /// hide it. Labels take any other value as text; the file icons take "initialImage" (file
        /// OK) or "image" (file bad); progressBarSystemInfo takes 0 and 1000 as positions and adds
        /// any other number, within its range; linklblReadMe takes the path of the readme it opens.
        /// Unknown keys are ignored. May be called from any thread.
        /// </summary>
        /// <param name="key">Name of the control</param>
        /// <param name="value">Command or value</param>
        public void SetControl(string key, string value)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate { SetControl(key, value); });
                return;
            }

            switch (key)
            {
                case "lbUpdateInterrupted":
                    SetLabel(this.lbUpdateInterrupted, value);
                    break;
                case "lbReason":
                    SetLabel(this.lbReason, value);
                    break;
                case "lbMessage":
                    SetLabel(this.lbMessage, value);
                    break;
                case "lblPackageName":
                    SetLabel(this.lblPackageName, value);
                    break;
                case "lbBaseFWVersionValue":
                    SetLabel(this.lbBaseFWVersionValue, value);
                    break;
                case "lbBaseRAMLoaderValue":
                    SetLabel(this.lbBaseRAMLoaderValue, value);
                    break;
                case "lbRemoteFWVersionValue":
                    SetLabel(this.lbRemoteFWVersionValue, value);
                    break;
                case "lbRemoteRAMLoaderValue":
                    SetLabel(this.lbRemoteRAMLoaderValue, value);
                    break;
                case "lblProgress":
                    SetLabel(this.lblProgress, value);
                    break;
                case "lblReadMe":
                    SetLabel(this.lblReadMe, value);
                    break;
                case "pbBaseFW":
                    SetFileIcon(this.pbBaseFW, this.baseFWErrorImage, ref this.baseFWError, value);
                    break;
                case "pbBaseRAM":
                    SetFileIcon(this.pbBaseRAM, this.baseRAMErrorImage, ref this.baseRAMError, value);
                    break;
                case "pbRemoteFW":
                    SetFileIcon(this.pbRemoteFW, this.remoteFWErrorImage, ref this.remoteFWError, value);
                    break;
                case "pbRemoteRAM":
                    SetFileIcon(this.pbRemoteRAM, this.remoteRAMErrorImage, ref this.remoteRAMError, value);
                    break;
                case "progressBarSystemInfo":
                    SetProgress(value);
                    break;
                case "linklblReadMe":
                    SetReadMeLink(value);
                    break;
                // Labels inside the device panels: both base panels use the same names, so a
                // base key reaches both. The KCF and radio chip labels exist in no panel of this
                // device, so nothing is found for them.
                case "lbRemoteHardwareVersion":
                case "lbRemoteHardwareVersionValue":
                case "lbSystemRemoteFWVersion":
                case "lbSystemRemoteFWVersionValue":
                case "lbBaseHardwareVersion":
                case "lbBaseHardwareVersionValue":
                case "lbSystemBaseFWVersion":
                case "lbSystemBaseFWVersionValue":
                case "lbKCFVersion":
                case "lbKCFVersionValue":
                case "lbRadioChipVersion":
                case "lbRadioChipVersionValue":
                    foreach (Control panelLabel in this.Controls.Find(key, true))
                    {
                        SetLabel(panelLabel, value);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Shows a system ID read from the device (see UpdateUIWithGetSystemID).
        /// </summary>
        /// <param name="obj">A GetSystemID; other objects are ignored</param>
        public void SetControl(object obj)
        {
            GetSystemID systemId = obj as GetSystemID;
            if (systemId != null)
            {
                UpdateUIWithGetSystemID(systemId);
            }
        }

        /// <summary>
        /// Fills the two base panels and the remote panel from the decoded system ID. A base that
        /// does not respond is hidden. Versions that the state of a unit marks as not valid are
        /// shown empty. May be called from any thread.
        /// </summary>
        /// <param name="getSystemID">The decoded system ID</param>
        public void UpdateUIWithGetSystemID(GetSystemID getSystemID)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate { UpdateUIWithGetSystemID(getSystemID); });
                return;
            }

            GetSystemID_Base1_Data base1 = getSystemID.GetSystemIDBase1;
            FillBasePanel(this.getSystemIDBase1, base1.Base1IsValid, Resources.FW_Update_Base1Update, base1.Base1HWVersion,
                base1.Base1FWVersion, base1.Base1BLEStack, base1.Base1BLEAddress, base1.Base1PmtLoader);

            GetSystemID_Base2_Data base2 = getSystemID.GetSystemIDBase2;
            FillBasePanel(this.getSystemIDBase2, base2.Base2IsValid, Resources.FW_Update_Base2Update, base2.Base2HWVersion,
                base2.Base2FWVersion, base2.Base2BLEStack, base2.Base2BLEAddress, base2.Base2PmtLoader);

            GetSystemID_Remote_Data remote = getSystemID.GetSystemIDRemote;
            bool remoteInApplication = remote.RemoteFWPresent == (int)RemoteInformation.REMOTE_STATE.STATUS_REMOTE_IN_APPLICATION;
            this.getSystemIDRemote.RemoteGroupBoxText = Resources.FW_RemoteID + " [" + remote.RemoteBLEAddress + "]";
            this.getSystemIDRemote.RemoteHardwareVersionValue = remote.RemoteHWVersion;
            this.getSystemIDRemote.SystemRemoteFWVersionValue = remoteInApplication ? remote.RemoteFWVersion : string.Empty;
            this.getSystemIDRemote.RemoteBLEStackVersionValue = remote.RemoteBLEStack;
            this.getSystemIDRemote.RemoteBLEAddressValue = remote.RemoteBLEAddress;
            this.getSystemIDRemote.RemoteMainLoaderVersionValue = remote.RemotePmtLoader;
            this.getSystemIDRemote.KCFVersionValue = remoteInApplication ? remote.RemoteKCF : string.Empty;
            this.getSystemIDRemote.Visible = true;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// "true"/"false" show or hide the control; any other value becomes its text.
        /// </summary>
        private static void SetLabel(Control label, string value)
        {
            if (value == "true")
            {
                label.Visible = true;
            }
            else if (value == "false")
            {
                label.Visible = false;
            }
            else
            {
                label.Text = value;
            }
        }

        /// <summary>
        /// "initialImage" shows the OK icon unless an error was shown for this icon before;
        /// "image" shows the error icon.
        /// </summary>
        private static void SetFileIcon(PictureBox icon, Image errorImage, ref bool hasError, string value)
        {
            if (value == "true")
            {
                icon.Visible = true;
            }
            else if (value == "false")
            {
                icon.Visible = false;
            }
            else if (value == "initialImage")
            {
                icon.Image = hasError ? errorImage : icon.InitialImage;
                icon.Visible = true;
            }
            else if (value == "image")
            {
                hasError = true;
                icon.Image = errorImage;
                icon.Visible = true;
            }
        }

        /// <summary>
        /// 0 and the maximum are positions; other numbers are added.
        /// </summary>
        private void SetProgress(string value)
        {
            if (value == "true")
            {
                this.progressBarSystemInfo.Visible = true;
                return;
            }
            if (value == "false")
            {
                this.progressBarSystemInfo.Visible = false;
                return;
            }

            int number;
            if (!int.TryParse(value, out number))
            {
                return;
            }

            int newValue;
            if (number == 0 || number == this.progressBarSystemInfo.Maximum)
            {
                newValue = number;
            }
            else
            {
                newValue = this.progressBarSystemInfo.Value + number;
            }
            this.progressBarSystemInfo.Value = newValue;
        }

        /// <summary>
        /// "true"/"false" show or hide the link; any other value is the path of the readme, whose
        /// file name the link shows.
        /// </summary>
        private void SetReadMeLink(string value)
        {
            if (value == "true")
            {
                this.linklblReadMe.Visible = true;
            }
            else if (value == "false")
            {
                this.linklblReadMe.Visible = false;
            }
            else
            {
                this.readMeFilePath = value ?? string.Empty;
                this.linklblReadMe.Text = Path.GetFileName(this.readMeFilePath);
                this.linklblReadMe.Visible = true;
            }
        }

        /// <summary>
        /// Shows a base panel, or hides it when the base does not respond.
        /// </summary>
        private static void FillBasePanel(GetSystemID_Base panel, int state, string caption, string hardwareVersion,
            string firmwareVersion, string bleStackVersion, string bleAddress, string loaderVersion)
        {
            if (state == (int)FwUpdateBaseState.NOT_RESPONDING)
            {
                panel.Visible = false;
                return;
            }

            panel.BaseGroupBoxText = caption + " [" + bleAddress + "]";
            panel.BaseHardwareVersionValue = hardwareVersion;
            panel.SystemBaseFWVersionValue = state == (int)FwUpdateBaseState.MAIN_FW_DEVICE ? firmwareVersion : string.Empty;
            panel.BaseBLEStackVersionValue = state == (int)FwUpdateBaseState.MAIN_LOADER_DETECTED ? string.Empty : bleStackVersion;
            panel.BaseBLEAddressValue = bleAddress;
            panel.BaseMainLoaderVersionValue = loaderVersion;
            panel.Visible = true;
        }

        /// <summary>
        /// Opens the readme of the package with the program the system associates with it.
        /// </summary>
        private void linklblReadMe_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (string.IsNullOrEmpty(this.readMeFilePath))
            {
                return;
            }

            try
            {
                Process.Start(this.readMeFilePath);
                this.linklblReadMe.LinkVisited = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Resources.Message_Title_FirmwareUpdate, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
