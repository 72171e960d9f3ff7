/*
 * Shows the identity data of one base card, picked by BaseType, in read-only text boxes, and
 * refreshes them each time Visible is set to true. GetBaseIdentityInfo collects the parameters of
 * the chosen base's group into extendedIdCardCrc, gets a calculated CRC from them, and compares it
 * with the CRC stored on the card. Only when the two match are the boxes filled, each from its own
 * parameter; otherwise every box shows "- - - -". The private ID properties turn baseType into
 * Base1 or Base2 parameter IDs, so BaseType should be set before the control is made visible.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JaldeMex.DtmGuiLibrary;
using DDXML_V39;
using KinosGUI.Helpers;
namespace KinosGUI.View
{
    public partial class BaseIdentity : DtmControl
    {
        /// <summary>
        /// Backing value of BaseType; every ID property and the choice of parameter group in
        /// GetBaseIdentityInfo read it, so changing it redirects all later reads to the other
        /// base's parameters.
        /// </summary>
        private BaseId baseType;
        /// <summary>
        /// Gathers the parameter data of the current base's group so GetCRCDataModel can compute
        /// the expected CRC from it; it is emptied in the constructor and at the start of every
        /// refresh, so its contents come from one refresh only.
        /// </summary>
        private ExtendedIDCardCRC extendedIdCardCrc = new ExtendedIDCardCRC();
        string[] parametersData;

        /// <summary>
        /// Builds the designer controls first, then starts with an empty parameter list; nothing is
        /// read from the device until Visible is set to true.
        /// </summary>
        public BaseIdentity()
        {
            InitializeComponent();
            extendedIdCardCrc.ParameterData.Clear();
        }

        /// <summary>
        /// Selects which base card the control describes. Setting it only stores the value and
        /// renames the group box; the text boxes keep their old contents until the next refresh
        /// through Visible.
        /// </summary>
        public BaseId BaseType
        {
            get
            {
                return baseType;
            }
            set
            {
                baseType = value;
                // Values other than Base1 and Base2 match no case, so the group box caption stays
                // as it was.
                switch (baseType)
                {
                    case BaseId.Base1:
                        // The caption comes from the project's resources, so it follows the
                        // localized resource set rather than a literal string.
                        grpBase.Text = Properties.Resources.Base_1;
                        break;
                    case BaseId.Base2:
                        grpBase.Text = Properties.Resources.Base_2;
                        break;
                }
            }
        }


        /// <summary>
        /// Refreshes every text box from the device parameters of the chosen base. It first gets
        /// the calculated CRC, then the stored card CRC, and fills the fields only if they are
        /// equal. Each field shows "- - - -" when its value is missing, fails to parse, is all zero
        /// or is all ones; other values go through the Utils formatters.
        /// </summary>
        private void GetBaseIdentityInfo()
        {
            // Any exception, for example from a cast or a failed lookup, jumps to the empty catch,
            // so the refresh stops quietly and boxes not yet reached keep their earlier text.
            try
            {
                // Clearing here keeps parameters from an earlier refresh or the other base out of
                // the list that the CRC is computed from.
                extendedIdCardCrc.ParameterData.Clear();
                ushort crcDataModel = 0;
                ParameterData parameterData;
                ParameterData parameterData2;
                object cardCRCValue;
                object secondPartValue;

                ulong parsed64;
                uint parsed32;
                ushort parsed16;
                List<ParameterGroupListElement> parameterGrouplist = new List<ParameterGroupListElement>();
                // The cast requires DataManager.DtmFormControlObject to be a StandardGUI; the
                // group list of its DDXML object supplies the parameter references for both bases.
                parameterGrouplist = ((StandardGUI)DataManager.DtmFormControlObject).XAR_DDXML_Object.parameterGroupListList;

                // Base1 takes its references from root group 22 and Base2 from root group 23, both
                // in element 1 of the group list.
                if ((baseType == BaseId.Base1))
                {

                    // If the list or the root group array is shorter than these indexes, the
                    // access throws and the catch ends the refresh before any box changes.
                    parameterRef[] base1info = parameterGrouplist[1].rootGroups[22].parameterRef;
                    foreach (parameterRef item in base1info)
                    {
                        // Each reference is looked up by its unique ID and appended in reference
                        // order, so the list follows the group's order.
                        DataManager.GetParameterData(item.uniqueIDRef, out parameterData);
                        extendedIdCardCrc.ParameterData.Add(parameterData);
                    }
                    // crcDataModel stays 0 unless baseType is Base1 or Base2, because neither
                    // branch runs otherwise.
                    crcDataModel = extendedIdCardCrc.GetCRCDataModel();

                }
                else if (baseType == BaseId.Base2)
                {
                    // Same collection as for Base1, but from root group 23; GetCRCDataModel then
                    // works on Base2's parameters only.
                    parameterRef[] base2info = parameterGrouplist[1].rootGroups[23].parameterRef;
                    foreach (parameterRef item in base2info)
                    {
                        DataManager.GetParameterData(item.uniqueIDRef, out parameterData);
                        extendedIdCardCrc.ParameterData.Add(parameterData);
                    }
                    crcDataModel = extendedIdCardCrc.GetCRCDataModel();

                }

                // Both branches make the same calls; the ID differs only because BaseCardCRC
                // itself switches on baseType.
                if ((baseType == BaseId.Base1))
                {
                    DataManager.GetParameterData(BaseCardCRC, out parameterData);
                    // The stored card CRC ends up in cardCRCValue. It stays null if the data
                    // manager returns no value.
                    DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out cardCRCValue);
                }
                else
                {
                    // This branch also runs when baseType is neither Base1 nor Base2, and
                    // BaseCardCRC then returns null as the ID.
                    DataManager.GetParameterData(BaseCardCRC, out parameterData);
                    DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out cardCRCValue);
                }

                // If no stored CRC is read, cardCRC stays 0. Then only a calculated CRC of 0
                // counts as a match.
                ushort cardCRC = 0;

                // Uint16CRC turns the stored value into bytes, and BitConverter.ToUInt16 reads the
                // first two at offset 0 in the machine's byte order; on a little-endian machine
                // bytes 0x34, 0x12 give 0x1234.
                if (cardCRCValue != null)
                {
                    //Get CRC from box and convert its hex values to a ushort value for comparison
                    cardCRC = BitConverter.ToUInt16(extendedIdCardCrc.Uint16CRC(cardCRCValue), 0);
                }

                //Comparing the Calculated CRC vs Received CRC
                if ((crcDataModel == cardCRC))
                {
                    // The station type box is filled from the card's HW version parameter.
                    DataManager.GetParameterData(BaseStationType, out parameterData);
                    DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out object hwVersionValue);
                    if (hwVersionValue != null)
                    {
                        // The value is checked through its text form: 4660 parses and goes to the
                        // formatter, while 70000 or -1 fail the ushort parse and show the
                        // placeholder.
                        if (ushort.TryParse(hwVersionValue.ToString(), out parsed16))
                        {
                            if (parsed16.Equals(ushort.MaxValue))
                            {
                                txtBaseStationType.Text = "- - - -";
                            }
                            else if (parsed16.Equals(0))
                            {
                                txtBaseStationType.Text = "- - - -";
                            }
                            else
                            {
                                // The unboxing cast needs the stored object to be exactly a
                                // ushort; any other boxed type throws, and the catch ends the
                                // refresh here.
                                txtBaseStationType.Text = Utils.GetHexStringFromValue((ushort)hwVersionValue);
                            }
                        }
                        else
                        {
                            txtBaseStationType.Text = "- - - -";
                        }

                    }

                    else
                    {
                        txtBaseStationType.Text = "- - - -";
                    }
                    // The firmware version is split over two parameters: the first part is parsed
                    // as uint, the second as ushort.
                    DataManager.GetParameterData(FirmwareVersion, out parameterData);
                    DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out object fwVersionValue);
                    DataManager.GetParameterData(FirmwareVersion2, out parameterData2);
                    // secondPartValue is reused for every two-part field. Each pair reads it
                    // again before its own null check, so a value from an earlier pair never
                    // carries over.
                    DataManager.IParameterValue.GetParameterValue(parameterData2.ParameterHandle, out secondPartValue);
                    // The placeholder appears only when both parts are all ones or both are zero;
                    // parts 0 and 5, or 4294967295 and 0, still go to GetVersionStringFrom6Bytes.
                    if (fwVersionValue != null && secondPartValue != null)
                    {
                        if (uint.TryParse(fwVersionValue.ToString(), out parsed32) && ushort.TryParse(secondPartValue.ToString(), out parsed16))
                        {
                            if (parsed32.Equals(UInt32.MaxValue) && parsed16.Equals(ushort.MaxValue))
                            {
                                txtBaseFirmwareVersion.Text = "- - - -";
                            }
                            else if (parsed32.Equals(0) && parsed16.Equals(0))
                            {
                                txtBaseFirmwareVersion.Text = "- - - -";
                            }
                            else
                            {
                                // Both casts unbox the raw objects, so the first part must be a
                                // boxed uint and the second a boxed ushort.
                                txtBaseFirmwareVersion.Text = KinosGUI.Helpers.Utils.GetVersionStringFrom6Bytes((uint)fwVersionValue, (ushort)secondPartValue);
                            }
                        }
                        else
                        {
                            txtBaseFirmwareVersion.Text = "- - - -";
                        }

                    }


                    else
                    {
                        txtBaseFirmwareVersion.Text = "- - - -";
                    }

                    // The radio ID is also split into a uint part and a ushort part and follows
                    // the same placeholder rule as the firmware version.
                    DataManager.GetParameterData(RadioId, out parameterData);
                    DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out object radioIdValue);
                    // The second radio ID part is read through parameterData, not parameterData2.
                    // Only the value in secondPartValue is used afterwards.
                    DataManager.GetParameterData(RadioId2, out parameterData);
                    DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out secondPartValue);
                    if (radioIdValue != null && secondPartValue != null)
                    {
                        if(uint.TryParse(radioIdValue.ToString(), out parsed32) && ushort.TryParse(secondPartValue.ToString(), out parsed16))
                        {
                            if (parsed32.Equals(UInt32.MaxValue) && parsed16.Equals(ushort.MaxValue))
                            {
                                txtBaseRadioId.Text = "- - - -";
                            }
                            else if (parsed32.Equals(0) && parsed16.Equals(0))
                            {
                                txtBaseRadioId.Text = "- - - -";
                            }
                            else
                            {
                                // The raw objects, not the parsed numbers, are handed to
                                // GetHexStringFrom8Byte.
                                txtBaseRadioId.Text = KinosGUI.Helpers.Utils.GetHexStringFrom8Byte(radioIdValue, secondPartValue);
                            }
                        }
                        else
                        {
                            txtBaseRadioId.Text = "- - - -";
                        }

                    }

                    else
                    {
                        txtBaseRadioId.Text = "- - - -";
                    }

                    // A CRC is a single value parsed as ulong; only 0 and ulong.MaxValue give the
                    // placeholder, so a stored 4294967295 still goes to the hex formatter.
                    DataManager.GetParameterData(FirmwareCRC, out parameterData);
                    DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out object fwCRCValue);
                    if (fwCRCValue != null)
                    {
                        if (ulong.TryParse(fwCRCValue.ToString(), out parsed64))
                        {
                            if (parsed64.Equals(ulong.MaxValue))
                            {
                                txtBaseFWCRC.Text = "- - - -";
                            }
                            else if (parsed64.Equals(0))
                            {
                                txtBaseFWCRC.Text = "- - - -";
                            }
                            else
                            {
                                // The cast needs a boxed ulong; a boxed uint would pass the parse
                                // above but throw here.
                                txtBaseFWCRC.Text = Utils.GetHexStringFromValue((ulong)fwCRCValue);
                            }
                        }
                        else
                        {
                            txtBaseFWCRC.Text = "- - - -";
                        }

                    }
                    else
                    {
                        txtBaseFWCRC.Text = "- - - -";
                    }

                    // The main loader version uses the same two-part read and the same placeholder
                    // rule as the firmware version.
                    DataManager.GetParameterData(MainLoaderVersion, out parameterData);
                    DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out object loaderVersionValue);
                    DataManager.GetParameterData(MainLoaderVersion2, out parameterData2);
                    DataManager.IParameterValue.GetParameterValue(parameterData2.ParameterHandle, out secondPartValue);
                    if (loaderVersionValue != null && secondPartValue != null)
                    {
                        if(uint.TryParse(loaderVersionValue.ToString(), out parsed32) && ushort.TryParse(secondPartValue.ToString(), out parsed16))
                        {
                            if (parsed32.Equals(UInt32.MaxValue) && parsed16.Equals(ushort.MaxValue))
                            {
                                txtBaseLoaderVersion.Text = "- - - -";
                            }
                            else if (parsed32.Equals(0) && parsed16.Equals(0))
                            {
                                txtBaseLoaderVersion.Text = "- - - -";
                            }
                            else
                            {
                                // Same unboxing needs as the firmware version: uint for the first
                                // part, ushort for the second.
                                txtBaseLoaderVersion.Text = KinosGUI.Helpers.Utils.GetVersionStringFrom6Bytes((uint)loaderVersionValue, (ushort)secondPartValue);
                            }
                        }
                        else
                        {
                            txtBaseLoaderVersion.Text = "- - - -";
                        }

                    }


                    else
                    {
                        txtBaseLoaderVersion.Text = "- - - -";
                    }

                    // The loader CRC follows the firmware CRC rules: ulong parse, with 0 and
                    // ulong.MaxValue treated as empty.
                    DataManager.GetParameterData(MainLoaderCRC, out parameterData);
                    DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out object loaderCRCValue);
                    if (loaderCRCValue != null)
                    {
                        if (ulong.TryParse(loaderCRCValue.ToString(), out parsed64))
                        {
                            if (parsed64.Equals(ulong.MaxValue))
                            {
                                txtBaseMainLoaderCRC.Text = "- - - -";
                            }
                            else if (parsed64.Equals(0))
                            {
                                txtBaseMainLoaderCRC.Text = "- - - -";
                            }
                            else
                            {
                                // Needs a boxed ulong, as for the firmware CRC.
                                txtBaseMainLoaderCRC.Text = Utils.GetHexStringFromValue((ulong)loaderCRCValue);
                            }
                        }
                        else
                        {
                            txtBaseMainLoaderCRC.Text = "- - - -";
                        }

                    }
                    else
                    {
                        txtBaseMainLoaderCRC.Text = "- - - -";
                    }

                    // The radio stack version is the third two-part version field, read and
                    // checked like the firmware version.
                    DataManager.GetParameterData(RadioStackVersion, out parameterData);
                    DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out object stackVersionValue);
                    DataManager.GetParameterData(RadioStackVersion2, out parameterData2);
                    DataManager.IParameterValue.GetParameterValue(parameterData2.ParameterHandle, out secondPartValue);
                    if (stackVersionValue != null && secondPartValue != null)
                    {
                        if (uint.TryParse(stackVersionValue.ToString(), out parsed32) && ushort.TryParse(secondPartValue.ToString(), out parsed16))
                        {
                            if (parsed32.Equals(UInt32.MaxValue) && parsed16.Equals(ushort.MaxValue))
                            {
                                txtBaseRadioStackVersion.Text = "- - - -";
                            }
                            else if (parsed32.Equals(0) && parsed16.Equals(0))
                            {
                                txtBaseRadioStackVersion.Text = "- - - -";
                            }
                            else
                            {
                                // Both parts are unboxed before formatting, so their stored types
                                // must be uint and ushort.
                                txtBaseRadioStackVersion.Text = KinosGUI.Helpers.Utils.GetVersionStringFrom6Bytes((uint)stackVersionValue, (ushort)secondPartValue);
                            }
                        }
                        else
                        {
                            txtBaseRadioStackVersion.Text = "- - - -";
                        }

                    }


                    else
                    {
                        txtBaseRadioStackVersion.Text = "- - - -";
                    }

                    // Brand label and the three signature fields that follow are single ushort
                    // values with the station type's rules: 0 and 65535 show the placeholder.
                    DataManager.GetParameterData(BrandLabel, out parameterData);
                    DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out object brandLabelValue);
                    if (brandLabelValue != null)
                    {
                        if (ushort.TryParse(brandLabelValue.ToString(), out parsed16))
                        {
                            if (parsed16.Equals(ushort.MaxValue))
                            {
                                txtBaseBrandLabel.Text = "- - - -";
                            }
                            else if (parsed16.Equals(0))
                            {
                                txtBaseBrandLabel.Text = "- - - -";
                            }
                            else
                            {
                                // The cast needs a boxed ushort; the parse above accepts the text
                                // of wider types too.
                                txtBaseBrandLabel.Text = Utils.GetHexStringFromValue((ushort)brandLabelValue);
                            }
                        }
                        else
                        {
                            txtBaseBrandLabel.Text = "- - - -";
                        }

                    }
                    else
                    {
                        txtBaseBrandLabel.Text = "- - - -";
                    }

                    // The data signature is read and shown under the same ushort rules as the
                    // brand label.
                    DataManager.GetParameterData(DataSignature, out parameterData);
                    DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out object dataSignatureValue);
                    if (dataSignatureValue != null)
                    {
                        if (ushort.TryParse(dataSignatureValue.ToString(), out parsed16))
                        {
                            if (parsed16.Equals(ushort.MaxValue))
                            {
                                txtBaseDataSignature.Text = "- - - -";
                            }
                            else if (parsed16.Equals(0))
                            {
                                txtBaseDataSignature.Text = "- - - -";
                            }
                            else
                            {
                                txtBaseDataSignature.Text = Utils.GetHexStringFromValue((ushort)dataSignatureValue);
                            }
                        }
                        else
                        {
                            txtBaseDataSignature.Text = "- - - -";
                        }

                    }
                    else
                    {
                        txtBaseDataSignature.Text = "- - - -";
                    }

                    // The header signature follows the same ushort rules; 65535 or 0 leave the
                    // placeholder.
                    DataManager.GetParameterData(HeaderSignature, out parameterData);
                    DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out object headerSignatureValue);
                    if (headerSignatureValue != null)
                    {
                        if (ushort.TryParse(headerSignatureValue.ToString(), out parsed16))
                        {
                            if (parsed16.Equals(ushort.MaxValue))
                            {
                                txtHeaderSignature.Text = "- - - -";
                            }
                            else if (parsed16.Equals(0))
                            {
                                txtHeaderSignature.Text = "- - - -";
                            }
                            else
                            {
                                txtHeaderSignature.Text = Utils.GetHexStringFromValue((ushort)headerSignatureValue);
                            }
                        }
                        else
                        {
                            txtHeaderSignature.Text = "- - - -";
                        }

                    }
                    else
                    {
                        txtHeaderSignature.Text = "- - - -";
                    }
                    // The project signature is the last field read; only after it is every box
                    // refreshed from the card.
                    DataManager.GetParameterData(ProjectSignature, out parameterData);
                    DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out object projectSignatureValue);
                    if (projectSignatureValue != null)
                    {
                        if (ushort.TryParse(projectSignatureValue.ToString(), out parsed16))
                        {
                            if (parsed16.Equals(ushort.MaxValue))
                            {
                                txtProjectSignature.Text = "- - - -";
                            }
                            else if (parsed16.Equals(0))
                            {
                                txtProjectSignature.Text = "- - - -";
                            }
                            else
                            {
                                txtProjectSignature.Text = Utils.GetHexStringFromValue((ushort)projectSignatureValue);
                            }
                        }
                        else
                        {
                            txtProjectSignature.Text = "- - - -";
                        }

                    }
                    else
                    {
                        txtProjectSignature.Text = "- - - -";
                    }
                }
                else
                {
                    // On a CRC mismatch no card value is shown: each box is set to the placeholder
                    // instead of keeping its old text.
                    txtBaseStationType.Text = "- - - -";
                    txtBaseFirmwareVersion.Text = "- - - -";
                    txtBaseMainLoaderCRC.Text = "- - - -";
                    txtBaseRadioId.Text = "- - - -";
                    txtBaseFWCRC.Text = "- - - -";
                    txtBaseLoaderVersion.Text = "- - - -";
                    txtBaseMainLoaderCRC.Text = "- - - -";
                    txtBaseRadioStackVersion.Text = "- - - -";
                    txtBaseDataSignature.Text = "- - - -";
                    txtHeaderSignature.Text = "- - - -";
                    txtProjectSignature.Text = "- - - -";
                    txtBaseBrandLabel.Text = "- - - -";
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Empties the boxes with Clear, leaving them blank instead of showing the placeholder.
        /// </summary>
        private void ClearAllText()
        {
            txtBaseStationType.Clear();
            txtBaseFirmwareVersion.Clear();
            txtBaseMainLoaderCRC.Clear();
            txtBaseRadioId.Clear();
            txtBaseFWCRC.Clear();
            txtBaseLoaderVersion.Clear();
            txtBaseMainLoaderCRC.Clear();
            txtBaseRadioStackVersion.Clear();
            txtBaseDataSignature.Clear();
            txtHeaderSignature.Clear();
            txtProjectSignature.Clear();
        }

        /// <summary>
        /// Hides Control.Visible with new rather than overriding it, so the refresh runs only when
        /// Visible is set through a BaseIdentity reference, not through a Control reference.
        /// </summary>
        public new Boolean Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                // The refresh runs before the base property is set, so the boxes already hold
                // current data when the control appears; setting true again on a shown control
                // refreshes it again, and setting false reads nothing.
                if (value == true)
                {
                    GetBaseIdentityInfo();
                }
                base.Visible = value;
            }
        }

        /// <summary>
        /// Each ID property below maps baseType to the Base1 or Base2 parameter name and returns
        /// null for any other value; this one names the stored card CRC that is compared with the
        /// calculated one.
        /// </summary>
        private string BaseCardCRC
        {
            get
            {
                if (baseType == BaseId.Base1)
                {
                    return "P_ExtId_Base1_Card_CRC_ID";
                }
                else if (baseType == BaseId.Base2)
                {
                    return "P_ExtId_Base2_Card_CRC_ID";
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Card size ID for the chosen base, picked by the same rule as the other ID properties.
        /// </summary>
        private string BaseCardSize
        {
            get
            {
                if (baseType == BaseId.Base1)
                {
                    return "P_ExtId_Base1_Card_Size_ID";
                }
                else if (baseType == BaseId.Base2)
                {
                    return "P_ExtId_Base2_Card_Size_ID";
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Feeds the station type box; the parameter it names is the HW version.
        /// </summary>
        private string BaseStationType
        {
            get
            {
                if (baseType == BaseId.Base1)
                {
                    return "P_ExtId_Base1_HW_Version_ID";
                }
                else if (baseType == BaseId.Base2)
                {
                    return "P_ExtId_Base2_HW_Version_ID";
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// First part of the firmware version, read as uint.
        /// </summary>
        private string FirmwareVersion
        {
            get
            {
                if (baseType == BaseId.Base1)
                {
                    return "P_ExtId_Base1_FW_Version_ID";
                }
                else if (baseType == BaseId.Base2)
                {
                    return "P_ExtId_Base2_FW_Version_ID";
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Second part of the firmware version, read as ushort and paired with FirmwareVersion.
        /// </summary>
        private string FirmwareVersion2
        {
            get
            {
                if (baseType == BaseId.Base1)
                {
                    return "P_ExtId_Base1_FW_Version_2_ID";
                }
                else if (baseType == BaseId.Base2)
                {
                    return "P_ExtId_Base2_FW_Version_2_ID";
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// First part of the radio ID, read as uint.
        /// </summary>
        private string RadioId
        {
            get
            {
                if (baseType == BaseId.Base1)
                {
                    return "P_ExtId_Base1_BLEID_ID";
                }
                else if (baseType == BaseId.Base2)
                {
                    return "P_ExtId_Base2_BLEID_ID";
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Second part of the radio ID, read as ushort and passed with the first part to
        /// GetHexStringFrom8Byte.
        /// </summary>
        private string RadioId2
        {
            get
            {
                if (baseType == BaseId.Base1)
                {
                    return "P_ExtId_Base1_BLEID_2_ID";
                }
                else if (baseType == BaseId.Base2)
                {
                    return "P_ExtId_Base2_BLEID_2_ID";
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Firmware CRC ID, read as a single ulong value.
        /// </summary>
        private string FirmwareCRC
        {
            get
            {
                if (baseType == BaseId.Base1)
                {
                    return "P_ExtId_Base1_FWCRC_ID";
                }
                else if (baseType == BaseId.Base2)
                {
                    return "P_ExtId_Base2_FWCRC_ID";
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// First part of the main loader version, read as uint.
        /// </summary>
        private string MainLoaderVersion
        {
            get
            {
                if (baseType == BaseId.Base1)
                {
                    return "P_ExtId_Base1_MainLoaderVersion_ID";
                }
                else if (baseType == BaseId.Base2)
                {
                    return "P_ExtId_Base2_MainLoaderVersion_ID";
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Second part of the main loader version, read as ushort.
        /// </summary>
        private string MainLoaderVersion2
        {
            get
            {
                if (baseType == BaseId.Base1)
                {
                    return "P_ExtId_Base1_MainLoaderVersion_2_ID";
                }
                else if (baseType == BaseId.Base2)
                {
                    return "P_ExtId_Base2_MainLoaderVersion_2_ID";
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Main loader CRC ID, read as a single ulong value.
        /// </summary>
        private string MainLoaderCRC
        {
            get
            {
                if (baseType == BaseId.Base1)
                {
                    return "P_ExtId_Base1_MainLoaderCRC_ID";
                }
                else if (baseType == BaseId.Base2)
                {
                    return "P_ExtId_Base2_MainLoaderCRC_ID";
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// First part of the radio stack version, read as uint.
        /// </summary>
        private string RadioStackVersion
        {
            get
            {
                if (baseType == BaseId.Base1)
                {
                    return "P_ExtId_Base1_RadioStack_Version_ID";
                }
                else if (baseType == BaseId.Base2)
                {
                    return "P_ExtId_Base2_RadioStack_Version_ID";
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Second part of the radio stack version, read as ushort.
        /// </summary>
        private string RadioStackVersion2
        {
            get
            {
                if (baseType == BaseId.Base1)
                {
                    return "P_ExtId_Base1_RadioStack_Version_2_ID";
                }
                else if (baseType == BaseId.Base2)
                {
                    return "P_ExtId_Base2_RadioStack_Version_2_ID";
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Brand label ID, read as a single ushort value.
        /// </summary>
        private string BrandLabel
        {
            get
            {
                if (baseType == BaseId.Base1)
                {
                    return "P_ExtId_Base1_BRANDLABEL_ID";
                }
                else if (baseType == BaseId.Base2)
                {
                    return "P_ExtId_Base2_BRANDLABEL_ID";
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Data signature ID, read as a single ushort value.
        /// </summary>
        private string DataSignature
        {
            get
            {
                if (baseType == BaseId.Base1)
                {
                    return "P_ExtId_Base1_DATASIG_ID";
                }
                else if (baseType == BaseId.Base2)
                {
                    return "P_ExtId_Base2_DATASIG_ID";
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Header signature ID, read as a single ushort value.
        /// </summary>
        private string HeaderSignature
        {
            get
            {
                if (baseType == BaseId.Base1)
                {
                    return "P_ExtId_Base1_HEADERSIG_ID";
                }
                else if (baseType == BaseId.Base2)
                {
                    return "P_ExtId_Base2_HEADERSIG_ID";
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Project signature ID; like every other ID property, it returns null unless baseType is
        /// Base1 or Base2.
        /// </summary>
        private string ProjectSignature
        {
            get
            {
                if (baseType == BaseId.Base1)
                {
                    return "P_ExtId_Base1_PROJECTSIG_ID";
                }
                else if (baseType == BaseId.Base2)
                {
                    return "P_ExtId_Base2_PROJECTSIG_ID";
                }
                else
                {
                    return null;
                }
            }
        }
    }
}
