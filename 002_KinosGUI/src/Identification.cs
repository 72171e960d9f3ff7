/*
 * Shows a device's identification data on a WinForms tab of a DTM control, reading each value from
 * DataManager parameters into read-only text boxes. InitializeControls is the entry point: it
 * picks the picture from SelectedDeviceType, publishes the DTM file version, loads the
 * configuration-file version, reads the tool-info flag and then calls SetIdentificationInfo, which
 * fills the text fields and ends in SetBaseIdentityInfo. The toolInfo and
 * baseIdentityInfoAvailable fields are state shared between these steps. The first decides whether
 * btnModify follows the online state. The second decides whether the base panels and the remote
 * reserved group are shown and filled. A configuration-file version change made through btnModify
 * goes through the DTM's IKinos interface before the local KCFVersion is updated and
 * KCFVersionChanged is raised.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Diagnostics;
using KinosGUI.View;
using JaldeMex.DtmGuiLibrary;
using KinosGUI.Helpers;
using KinosGUI.Properties;
using System.Reflection;
using Microsoft.Win32;
using System.Globalization;
using System.Runtime.ConstrainedExecution;
using XARPrivateDialogs.View;
using KINOSDTMLib;
using DDXML_V39;
namespace KinosGUI
{
    /// <summary>
    /// This Identification tab displays device identification information.
    /// </summary>
    public partial class Identification : DtmControl
    {
        /// <summary>
        /// True when the P_Tool_Info value read in InitializeControls was "1". In that mode
        /// btnModify ignores EnableDtmFormControl and the online state.
        /// </summary>
        private bool toolInfo;
        /// <summary>
        /// Tells whether the second configuration-file version is in effect, so the base identity
        /// panels and the remote reserved group are shown. It starts false and is set by the
        /// KCFVersion setter and directly by SetIdentificationInfo.
        /// </summary>
        private bool baseIdentityInfoAvailable;

        /// <summary>
        /// Drives the picture in InitializeControls and the single or tandem layout in
        /// SetBaseIdentityInfo. The getter is private, so callers set it directly or through
        /// DeviceTypeChanged.
        /// </summary>
        public MachineSystem SelectedDeviceType { private get; set; }
        /// <summary>
        /// Starts at "V2", so a first assignment of "V2" through the setter changes nothing,
        /// neither the text box nor the flag.
        /// </summary>
        private string kcfVersion = "V2";
        public string KCFVersion
        {
            get { return kcfVersion; }
            set
            {
                // A value equal to the current one apart from letter case is ignored. The "V1"
                // test below is exact, so any other new value, for example "V3" or "v1", shows
                // 002.000 and enables base identity info.
                if (!kcfVersion.Equals(value, StringComparison.InvariantCultureIgnoreCase))
                {
                    kcfVersion = value;
                    if (kcfVersion.Equals("V1"))
                    {
                        txtKCFVersion.Text = "001.000";
                        baseIdentityInfoAvailable = false;
                    }
                    else
                    {
                        txtKCFVersion.Text = "002.000";
                        baseIdentityInfoAvailable = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gives ten of the read-only text boxes one shared empty ContextMenu, which replaces their
        /// default right-click edit menu with one that has no items.
        /// </summary>
        public Identification()
        {
            InitializeComponent();
            ContextMenu noContext = new ContextMenu();
            txtRemoteReference.ContextMenu = noContext;
            txtFWVersion.ContextMenu = noContext;
            txtBLEID.ContextMenu = noContext;
            txtFamily.ContextMenu = noContext;
            txtCode.ContextMenu = noContext;
            txtLastGenDate.ContextMenu = noContext;
            txtAppName.ContextMenu = noContext;
            txtDTMVersion.ContextMenu = noContext;
            txtCreationSoftPCVersion.ContextMenu = noContext;
            txtLastGenSoftPCVersion.ContextMenu = noContext;
        }

       

        /// <summary>
        /// Stores the new type and re-applies base panel visibility only. The picture chosen in
        /// InitializeControls and the text fields are not refreshed here.
        /// </summary>
        internal void DeviceTypeChanged(MachineSystem deviceType)
        {
            SelectedDeviceType = deviceType;
            SetBaseIdentityInfo();
        }
        /// <summary>
        /// SelectedDeviceType must be set before this runs, because both the picture and the later
        /// base panel layout depend on it.
        /// </summary>
        internal void InitializeControls()
        {

            // Device types not listed here leave the previous picture in place.
            switch (SelectedDeviceType)
            {
                case MachineSystem.XART8L_Single:
                case MachineSystem.XART8L_Tandem:
                    pictureBox1.Image = Resources.XART8L_Button_Label;
                    break;
                case MachineSystem.XART8D_Single:
                case MachineSystem.XART8D_Tandem:
                    pictureBox1.Image = Resources.XART8D_Button_Label;
                    break;
                case MachineSystem.XART12D_Single:
                case MachineSystem.XART12D_Tandem:
                    pictureBox1.Image = Resources.XART12D_Button_Label;
                    break;

            }

            try
            {
                // The text starts at 002.000. The KCFVersion assignment below only overwrites it
                // when the version read differs from the one already stored.
                txtKCFVersion.Text = "002.000";
                // This is the file version of the running assembly, written both into the
                // P_DTMVersion parameter and into the text box.
                string strData = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
                int hdl;
               


                DataManager.IParameterInfo.GetParameterHandle("P_DTMVersion", out hdl);
                // The handle obtained from GetParameterHandle is used to write the version string
                // back into the DTM runtime.
                DataManager.DtmFormControlObject.RuntimeInterface.SetParameterValue(hdl, strData);
                txtDTMVersion.Text = strData;

                DataManager.IParameterInfo.GetParameterHandle("P_KCFVersion_ID", out hdl);
                // GetControlString of the parameter data becomes the version string, such as "V1"
                // or "V2", and goes through the KCFVersion setter.
                DataManager.GetParameterData(hdl, out ParameterData kcfParameterData);
                this.KCFVersion = kcfParameterData.GetControlString();
                // The event is raised with this control as sender. A throw in any earlier step of
                // this block skips it, and the empty catch hides the failure.
                if (KCFVersionChanged != null)
                    this.KCFVersionChanged(this, new EventArgs());

            }
            catch (Exception)
            {

            }

            // toolInfo must be set before SetIdentificationInfo runs, because that method checks
            // it to decide how btnModify follows the online state.
            DataManager.IParameterInfo.GetParameterHandle("P_Tool_Info", out int toolInfoHandle);
            DataManager.IParameterValue.GetParameterValue(toolInfoHandle, out object toolInfoValue);
            // The value is compared as text, so only a value whose string form is exactly "1"
            // turns tool-info mode on.
            if (toolInfoValue.ToString() == "1")
            {
                toolInfo = true;
            }
            else
            {
                toolInfo = false;
            }

            SetIdentificationInfo();

        }
        /// <summary>
        /// Turns a hex string into bytes, two digits per byte from the left. For example, "0A1F"
        /// gives {0x0A, 0x1F}, and an empty string gives an empty array. An odd length throws
        /// ArgumentException before any parsing, and a non-hex pair makes byte.Parse throw
        /// FormatException.
        /// </summary>
        private static byte[] ConvertHexStringToByteArray(String hexString)
        {
            if (hexString.Length % 2 != 0)
            {
                throw new ArgumentException(String.Format(CultureInfo.InvariantCulture,
                  "The binary key cannot have an odd number of digits: {0}", hexString));
            }

            byte[] data = new byte[hexString.Length / 2];
            for (int index = 0; index < data.Length; index++)
            {
                data[index] = byte.Parse(hexString.Substring(index * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }

            return data;
        }
        /// <summary>
        /// Fills the identification text boxes with one parameterData lookup per field. Each box is
        /// written only when its value is non-null; otherwise it keeps its earlier text. Any
        /// exception is swallowed, which skips the remaining fields and SetBaseIdentityInfo.
        /// </summary>
        internal void SetIdentificationInfo()
        {
            try
            {

                DataManager.GetParameterData("P_ApplicationName_ID", out parameterData);
                object data;
                if (parameterData != null)
                {
                    DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out data);
                    if (data != null) txtAppName.Text = data.ToString();
                }

                DataManager.GetParameterData("P_Creation_Version_Soft_PC_ID", out parameterData);
                DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out data);

                if (data != null) txtCreationSoftPCVersion.Text = data.ToString();

                DataManager.GetParameterData("P_Last_Generation_Version_Soft_PC_ID", out parameterData);
                DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out data);
                if (data != null) txtLastGenSoftPCVersion.Text = data.ToString();

                DataManager.GetParameterData("P_Gen_Date_Time", out parameterData);
                DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out data);
                if (data != null) txtLastGenDate.Text = data.ToString();

                DataManager.GetParameterData("P_Manufacturer", out parameterData);
                DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out data);
                // The manufacturer name becomes the link text. The URL the link opens is read
                // separately, when it is clicked.
                if (data != null) lblLinkManufacturer.Text = data.ToString();

                DataManager.GetParameterData("P_Reference", out parameterData);
                DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out data);
                if (data != null) txtRemoteReference.Text = data.ToString();

                DataManager.GetParameterData("P_CodeEAN13", out parameterData);
                DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out data);
                if (data != null) txtCode.Text = data.ToString();

                DataManager.GetParameterData("P_Device_Firmware_version_ID", out parameterData);
                DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out data);
                // Convert.ToInt32 turns a null value into 0. BitConverter.GetBytes returns bytes
                // in machine order, so on little-endian hardware 0x01020304 gives {04, 03, 02,
                // 01}.
                byte[] fwValue1 = BitConverter.GetBytes(Convert.ToInt32(data));

                DataManager.GetParameterData("P_KCFVersion_ID", out ParameterData kcfVersionParameter);
                DataManager.IParameterValue.GetParameterValue(kcfVersionParameter.ParameterHandle, out object kcfVersionValue);
                // Only exact "V1" and "V2" are handled. Any other value leaves txtFWVersion and
                // baseIdentityInfoAvailable unchanged.
                if (kcfVersionValue.ToString() == "V1")
                {
                    txtFWVersion.Text = string.Format("{0:D2}.{1:D2}.{2:D2}.{3:D2}", fwValue1[0], fwValue1[1], fwValue1[2], fwValue1[3]);

                    baseIdentityInfoAvailable = false;
                }
                else if (kcfVersionValue.ToString() == "V2")
                {
                    // The second-version layout adds two more bytes taken from a 16-bit parameter.
                    DataManager.GetParameterData("P_Device_Firmware_version2_ID", out parameterData);
                    DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out data);
                    byte[] fwValue2 = BitConverter.GetBytes(Convert.ToInt16(data));
                    txtFWVersion.Text = string.Format("{0}.{1}.{2}{3}.{4}{5}", fwValue1[3], fwValue1[2], fwValue1[1], fwValue1[0], fwValue2[1], fwValue2[0]);
                    // The flag is set directly here because the KCFVersion setter does nothing
                    // when the value already equals the stored one.
                    baseIdentityInfoAvailable = true;
                }

                if (kcfVersionValue.ToString() == "V2")
                {
                    txtKCFVersion.Text = "002.000";
                }
                else if (kcfVersionValue.ToString() == "V1")
                {
                    txtKCFVersion.Text = "001.000";
                }

                DataManager.GetParameterData("P_Family", out parameterData);
                DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out data);
                if (data != null) txtFamily.Text = data.ToString();

                DataManager.GetParameterData("P_BLEID", out parameterData);
                DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out data);
                if (data != null) txtBLEID.Text = data.ToString();

                // The same parameter is read a second time. A null value disables btnModify;
                // otherwise the setter records the version that btnModify_Click later passes to
                // the selection dialog.
                DataManager.GetParameterData("P_KCFVersion_ID", out parameterData);
                DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out data);
                if (data == null)
                {
                    btnModify.Enabled = false;
                }
                else
                {
                    KCFVersion = data.ToString();
                }

                if (!toolInfo)
                {

                    // Outside tool-info mode, the button is disabled while online. A disable from
                    // the null check above or from EnableDtmFormControl stays.
                    btnModify.Enabled &= !DataManager.DtmFormControlObject.IsOnline;

                }
                // This runs last so it sees the baseIdentityInfoAvailable value set above.
                SetBaseIdentityInfo();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets base panel and remote reserved group visibility from the device type and
        /// baseIdentityInfoAvailable, then fills the group. Single types show only the first base
        /// panel and tandem types show both. Unlisted types leave the base panels as they were,
        /// while the group still follows the flag. Any exception from LoadRemoteReservedData is
        /// swallowed, so boxes not yet reached keep their previous text.
        /// </summary>
        private void SetBaseIdentityInfo()
        {
            switch (SelectedDeviceType)
            {
                case MachineSystem.XART8L_Single:
                case MachineSystem.XART8D_Single:
                case MachineSystem.XART12D_Single:
                    baseIdentity1.Visible = baseIdentityInfoAvailable;
                    pbBase1.Visible = baseIdentityInfoAvailable;
                    baseIdentity2.Visible = false;
                    pbBase2.Visible = false;
                    break;
                case MachineSystem.XART8L_Tandem:
                case MachineSystem.XART8D_Tandem:
                case MachineSystem.XART12D_Tandem:
                    baseIdentity1.Visible = baseIdentityInfoAvailable;
                    pbBase1.Visible = baseIdentityInfoAvailable;
                    baseIdentity2.Visible = baseIdentityInfoAvailable;
                    pbBase2.Visible = baseIdentityInfoAvailable;
                    break;
            }
            grpRemoteReserved.Visible = baseIdentityInfoAvailable;

            if (baseIdentityInfoAvailable)
            {
                try
                {
                    LoadRemoteReservedData();
                }
                catch { }
            }
        }
        /// <summary>
        /// Fills the eight remote reserved text boxes, but only after a CRC computed over the
        /// remote parameter group matches the CRC stored on the card. On a mismatch every box shows
        /// the "- - - -" placeholder.
        /// </summary>
        private void LoadRemoteReservedData()
        {
            ParameterData parameterData2;
            object parameterValue;
            object secondPartValue;
            ulong parsed64;
            uint parsed32;
            ushort parsed16;
            ExtendedIDCardCRC extendedIDCardCRC = new ExtendedIDCardCRC();
            extendedIDCardCRC.ParameterData.Clear();
            ushort CRCDataModel = 0;
            List<ParameterGroupListElement> parameterGroupListElements = new List<ParameterGroupListElement>();
            // These are fixed indices: the second parameter group list and its root group at index
            // 21 supply the parameters that feed the CRC.
            parameterGroupListElements = (DataManager.DtmFormControlObject as StandardGUI).XAR_DDXML_Object.parameterGroupListList;
            parameterRef[] remoteInfo = parameterGroupListElements[1].rootGroups[21].parameterRef;
            foreach (parameterRef parameter in remoteInfo)
            {
                // Entries are added in the group's order through the shared parameterData field.
                // GetCRCDataModel then computes over this list.
                DataManager.GetParameterData(parameter.uniqueIDRef, out parameterData);
                extendedIDCardCRC.ParameterData.Add(parameterData);
            }
            CRCDataModel = extendedIDCardCRC.GetCRCDataModel();

            DataManager.GetParameterData("P_ExtId_Remote_Card_CRC_ID", out parameterData);
            DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out parameterValue);
            // The stored card CRC is passed through Uint16CRC, and the first two bytes of the
            // result are read as a ushort in machine order.
            ushort cardCRC = BitConverter.ToUInt16(extendedIDCardCRC.Uint16CRC(parameterValue), 0);
            // Individual values are shown only when the computed and stored CRCs agree.
            if (CRCDataModel == cardCRC)
            {
                DataManager.GetParameterData("P_ExtId_Remote_FWCRC_ID", out parameterData);
                DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out parameterValue);
                if (parameterValue != null)
                {
                    // Every field below follows the same rule: a null value, text that does not
                    // parse into the field's width, all bits set, or zero all show "- - - -". For
                    // example, 0xFFFFFFFFFFFFFFFF here, or 70000 for a 16-bit field, gives the
                    // placeholder.
                    if (ulong.TryParse(parameterValue.ToString(), out parsed64))
                    {
                        if (parsed64 == 0xFFFFFFFFFFFFFFFF)
                        {
                            txtRemoteFWCRC.Text = "- - - -";
                        }
                        else if (parsed64 == 0)
                        {
                            txtRemoteFWCRC.Text = "- - - -";
                        }
                        else
                        {
                            // The unboxing cast requires the stored object to be a UInt64. Any
                            // other boxed type throws, the catch in SetBaseIdentityInfo absorbs
                            // it, and the boxes after this one keep their old text.
                            txtRemoteFWCRC.Text = Utils.GetHexStringFromValue((UInt64)parameterValue);
                        }
                    }
                    else { txtRemoteFWCRC.Text = "- - - -"; }
                }
                else
                {
                    txtRemoteFWCRC.Text = "- - - -";
                }

                DataManager.GetParameterData("P_ExtId_Remote_MainLoaderVersion_ID", out parameterData);
                DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out parameterValue);

                DataManager.GetParameterData("P_ExtId_Remote_MainLoaderVersion_2_ID", out parameterData2);
                DataManager.IParameterValue.GetParameterValue(parameterData2.ParameterHandle, out secondPartValue);

                // Version fields pair a 32-bit and a 16-bit parameter, and both must be present
                // and parse into their widths.
                if (parameterValue != null && secondPartValue != null)
                {
                    if (uint.TryParse(parameterValue.ToString(), out parsed32)
                        && ushort.TryParse(secondPartValue.ToString(), out parsed16))
                    {
                        // The placeholder needs both halves all-ones or both halves zero. A mix
                        // such as 0 and 0xFFFF is still formatted as a version.
                        if (parsed32 == 0xFFFFFFFF && parsed16 == 0xFFFF)
                        {
                            txtRemoteMainLoaderVersion.Text = "- - - -";
                        }
                        else if (parsed32 == 0 && parsed16 == 0)
                        {
                            txtRemoteMainLoaderVersion.Text = "- - - -";
                        }
                        else
                        {
                            // The same unboxing rule applies here: the values must be boxed as
                            // UInt32 and UInt16 exactly.
                            txtRemoteMainLoaderVersion.Text = Utils.GetVersionStringFrom6Bytes((UInt32)parameterValue, (UInt16)secondPartValue);
                        }
                    }
                    else { txtRemoteMainLoaderVersion.Text = "- - - -"; }
                }
                else
                {
                    txtRemoteMainLoaderVersion.Text = "- - - -";
                }

                // The same 64-bit rule as the firmware CRC above applies here.
                DataManager.GetParameterData("P_ExtId_Remote_MainLoaderCRC_ID", out parameterData);
                DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out parameterValue);
                if (parameterValue != null)
                {
                    if (ulong.TryParse(parameterValue.ToString(), out parsed64))
                    {
                        if (parsed64 == 0xFFFFFFFFFFFFFFFF)
                        {
                            txtRemoteMainLoaderCRC.Text = "- - - -";
                        }
                        else if (parsed64 == 0)
                        {
                            txtRemoteMainLoaderCRC.Text = "- - - -";
                        }
                        else
                        {
                            txtRemoteMainLoaderCRC.Text = Utils.GetHexStringFromValue((UInt64)parameterValue);
                        }
                    }
                    else { txtRemoteMainLoaderCRC.Text = "- - - -"; }
                }
                else
                {
                    txtRemoteMainLoaderCRC.Text = "- - - -";
                }

                // The same paired 32-bit and 16-bit rule as the main loader version applies here.
                DataManager.GetParameterData("P_ExtId_Remote_RadioStack_Version_ID", out parameterData);
                DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out parameterValue);

                DataManager.GetParameterData("P_ExtId_Remote_RadioStack_Version_2_ID", out parameterData2);
                DataManager.IParameterValue.GetParameterValue(parameterData2.ParameterHandle, out secondPartValue);

                if (parameterValue != null && secondPartValue != null)
                {
                    if (uint.TryParse(parameterValue.ToString(), out parsed32)
                        && ushort.TryParse(secondPartValue.ToString(), out parsed16))
                    {
                        if (parsed32 == 0xFFFFFFFF && parsed16 == 0xFFFF)
                        {
                            txtRemoteRadioStackVersion.Text = "- - - -";
                        }
                        else if (parsed32 == 0 && parsed16 == 0)
                        {
                            txtRemoteRadioStackVersion.Text = "- - - -";
                        }
                        else
                        {
                            txtRemoteRadioStackVersion.Text = Utils.GetVersionStringFrom6Bytes((UInt32)parameterValue, (UInt16)secondPartValue);
                        }
                    }
                    else { txtRemoteRadioStackVersion.Text = "- - - -"; }
                }
                else
                {
                    txtRemoteRadioStackVersion.Text = "- - - -";
                }

                // The brand label and the three signatures below are 16-bit values, shown in hex
                // through Utils.GetHexStringFromValue.
                DataManager.GetParameterData("P_ExtId_Remote_BRANDLABEL_ID", out parameterData);
                DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out parameterValue);
                if (parameterValue != null)
                {
                    if (ushort.TryParse(parameterValue.ToString(), out parsed16))
                    {
                        if (parsed16 == 0xFFFF)
                        {
                            txtRemoteBrandLabel.Text = "- - - -";
                        }
                        else if (parsed16 == 0)
                        {
                            txtRemoteBrandLabel.Text = "- - - -";
                        }
                        else
                        {
                            // The cast requires the value to be boxed as UInt16, as do the
                            // signature fields below.
                            txtRemoteBrandLabel.Text = Utils.GetHexStringFromValue((UInt16)parameterValue);
                        }
                    }
                    else { txtRemoteBrandLabel.Text = "- - - -"; }
                }
                else
                {
                    txtRemoteBrandLabel.Text = "- - - -";
                }

                DataManager.GetParameterData("P_ExtId_Remote_DATASIG_ID", out parameterData);
                DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out parameterValue);
                if (parameterValue != null)
                {
                    if (ushort.TryParse(parameterValue.ToString(), out parsed16))
                    {
                        if (parsed16 == 0xFFFF)
                        {
                            txtRemoteDataSignature.Text = "- - - -";
                        }
                        else if (parsed16 == 0)
                        {
                            txtRemoteDataSignature.Text = "- - - -";
                        }
                        else
                        {
                            txtRemoteDataSignature.Text = Utils.GetHexStringFromValue((UInt16)parameterValue);
                        }
                    }
                    else { txtRemoteDataSignature.Text = "- - - -"; }
                }
                else
                {
                    txtRemoteDataSignature.Text = "- - - -";
                }

                DataManager.GetParameterData("P_ExtId_Remote_HEADERSIG_ID", out parameterData);
                DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out parameterValue);
                if (parameterValue != null)
                {
                    if (ushort.TryParse(parameterValue.ToString(), out parsed16))
                    {
                        if (parsed16 == 0xFFFF)
                        {
                            txtRemoteHeaderSignature.Text = "- - - -";
                        }
                        else if (parsed16 == 0)
                        {
                            txtRemoteHeaderSignature.Text = "- - - -";
                        }
                        else
                        {
                            txtRemoteHeaderSignature.Text = Utils.GetHexStringFromValue((UInt16)parameterValue);
                        }
                    }
                    else { txtRemoteHeaderSignature.Text = "- - - -"; }
                }
                else
                {
                    txtRemoteHeaderSignature.Text = "- - - -";
                }

                DataManager.GetParameterData("P_ExtId_Remote_PROJECTSIG_ID", out parameterData);
                DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out parameterValue);
                if (parameterValue != null)
                {
                    if (ushort.TryParse(parameterValue.ToString(), out parsed16))
                    {
                        if (parsed16 == 0xFFFF)
                        {
                            txtRemoteProjectSignature.Text = "- - - -";
                        }
                        else if (parsed16 == 0)
                        {
                            txtRemoteProjectSignature.Text = "- - - -";
                        }
                        else
                        {
                            txtRemoteProjectSignature.Text = Utils.GetHexStringFromValue((UInt16)parameterValue);
                        }
                    }
                    else { txtRemoteProjectSignature.Text = "- - - -"; }
                }
                else
                {
                    txtRemoteProjectSignature.Text = "- - - -";
                }
            }
            else
            {
                // On a CRC mismatch all eight boxes get the placeholder, so no individual value
                // from a card failing the check is displayed.
                txtRemoteFWCRC.Text = "- - - -";
                txtRemoteMainLoaderVersion.Text = "- - - -";
                txtRemoteMainLoaderCRC.Text = "- - - -";
                txtRemoteRadioStackVersion.Text = "- - - -";
                txtRemoteBrandLabel.Text = "- - - -";
                txtRemoteDataSignature.Text = "- - - -";
                txtRemoteHeaderSignature.Text = "- - - -";
                txtRemoteProjectSignature.Text = "- - - -";
            }
        }
        /// <summary>
        /// Lets the caller enable or disable btnModify, except in tool-info mode, where the call
        /// has no effect.
        /// </summary>
        internal void EnableDtmFormControl(bool enabled)
        {
            if (!toolInfo)
            {
                btnModify.Enabled = enabled;
            }
        }
        /// <summary>
        /// Opens the vendor URL read from P_VendorURL when the manufacturer link is clicked.
        /// </summary>
        void lblLinkManufacturer_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = string.Empty;
            try
            {
                DataManager.GetParameterData("P_VendorURL", out parameterData);

                object data;
                DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out data);
                url = data.ToString();
                Uri vendorUri;
                // Only absolute http or https URIs are passed on. Anything else throws, so the
                // catch below reports it.
                if (!Uri.TryCreate(url, UriKind.Absolute, out vendorUri)
                    || (vendorUri.Scheme != Uri.UriSchemeHttp && vendorUri.Scheme != Uri.UriSchemeHttps))
                {
                    throw new InvalidOperationException();
                }
                Process.Start(vendorUri.AbsoluteUri);
            }
            catch (Exception)
            {
                // Reports the URL text read so far, which is empty when the lookup or ToString
                // failed first. The two numeric arguments are passed as they stand.
                DataManager.DtmFormControlObject.RuntimeInterface.ErrorOutput("Not able to Launch URL - " + url, Resources.Dialog_Title_Warning, 0, 48);
            }
        }

        /// <summary>
        /// Raised after the version changes: from InitializeControls with this control as sender,
        /// and from btnModify_Click with the button as sender.
        /// </summary>
        public event EventHandler KCFVersionChanged;

        /// <summary>
        /// Lets the user pick a new configuration-file version in a dialog seeded with the current
        /// KCFVersion. Nothing changes unless the dialog returns OK.
        /// </summary>
        private void btnModify_Click(object sender, EventArgs e)
        {
            KcfVersionSelectionDlg kcfSelectionDlg = new KcfVersionSelectionDlg(KCFVersion);
            var result = kcfSelectionDlg.ShowDialog();
            if (result.Equals(DialogResult.OK))
            {
                string error = string.Empty;
                var kinos = DataManager.DtmFormControlObject.RuntimeInterface.GetDtmInterface() as IKinos;
                // The DTM performs the change first and reports failure through error. A non-empty
                // error leaves KCFVersion and the panels unchanged.
                kinos.KCFVersionChanged(kcfSelectionDlg.NewKCFVersion, out error);
                if (!string.IsNullOrEmpty(error))
                {
                    MessageBox.Show(error, "Configuration File Version Change", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    this.KCFVersion = kcfSelectionDlg.NewKCFVersion;
                    // SetBaseIdentityInfo runs inside this check, so the panels are refreshed only
                    // when a handler is attached, even though the setter has already updated
                    // baseIdentityInfoAvailable.
                    if (KCFVersionChanged != null)
                    {
                        KCFVersionChanged(sender, e);
                        SetBaseIdentityInfo();
                    }
                }
            }
        }

        /// <summary>
        /// Sets the version through the setter only. No event is raised and base panel visibility
        /// is not refreshed here.
        /// </summary>
        internal void KCFVersionChangedIdentification(string kcfVersion)
        {
            this.KCFVersion = kcfVersion;
        }
    }
}
