/*
 * Holds the shared string constants for the DTM. Some are suffixes appended to a DTM instance GUID
 * to form keys for the global data manager, and some are parameter IDs passed to the data manager.
 * The rest are text fragments used to build messages and path queries. Since every member is
 * const, each value is compiled into the code that uses it, so a change needs a rebuild of every
 * assembly that reads it.
 */
using System.Resources;

namespace ModbusCommDTM
{
    public static class Literal
    {
        /// <summary>
        /// Key suffixes: PageRuntime.Init builds a key such as guid + DTM, and a lookup finds an
        /// entry only under exactly the same concatenated string.
        /// </summary>
        public const string DTM             = "DTM";
        public const string ChannelPath     = "ChannelPath";
        public const string CommChannel     = "CommChannel";
        /// <summary>
        /// Parameter IDs handed to DataManagement.GetParameterData; the log file and log mode IDs
        /// also appear as ParameterId values set on the controls of PageRuntime.
        /// </summary>
        public const string P_InstallPath_ID= "P_InstallPath_ID";
        public const string DataManager     = "DataManager";
        public const string FdtContainer    = "FdtContainer";
        public const string ParaHandler     = "ParaHandler";
        public const string IDtmEvents      = "IDtmEvents";
        public const string PrivateDialog   = "PrivateDialog";


        public const string Pointer_to_DTM_could_not_be_initalized = "Pointer to DTM could not be initalized";

        public const string Address         = "Address";
        public const string Name            = "Name";
        public const string Vendor          = "Vendor";

        public const string Systag          = "Systag";
        public const string Systemtag       = "Systemtag";
        public const string DeviceTag       = "DeviceTag";
        /// <summary>
        /// The value contains a space, unlike the identifier.
        /// </summary>
        public const string InstanceName    = "Instance Name";
        public const string Device          = "Device";
        public const string blank           = " ";
        public const string Table1          = "Table1";
        public const string DeviceList      = "DeviceList";
        public const string NewDataSet      = "NewDataSet";

        /// <summary>
        /// Token that PageRuntime swaps for a drive or directory name with string.Replace; a
        /// localized message without these exact characters is shown unchanged.
        /// </summary>
        public const string ReplacePattern  = "X1";
        
        public const string P_FlagScanTab_ID= "P_FlagScanTab_ID";
        public const string P_Timeout_ID_Id = "P_Timeout_ID_Id";
        public const string P_RetryNb_ID_Id = "P_RetryNb_ID_Id";
        public const string P_FlagDebugMode_ID = "P_FlagDebugMode_ID";
        public const string P_AddressTable_ID = "P_AddressTable_ID";
        public const string P_LogFile_ID    = "P_LogFile_ID";
        public const string P_LogMode_ID    = "P_LogMode_ID";

        // Monitoring parameter
        public const string P_NbMsgSent_ID  = "P_NbMsgSent_ID";
        public const string P_NbMsgRecv_ID  = "P_NbMsgRecv_ID";
        public const string P_NbExcept_ID   = "P_NbExcept_ID";
        public const string P_NbExceptTimeout_ID = "P_NbExceptTimeout_ID";
        public const string P_LogContent_ID = "P_LogContent_ID";

        public const string number_0        = "0";
        public const string number_1        = "1";

        public const string SelectSingle    = "S"; // not localizable
        public const string SelectRange     = "R"; // not localizable
        public const string SelectAll       = "A"; // not localizable
        public const string ERROR           = "E"; // not localizable

        public const string Semicolon       = ";";
        public const string DoubleSemicolon = ";;";

        public const string squared_bracket_open  = "[";
        public const string squared_bracket_close = "]";
        public const string squared_bracket_close_blank = "] ";
        public const string singlequote           = "'";

        /// <summary>
        /// Reads as the start of an XPath predicate; a caller must append the tag value, then
        /// singlequote and squared_bracket_close, to complete it.
        /// </summary>
        public const string DeviceList_Device_Systemtag = "/DeviceList/Device[Systemtag='";
        public const string WSTRING = "WSTRING";
        /// <summary>
        /// Unlike the other P_ IDs, PageRuntime appends this one to the GUID as a global data
        /// manager key and unboxes the entry as a bool.
        /// </summary>
        public const string P_FlagSilentMode_ID = "P_FlagSilentMode_ID";
    }
}
