// File:          GetSystemID.cs
// Description:   Firmware Update  - Content Information for FCT System ID command

using System;
using System.Text;
using System.Windows.Forms;

namespace KinosGUI.Firmware_Update.Firmware_Update_User_Controls
{
    // This class has the attributes for GetSystemID command (OPCODE - BA)   
    public class GetSystemID
    {
        /// <summary>
        /// Values of the presence flags of the system ID (Base1IsValid, Base2IsValid, RemoteFWPresent).
        /// </summary>
        public enum TRUEFALSE
        {
            FALSE = 0,
            TRUE = 1
        }

        /// <summary>
        /// These three holders are created once and only overwritten by DecodeGetSystemIDResponse.
        /// A field the decoder skips keeps its value from an earlier call, or null on a fresh
        /// instance.
        /// </summary>
        private GetSystemID_Remote_Data getSystemIdRemoteProperty = new GetSystemID_Remote_Data();
        private GetSystemID_Base1_Data getSystemIdBase1Property = new GetSystemID_Base1_Data();
        private GetSystemID_Base2_Data getSystemIdBase2Property = new GetSystemID_Base2_Data();

        public GetSystemID_Remote_Data GetSystemIDRemote
        {
            get
            {
                return getSystemIdRemoteProperty;
            }
        }
        public GetSystemID_Base1_Data GetSystemIDBase1
        {
            get
            {
                return getSystemIdBase1Property;
            }
        }
        public GetSystemID_Base2_Data GetSystemIDBase2
        {
            get
            {
                return getSystemIdBase2Property;
            }
        }

        /// <summary>
        /// Decode Get System ID response
        /// </summary>
        /// <param name="FWUpdateGetSysID"></param>
        public void DecodeGetSystemIDResponse(string FWUpdateGetSysID)
        {
            if (!string.IsNullOrEmpty(FWUpdateGetSysID))
            {
                // The response must hold at least 110 bytes, because the last index read is 109; a
                // shorter response throws IndexOutOfRangeException. A null or empty string leaves
                // every property as it was.
                byte[] getSysIDBytes = PacketManagement.ConvertHexStringToByteArray(FWUpdateGetSysID);
                int remoteFunctionalLevel = 0;

                //Block - 1 (Base 1)
                int base1IsValid = getSysIDBytes[3];
                // Only the flag values 0, 1 and 3 change behaviour. 0 skips the whole Base 1
                // block. 1 also decodes the firmware version. 3 skips the BLE stack, vendor ID and
                // functional level ID. Any other nonzero value decodes everything except the
                // firmware version.
                getSystemIdBase1Property.Base1IsValid = base1IsValid;

                string hexValue = "";
                int functionalLevel = 0;

                byte[] bytes = new byte[2];

                if (base1IsValid != (int)FwUpdateBaseState.NOT_RESPONDING)// if not empty
                {
                    // As per new requirement HW version major.minor -  Since minor can go more than 9 values are getting misinterpreted, so reverse the version major and minor
                    // Byte 5 is the major and byte 4 the minor, so a minor above 9 stays a
                    // separate component. For example, byte 4 = 0x0A and byte 5 = 0x01 give
                    // "1.10".
                    getSystemIdBase1Property.Base1HWVersion = new Version(getSysIDBytes[5], getSysIDBytes[4]).ToString();

                    // The same two bytes, major first, as four hex digits with the dash removed.
                    // For example, 0x01 and 0x0A give "010A". The comparison view highlights
                    // against this string.
                    bytes[0] = getSysIDBytes[5];
                    bytes[1] = getSysIDBytes[4];
                    hexValue = BitConverter.ToString(bytes);
                    if (hexValue.Contains("-"))//Replacing HEX value to highlight in comparison part
                    {
                        hexValue = hexValue.Replace("-", "");
                    }
                    getSystemIdBase1Property.HexFormatofBase1HWVersion = hexValue;//Hex value of Base1 HWVersion


                    // The firmware version is decoded only when the flag is exactly 1. For other
                    // nonzero flags, Base1FWVersion keeps its earlier value.
                    if (getSystemIdBase1Property.Base1IsValid == (int)FwUpdateBaseState.MAIN_FW_DEVICE)
                    {
                        getSystemIdBase1Property.Base1FWVersion = new Version(VersionDisplayof6Bytes(getSysIDBytes[6], getSysIDBytes[7], getSysIDBytes[8], getSysIDBytes[9], getSysIDBytes[10], getSysIDBytes[11])).ToString();
                    }

                    // As per new requirement version major.minor.ZHmajorZHminor.THmajorTHminor -  Since minor can go to more than 9 values are getting misinterpreted, so reversed the version major and minor
                    if (getSystemIdBase1Property.Base1IsValid != (int)FwUpdateBaseState.MAIN_LOADER_DETECTED)
                    {
                        // The BLE stack version is skipped when the flag is 3.
                        getSystemIdBase1Property.Base1BLEStack = new Version(VersionDisplayof6Bytes(getSysIDBytes[12], getSysIDBytes[13], getSysIDBytes[14], getSysIDBytes[15], getSysIDBytes[16], getSysIDBytes[17])).ToString();
                    }

                    // BLE Address  as 8 bytes:(MSB first - shows only 6 bytes - for displaying in standard format)
                    //  LSB 6 bytes is considered for Version display
                    if (getSystemIdBase1Property.Base1IsValid != (int)FwUpdateBaseState.NOT_RESPONDING)
                    {
                        // Bytes 18 to 23 arrive least significant first and are reversed for
                        // display as space-separated two-digit hex. For example, 11 22 33 44 55 66
                        // at 18 to 23 give "66 55 44 33 22 11".
                        byte[] bleaddr = new byte[] { getSysIDBytes[23], getSysIDBytes[22], getSysIDBytes[21], getSysIDBytes[20], getSysIDBytes[19], getSysIDBytes[18] };
                        getSystemIdBase1Property.Base1BLEAddress = String.Format("{0:X2} {1:X2} {2:X2} {3:X2} {4:X2} {5:X2}", bleaddr[0], bleaddr[1], bleaddr[2], bleaddr[3], bleaddr[4], bleaddr[5]);
                    }

                    // As per new requirement version major.minor.ZHmajorZHminor.THmajorTHminor -  Since minor can go to more than 9 values are getting misinterpreted, so reversed the version major and minor
                    // The loader version is decoded for any nonzero flag, including 3.
                    getSystemIdBase1Property.Base1PmtLoader = new Version(VersionDisplayof6Bytes(getSysIDBytes[24], getSysIDBytes[25], getSysIDBytes[26], getSysIDBytes[27], getSysIDBytes[28], getSysIDBytes[29])).ToString();


                    // As per new requirement Vendor ID major.minor -  Since minor can go more than 9 values are getting misinterpreted, so reverse the version major and minor
                    if (getSystemIdBase1Property.Base1IsValid != (int)FwUpdateBaseState.MAIN_LOADER_DETECTED)
                    {
                        // The vendor ID uses the same reversed major/minor pair as the HW version.
                        // For example, byte 30 = 2 and byte 31 = 1 give "1.2".
                        getSystemIdBase1Property.Base1VendorID = new Version(getSysIDBytes[31], getSysIDBytes[30]).ToString();
                    }

                    if (getSystemIdBase1Property.Base1IsValid != (int)FwUpdateBaseState.MAIN_LOADER_DETECTED)
                    {
                        // As per new requirement ZHMajor.ZHMinor.DECVALUE(Functional level ID)
                        // Dec value of Functional level ID looks like: 03 00 05 00  - Get the last two bytes to next integer variable in reverse order

                        // Byte 35 is the high byte of the level. For example, bytes 32 to 35 =
                        // 03 00 05 00 give 5, and the result is Version(0, 3, 5), shown as
                        // "0.3.5". Bytes 35 = 1 and 34 = 20 give 276.
                        functionalLevel = getSysIDBytes[35] * 256 + getSysIDBytes[34];
                        getSystemIdBase1Property.Base1FuncLevelID = new Version(getSysIDBytes[33], getSysIDBytes[32], functionalLevel).ToString();
                    }
                }
                //Block - 2 (Base 2)
                int base2IsValid = getSysIDBytes[37];
                // Base 2 uses the Base 1 layout shifted by 34 bytes: flag at 37, HW version at 38
                // and 39, firmware at 40 to 45, BLE stack at 46 to 51, address at 52 to 57, loader
                // at 58 to 63, vendor at 64 and 65, functional level at 66 to 69. The flag rules
                // are the same as for Base 1.
                getSystemIdBase2Property.Base2IsValid = base2IsValid;

                if (base2IsValid != (int)FwUpdateBaseState.NOT_RESPONDING)
                {
                    // As per new requirement HW version major.minor -  Since minor can go more than 9 values are getting misinterpreted, so reverse the version major and minor
                    getSystemIdBase2Property.Base2HWVersion = new Version(getSysIDBytes[39], getSysIDBytes[38]).ToString();

                    // The shared two-byte buffer is overwritten here, after the Base 1 hex string
                    // has already been built from it.
                    bytes[0] = getSysIDBytes[39];
                    bytes[1] = getSysIDBytes[38];
                    hexValue = BitConverter.ToString(bytes);
                    if (hexValue.Contains("-"))// Replacing HEX value for comparison
                    {
                        hexValue = hexValue.Replace("-", "");
                    }
                    getSystemIdBase2Property.HexFormatofBase2HWVersion = hexValue;// Hex value of Base2 HWVersion

                    // As per new requirement version major.minor.ZHmajorZHminor.THmajorTHminor -  Since minor can go to more than 9 values are getting misinterpreted, so reversed the version major and minor
                    if (getSystemIdBase2Property.Base2IsValid == (int)FwUpdateBaseState.MAIN_FW_DEVICE)
                    {
                        getSystemIdBase2Property.Base2FWVersion = new Version(VersionDisplayof6Bytes(getSysIDBytes[40], getSysIDBytes[41], getSysIDBytes[42], getSysIDBytes[43], getSysIDBytes[44], getSysIDBytes[45])).ToString();
                    }

                    // As per new requirement version major.minor.ZHmajorZHminor.THmajorTHminor -  Since minor can go to more than 9 values are getting misinterpreted, so reversed the version major and minor
                    if (getSystemIdBase2Property.Base2IsValid != (int)FwUpdateBaseState.MAIN_LOADER_DETECTED)
                    {
                        getSystemIdBase2Property.Base2BLEStack = new Version(VersionDisplayof6Bytes(getSysIDBytes[46], getSysIDBytes[47], getSysIDBytes[48], getSysIDBytes[49], getSysIDBytes[50], getSysIDBytes[51])).ToString();
                    }

                    // BLE Address  as 8 bytes:(MSB first - showing only 6 bytes - for displaying in standard format)
                    //  LSB 6 bytes is considered for Version display
                    if (getSystemIdBase2Property.Base2IsValid != (int)FwUpdateBaseState.NOT_RESPONDING)
                    {
                        byte[] bleaddr = new byte[] { getSysIDBytes[57], getSysIDBytes[56], getSysIDBytes[55], getSysIDBytes[54], getSysIDBytes[53], getSysIDBytes[52] };
                        getSystemIdBase2Property.Base2BLEAddress = String.Format("{0:X2} {1:X2} {2:X2} {3:X2} {4:X2} {5:X2}", bleaddr[0], bleaddr[1], bleaddr[2], bleaddr[3], bleaddr[4], bleaddr[5]);
                    }

                    // As per new requirement version major.minor.ZHmajorZHminor.THmajorTHminor -  Since minor can go to more than 9 values are getting misinterpreted, so reversed the version major and minor
                    getSystemIdBase2Property.Base2PmtLoader = new Version(VersionDisplayof6Bytes(getSysIDBytes[58], getSysIDBytes[59], getSysIDBytes[60], getSysIDBytes[61], getSysIDBytes[62], getSysIDBytes[63])).ToString();


                    // As per new requirement Vendor ID major.minor -  Since minor can go more than 9 values are getting misinterpreted, so reverse the version major and minor
                    if (getSystemIdBase2Property.Base2IsValid != (int)FwUpdateBaseState.MAIN_LOADER_DETECTED)
                    {
                        getSystemIdBase2Property.Base2VendorID = new Version(getSysIDBytes[65], getSysIDBytes[64]).ToString();
                    }


                    if (getSystemIdBase2Property.Base2IsValid != (int)FwUpdateBaseState.MAIN_LOADER_DETECTED)
                    {
                        // As per new requirement ZHMajor.ZHMinor.DECVALUE(Functional level ID)
                        // Dec value of Functional level ID looks like: 03 00 05 00  - Get the last two bytes to next integer variable in reverse order

                        // For example, bytes 66 to 69 = 03 00 05 00 give Version(0, 3, 5), shown
                        // as "0.3.5".
                        functionalLevel = getSysIDBytes[69] * 256 + getSysIDBytes[68];
                        getSystemIdBase2Property.Base2FuncLevelID = new Version(getSysIDBytes[67], getSysIDBytes[66], functionalLevel).ToString();
                    }
                }

                //Block - 3 (Remote)
                // The remote block starts at byte 71, again 34 bytes after Base 2. Unlike the base
                // blocks, its HW version, BLE stack, address, loader, vendor ID and functional
                // level ID are decoded whatever the flag value.
                getSystemIdRemoteProperty.RemoteFWPresent = getSysIDBytes[71];

                // As per new requirement HW version major.minor -  Since minor can go more than 9 values are getting misinterpreted, so reverse the version major and minor
                getSystemIdRemoteProperty.RemoteHWVersion = new Version(getSysIDBytes[73], getSysIDBytes[72]).ToString();

                bytes[0] = getSysIDBytes[73];
                bytes[1] = getSysIDBytes[72];
                hexValue = BitConverter.ToString(bytes);
                if (hexValue.Contains("-"))
                {
                    hexValue = hexValue.Replace("-", "");
                }
                getSystemIdRemoteProperty.HexFormatofRemoteHWVersion = hexValue;

                {


                    // As per new requirement version major.minor.ZHmajorZHminor.THmajorTHminor -  Since minor can go to more than 9 values are getting misinterpreted, so reversed the version major and minor
                    // The firmware version (74 to 79) and the KCF version (92 to 97) are decoded
                    // only when the flag is exactly 1. Otherwise they keep their earlier values.
                    if (getSystemIdRemoteProperty.RemoteFWPresent == (int)RemoteInformation.REMOTE_STATE.STATUS_REMOTE_IN_APPLICATION)
                    {
                        getSystemIdRemoteProperty.RemoteFWVersion = new Version(VersionDisplayof6Bytes(getSysIDBytes[74], getSysIDBytes[75], getSysIDBytes[76], getSysIDBytes[77], getSysIDBytes[78], getSysIDBytes[79])).ToString();
                    }

                    // As per new requirement version major.minor.ZHmajorZHminor.THmajorTHminor -  Since minor can go to more than 9 values are getting misinterpreted, so reversed the version major and minor
                    getSystemIdRemoteProperty.RemoteBLEStack = new Version(VersionDisplayof6Bytes(getSysIDBytes[80], getSysIDBytes[81], getSysIDBytes[82], getSysIDBytes[83], getSysIDBytes[84], getSysIDBytes[85])).ToString();

                    // BLE Address  as 8 bytes:(MSB first - showing only 6 bytes - for displaying in standard format)
                    //  LSB 6 bytes is considered for Version display

                    byte[] bleaddr = new byte[] { getSysIDBytes[91], getSysIDBytes[90], getSysIDBytes[89], getSysIDBytes[88], getSysIDBytes[87], getSysIDBytes[86]};
                    // Bytes 86 to 91 are reversed so the most significant byte prints first, as in
                    // the base blocks.
                    getSystemIdRemoteProperty.RemoteBLEAddress = String.Format("{0:X2} {1:X2} {2:X2} {3:X2} {4:X2} {5:X2}", bleaddr[0],bleaddr[1],bleaddr[2],bleaddr[3],bleaddr[4],bleaddr[5]);

                    // As per new requirement version major.minor.ZHmajorZHminor.THmajorTHminor -  Since minor can go to more than 9 values are getting misinterpreted, so reversed the version major and minor
                    if (getSystemIdRemoteProperty.RemoteFWPresent == (int)RemoteInformation.REMOTE_STATE.STATUS_REMOTE_IN_APPLICATION)
                    {
                        getSystemIdRemoteProperty.RemoteKCF = new Version(VersionDisplayof6Bytes(getSysIDBytes[92], getSysIDBytes[93], getSysIDBytes[94], getSysIDBytes[95], getSysIDBytes[96], getSysIDBytes[97])).ToString();
                    }

                    // As per new requirement version major.minor.ZHmajorZHminor.THmajorTHminor -  Since minor can go to more than 9 values are getting misinterpreted, so reversed the version major and minor
                    getSystemIdRemoteProperty.RemotePmtLoader = new Version(VersionDisplayof6Bytes(getSysIDBytes[98], getSysIDBytes[99], getSysIDBytes[100], getSysIDBytes[101], getSysIDBytes[102], getSysIDBytes[103])).ToString();


                    // As per new requirement Vendor ID major.minor -  Since minor can go more than 9 values are getting misinterpreted, so reverse the version major and minor
                    getSystemIdRemoteProperty.RemoteVendorID = new Version(getSysIDBytes[105], getSysIDBytes[104]).ToString();

                    // As per new requirement ZHMajor.ZHMinor.DECVALUE(Functional level ID)
                    // Dec value of Functional level ID looks like: 03 00 05 00  - For three byte version - Get the last two bytes to second integer variable in reverse order
                    // As in the base blocks, byte 109 is the high byte of the level. For example,
                    // bytes 106 to 109 = 03 00 05 00 give "0.3.5".
                    remoteFunctionalLevel = getSysIDBytes[109] * 256 + getSysIDBytes[108];
                    getSystemIdRemoteProperty.RemoteFuncLevelID = new Version(getSysIDBytes[107], getSysIDBytes[106], remoteFunctionalLevel).ToString();
                }
            }
        }


        /// <summary>
        /// This function modify input  to display in standard format
        /// </summary>
        /// <param name="major"></param>
        /// <param name="minor"></param>
        /// <param name="ZHigh"></param>
        /// <param name="ZLow"></param>
        /// <param name="THigh"></param>
        /// <param name="TLow"></param>
        /// <returns>Display</returns>
        private string VersionDisplayof6Bytes(byte major, byte minor, byte ZHigh, byte ZLow, byte THigh, byte TLow)
        {
            // Each byte is printed in decimal with at least two digits, and the Z and T pairs are
            // joined into one component. For example, (1, 2, 3, 4, 5, 6) gives "01.02.0304.0506".
            // A byte above 99 prints three digits, so (1, 2, 100, 5, 0, 0) gives
            // "01.02.10005.0000". Even 255 in every byte gives at most 255255 per component, which
            // stays within the int range that Version requires.
            return string.Format("{0:D2}.{1:D2}.{2:D2}{3:D2}.{4:D2}{5:D2}", major, minor,
                ZHigh, ZLow, THigh, TLow);
        }
        /// <summary>
        /// This function modify input  to display in HEX format
        /// </summary>
        /// <param name="value"></param>
        /// <returns>HEXString</returns>
        public static string GetHexStringFrom8Byte(object value)
        {
            // BitConverter.GetBytes follows the machine byte order, so on a little-endian host the
            // least significant byte prints first. "{0:X}" does not pad, so 0x0102 gives "2 1 0 0
            // 0 0 0 0". Convert.ToUInt64 throws for negative or non-numeric input.
            var bytes = BitConverter.GetBytes(Convert.ToUInt64(value));
            return string.Format("{0:X} {1:X} {2:X} {3:X} {4:X} {5:X} {6:X} {7:X}",
                bytes[0], bytes[1], bytes[2], bytes[3],
                bytes[4], bytes[5], bytes[6], bytes[7]);
        }
    }
    /// <summary>
    /// This class has the attributes for GET SYSTEM ID related to Remote data
    /// </summary>
    public class GetSystemID_Remote_Data
    {
        /// <summary>
        /// This holds the decoded remote fields as display strings. It has one extra field compared
        /// with the base holders, the KCF version.
        /// </summary>
        private string HWVersion;
        private string HWVersionInHexFormat;
        private string FWVersion;
        private string BLEStackVersion;
        private string KCFVersion;
        private string BLEAddress;
        private string PmtLoader;
        private string VendorID;
        private string FuncLevelID;
        private int RemoteFirmwarePresent;
        /// <summary>
        /// This is the raw flag byte from offset 71. Only the value 1 enables the firmware and KCF
        /// version fields.
        /// </summary>
        public int RemoteFWPresent
        {
            get
            {
                return RemoteFirmwarePresent;

            }
            set
            {
                RemoteFirmwarePresent = value;
            }
        }
        public string HexFormatofRemoteHWVersion
        {
            get
            {
                return HWVersionInHexFormat;

            }
            set
            {
                HWVersionInHexFormat = value;
            }
        }
        public string RemoteHWVersion
        {
            get
            {
                return HWVersion;

            }
            set
            {
                HWVersion = value;
            }
        }
        public string RemoteFWVersion
        {
            get
            {
                return FWVersion;

            }
            set
            {
                FWVersion = value;
            }
        }
        public string RemoteBLEStack
        {
            get
            {
                return BLEStackVersion;

            }
            set
            {
                BLEStackVersion = value;
            }
        }
        public string RemoteBLEAddress
        {
            get
            {
                return BLEAddress;

            }
            set
            {
                BLEAddress = value;
            }
        }
        public string RemoteKCF
        {
            get
            {
                return KCFVersion;

            }
            set
            {
                KCFVersion = value;
            }
        }
        public string RemotePmtLoader
        {
            get
            {
                return PmtLoader;

            }
            set
            {
                PmtLoader = value;
            }
        }
        public string RemoteVendorID
        {
            get
            {
                return VendorID;

            }
            set
            {
                VendorID = value;
            }
        }
        public string RemoteFuncLevelID
        {
            get
            {
                return FuncLevelID;

            }
            set
            {
                FuncLevelID = value;
            }
        }
    }
    /// <summary>
    /// This class has the attributes for GET SYSTEM ID related to Base1 data
    /// </summary> 
    public class GetSystemID_Base1_Data
    {
        /// <summary>
        /// This holds the decoded Base 1 fields as display strings, set only by
        /// DecodeGetSystemIDResponse.
        /// </summary>
        private string HWVersion;
        private string HWVersionInHexFormat;
        private string FWVersion;
        private string BLEStackVersion;
        private string BLEAddress;
        private string PmtLoader;
        private string VendorID;
        private string FuncLevelID;
        private int IsBase1Valid;
        /// <summary>
        /// This is the raw flag byte from offset 3. 0 means the rest of this holder was not touched
        /// by the last decode.
        /// </summary>
        public int Base1IsValid
        {
            get
            {
                return IsBase1Valid;

            }
            set
            {
                IsBase1Valid = value;
            }
        }
        public string HexFormatofBase1HWVersion
        {
            get
            {
                return HWVersionInHexFormat;

            }
            set
            {
                HWVersionInHexFormat = value;
            }
        }
        public string Base1HWVersion
        {
            get
            {
                return HWVersion;

            }
            set
            {
                HWVersion = value;
            }
        }
        public string Base1FWVersion
        {
            get
            {
                return FWVersion;

            }
            set
            {
                FWVersion = value;
            }
        }
        public string Base1BLEStack
        {
            get
            {
                return BLEStackVersion;

            }
            set
            {
                BLEStackVersion = value;
            }
        }
        public string Base1BLEAddress
        {
            get
            {
                return BLEAddress;

            }
            set
            {
                BLEAddress = value;
            }
        }
        public string Base1PmtLoader
        {
            get
            {
                return PmtLoader;

            }
            set
            {
                PmtLoader = value;
            }
        }
        public string Base1VendorID
        {
            get
            {
                return VendorID;

            }
            set
            {
                VendorID = value;
            }
        }
        public string Base1FuncLevelID
        {
            get
            {
                return FuncLevelID;

            }
            set
            {
                FuncLevelID = value;
            }
        }
    }
    /// <summary>
    /// This class has the attributes for GET SYSTEM ID related to Base2 data
    /// </summary> 
    public class GetSystemID_Base2_Data
    {
        /// <summary>
        /// This holds the decoded Base 2 fields as display strings, set only by
        /// DecodeGetSystemIDResponse.
        /// </summary>
        private string HWVersion;
        private string HWVersionInHexFormat;
        private string FWVersion;
        private string BLEStackVersion;
        private string BLEAddress;
        private string PmtLoader;
        private string VendorID;
        private string FuncLevelID;
        private int IsBase2Valid;
        /// <summary>
        /// This is the raw flag byte from offset 37, with the same meaning as Base1IsValid.
        /// </summary>
        public int Base2IsValid
        {
            get
            {
                return IsBase2Valid;

            }
            set
            {
                IsBase2Valid = value;
            }
        }
        public string HexFormatofBase2HWVersion
        {
            get
            {
                return HWVersionInHexFormat;

            }
            set
            {
                HWVersionInHexFormat = value;
            }
        }
        public string Base2HWVersion
        {
            get
            {
                return HWVersion;

            }
            set
            {
                HWVersion = value;
            }
        }
        public string Base2FWVersion
        {
            get
            {
                return FWVersion;

            }
            set
            {
                FWVersion = value;
            }
        }
        public string Base2BLEStack
        {
            get
            {
                return BLEStackVersion;

            }
            set
            {
                BLEStackVersion = value;
            }
        }
        public string Base2BLEAddress
        {
            get
            {
                return BLEAddress;

            }
            set
            {
                BLEAddress = value;
            }
        }
        public string Base2PmtLoader
        {
            get
            {
                return PmtLoader;

            }
            set
            {
                PmtLoader = value;
            }
        }
        public string Base2VendorID
        {
            get
            {
                return VendorID;

            }
            set
            {
                VendorID = value;
            }
        }
        public string Base2FuncLevelID
        {
            get
            {
                return FuncLevelID;

            }
            set
            {
                FuncLevelID = value;
            }
        }
    }
}
