/*
 * Collects fixed strings in one place: parameter identifiers ending in _ID, element and attribute
 * names (some carrying a cop: or fdt: prefix), table and dataset names, XPath fragments, schema
 * file names and single punctuation characters. The class has no state and no methods. Each member
 * is a public const fixed at compile time, so nothing has to be initialised and no call order
 * applies.
 */
using System;

namespace ModbusCommDTM
{
    /// <summary>
    /// Because every member is const, the C# compiler copies each value into the code that reads
    /// it. After changing a value here, every assembly that uses it must be recompiled, or it keeps
    /// the old text.
    /// </summary>
    public static class Literal2
    {
        /// <summary>
        /// Each identifier in this family holds text equal to its own field name. Renaming the
        /// field does not change the string, so stored data keyed by the old text still matches.
        /// </summary>
        public const string P_Config_ID = "P_Config_ID";
        public const string Baudrates = "Baudrates";
        public const string SupportedBaudrate = "SupportedBaudrate";
        public const string baudrate = "baudrate";
        public const string P_AvailDevice_ID = "P_AvailDevice_ID";
        /// <summary>
        /// The value uses hyphens and spaces that the field name cannot hold. Any exact comparison
        /// has to use this spelling, not the field name.
        /// </summary>
        public const string USBDevices = "USB-Devices";
        public const string USBtoCANOpen_Communication_DTM = "USB-to-CANopen Communication DTM";
        public const string CANDevice = "CANDevice";

        public const string P_LogMode_ID = "P_LogMode_ID";

        public const string hardwareId = "hardwareId";
        public const string ReplacePattern = "X1";
        /// <summary>
        /// The capitalised text matches what bool.ToString() returns for true, so a case-sensitive
        /// comparison against it succeeds for that output and fails for "true".
        /// </summary>
        public const string True = "True";
        public const string USBDevicesNames = "USB-Devices-Names";
        public const string deviceDescription = "deviceDescription";
        public const string DTM = "DTM";

        public const string P_FlagWizardAdvancedTab_ID = "P_FlagWizardAdvancedTab_ID";
        public const string Status = "Status";
        public const string State = "State";
        public const string SDOCommChannel = "SDOCommChannel";
        public const string DataManager = "DataManager";
        public const string ParaHandler = "ParaHandler";
        public const string IDtmEvents = "IDtmEvents";

        /// <summary>
        /// These three single letters are the same letters that scomma, rcomma and acomma carry,
        /// without the trailing semicolon.
        /// </summary>
        public const string S = "S";
        public const string R = "R";
        public const string A = "A";

        public const string P_ParameterXml_ID = "P_ParameterXml_ID";

        public const string P_AddressTable_ID = "P_AddressTable_ID";
        public const string P_FlagDebugMode_ID = "P_FlagDebugMode_ID";

        public const string Address = "Address";
        public const string Name = "Name";
        public const string Vendor = "Vendor";
        public const string Online = "Online";
        public const string Offline = "Offline";

        public const string P_DefaultBaudrate_ID = "P_DefaultBaudrate_ID";
        public const string P_BaudRate_ID = "P_BaudRate_ID";
        public const string P_DefaultTimeout_ID = "P_DefaultTimeout_ID";
        public const string P_Timeout_ID = "P_Timeout_ID";

        /// <summary>
        /// The cop: part is stored inside the string itself. A name lookup done with this text
        /// matches only elements written with that exact prefix, not the same local name under
        /// another prefix or no prefix.
        /// </summary>
        public const string cop_Device = "cop:Device";
        public const string cop_CobIdSyncMessage = "cop:CobIdSyncMessage";
        public const string cop_CommunicationCyclePeriod = "cop:CommunicationCyclePeriod";
        public const string value = "value";
        public const string cop_SynchronousWindowLength = "cop:SynchronousWindowLength";
        public const string cop_GuardTime = "cop:GuardTime";
        public const string guardTime = "guardTime";
        public const string cop_LifeTimeFactor = "cop:LifeTimeFactor";
        public const string lifeTimeFactor = "lifeTimeFactor";
        public const string cop_CobIdTimeStampObject = "cop:CobIdTimeStampObject";
        public const string cop_CobIdEMCY = "cop:CobIdEMCY";
        public const string cop_InhibitTimeEMCY = "cop:InhibitTimeEMCY";
        public const string inhibitTimeEMCY = "inhibitTimeEMCY";
        public const string cop_ConsumerHeartbeatTimeList = "cop:ConsumerHeartbeatTimeList";
        public const string cop_ProducerHeartbeatTime = "cop:ProducerHeartbeatTime";
        public const string producerHeartbeatTime = "producerHeartbeatTime";
        public const string cop_SynchronousCounterOverflowValue = "cop:SynchronousCounterOverflowValue";
        public const string synchronousCounterOverflowValue = "synchronousCounterOverflowValue";
        public const string cop_EmergencyConsumerObject = "cop:EmergencyConsumerObject";
        public const string cop_ErrorBehaviorObject = "cop:ErrorBehaviorObject";
        public const string cop_SDOParameterList = "cop:SDOParameterList";
        public const string cop_PDOParameterList = "cop:PDOParameterList";
        public const string cop_PDOMappingList = "cop:PDOMappingList";
        public const string cop_ObjectScannerList = "cop:ObjectScannerList";
        public const string cop_ObjectDispatchingList = "cop:ObjectDispatchingList";
        public const string cop_NetworkManagement = "cop:NetworkManagement";

        public const string canNodeID = "canNodeID";
        public const string lssSupported = "lssSupported";
        public const string groupMessaging = "groupMessaging";
        public const string dynamicChannels = "dynamicChannels";
        public const string selfStartingDevice = "selfStartingDevice";
        public const string bootUpSlave = "bootUpSlave";

        /// <summary>
        /// Joining pieces with these constants gives text such as "S;" + "1" + ";" = "S;1;". An
        /// empty field written between two separators appears as the double semicolon held in
        /// commacomma.
        /// </summary>
        public const string scomma = "S;";
        public const string commacomma = ";;";
        public const string rcomma = "R;";
        public const string acomma = "A;";
        public const string comma = ";";

        public const string NewDataSet = "NewDataSet";
        public const string DeviceList = "DeviceList";

        public const string P_LogFile_ID = "P_LogFile_ID";
        public const string Logfiles_All_files = "Logfiles_All_files";
        public const string Specify_Logfile = "Specify_Logfile";

        public const string P_NbMsgSent_ID = "P_NbMsgSent_ID";
        public const string P_NbMsgRecv_ID = "P_NbMsgRecv_ID";
        public const string P_NbExcept_ID = "P_NbExcept_ID";
        public const string P_NbExceptTimeout_ID = "P_NbExceptTimeout_ID";
        public const string P_NbSDODownload_ID = "P_NbSDODownload_ID";
        public const string P_NbSDOUpload_ID = "P_NbSDOUpload_ID";
        public const string P_NbEMCYRcv_ID = "P_NbEMCYRcv_ID";
        public const string P_NbNMTMsg_ID = "P_NbNMTMsg_ID";
        public const string P_LogContent_ID = "P_LogContent_ID";

        public const string Table1 = "Table1";
        public const string Device = "Device";
        public const string WSTRING = "WSTRING";
        public const string ERROR = "ERROR";
        /// <summary>
        /// This value is identical to zero further down. Both hold the single character 0, so
        /// either can be compared against it with the same result.
        /// </summary>
        public const string number_0 = "0";
        public const string Systag = "Systag";

        public const string sdoRequestingDevice = "sdoRequestingDevice";
        public const string cop_DeviceParamList = "cop:DeviceParamList";
        /// <summary>
        /// This differs from cop_CommunicationCyclePeriod above only in the case of one letter. XML
        /// names are case-sensitive, so the two match different elements.
        /// </summary>
        public const string cop_communicationCyclePeriod = "cop:communicationCyclePeriod";
        /// <summary>
        /// The closing constant includes a trailing space. Wrapping the text abc gives "[abc] ", so
        /// whatever is appended next starts one space away.
        /// </summary>
        public const string leftbracket = "[";
        public const string rightbracket = "] ";

        public const string Systemtag = "Systemtag";
        public const string zero = "0";
        /// <summary>
        /// Placed around a tag value, the two halves form an XPath query. For example, xpath1_2 +
        /// "N1" + xpath2_2 gives /DeviceList/Device[Systemtag='N1']. A value that itself contains a
        /// single quote would end the quoted literal early.
        /// </summary>
        public const string xpath1_2 = "/DeviceList/Device[Systemtag='";
        public const string xpath2_2 = "']";
        public const string space = " ";
        /// <summary>
        /// Compared as plain text, this value must match exactly, including hyphens and letter
        /// case.
        /// </summary>
        public const string uuid = "5ACF9421-8950-4D76-845D-0DBA019A4944";
        public const string ConfigFile = "Config.xml";
        public const string star = "*";
        public const string colon = ":";
        public const string FDTChannel = "FDTChannel";
        public const string ModbusAccessData = "ModbusAccessData";
        public const string symbollesser = "<";
        public const string symbolbigger = ">";
        public const string exclamation_mark = "!";
        public const string question_mark = "?";
        public const string slash = "/";
        /// <summary>
        /// This is an absolute path rooted at a Devices element. That differs from the DeviceList
        /// root used by xpath1_2, so the two select from different document layouts.
        /// </summary>
        public const string Devices_Device = "/Devices/Device";
        /// <summary>
        /// Prefixed to one of the schema file names below, it gives text such as
        /// x-schema:FDTDataTypesSchema.xml.
        /// </summary>
        public const string xschema = "x-schema:";
        public const string FDTCANopenChannelParameterSchema = "FDTCANopenChannelParameterSchema.xml";
        public const string FDTDataTypesSchema = "FDTDataTypesSchema.xml";
        public const string FDTApplicationIdSchema = "FDTApplicationIdSchema.xml";

        /// <summary>
        /// Despite the name, the value is one line-feed character, not a backslash followed by n.
        /// The next constant holds a single backslash, which is escaped in the source.
        /// </summary>
        public const string backslashn = "\n";
        public const string backslash = "\\";
        /// <summary>
        /// Like the cop: names, these carry their fdt: prefix in the string, so matching depends on
        /// the document using that same prefix.
        /// </summary>
        public const string fdt_tag = "fdt:tag";
        public const string fdt_id = "fdt:id";
        public const string frameApplicationTag = "frameApplicationTag";

        public const string fdt_descriptor = "fdt:descriptor";
        public const string fdt_dataType = "fdt:dataType";
        public const string fdt_signalType = "fdt:signalType";
        public const string fdt_ChannelReferences = "fdt:ChannelReferences";

        public const string fdt_writeAccess = "fdt:writeAccess";
        public const string modbusDataTypes = "modbusDataTypes";
        public const string address = "address";
        public const string quantity = "quantity";
        public const string iecDataType = "iecDataType";
        public const string fdt_bitPosition = "fdt:bitPosition";
        public const string fdt_bitLength = "fdt:bitLength";
        public const string index = "index";
        public const string subIndex = "subIndex";
        public const string deviceParamValue = "deviceParamValue";
        public const string idref = "idref";
        public const string cop_MappingEntry = "cop:MappingEntry";
        public const string cop_SpecificError = "cop:SpecificError";

        public const string cop_ConsumerHeartbeatTime = "cop:ConsumerHeartbeatTime";
        public const string ON = "ON";
        public const string ProcessChannels = "ProcessChannels";
        /// <summary>
        /// The value has a space on each side of the dash. Joining A and B with it gives "A - B".
        /// </summary>
        public const string Seperator = " - ";
        public const string DeviceDownloadConfiguration = "DeviceDownloadConfiguration";
        public const string number_1 = "1";
        public const string cop_COBIdRx = "cop:COBIdRx";
        public const string cop_COBIdTx = "cop:COBIdTx";

        public const string cop_COBId = "cop:COBId";
        public const string cop_TransmissionType = "cop:TransmissionType";
        public const string cop_InhibitTime = "cop:InhibitTime";
        public const string cop_CompatibilityEntry = "cop:CompatibilityEntry";
        public const string cop_EventTimer = "cop:EventTimer";
        public const string cop_SyncStartValue = "cop:SyncStartValue";
        public const string cop_CanOpenCommunicationError = "cop:CanOpenCommunicationError";

        public const string Abort = "Abort";
        public const string Timeout = "Timeout";
        public const string Index = "Index";
        public const string Subindex = "Subindex";
        public const string communicationError = "communicationError";
        public const string specificError = "specificError";
        public const string scanObject = "scanObject";
        public const string consumerHeartbeatTime = "consumerHeartbeatTime";
        public const string applicationObject = "applicationObject";
        public const string dispatchObject = "dispatchObject";
        public const string number_2 = "2";


        /// <summary>
        /// This is the two-character text 00, not a number. A string comparison with "0" or "000"
        /// does not match it.
        /// </summary>
        public const string number_00 = "00";
        public const string cop_DataObject = "cop:DataObject";

        public const string cop_PDOMapping = "cop:PDOMapping";
        public const string cop_ScanObjectEntry = "cop:ScanObjectEntry";
        public const string cop_DispatchObjectEntry = "cop:DispatchObjectEntry";
        /// <summary>
        /// Lower-case text; a case-sensitive comparison with "HEX" or "Hex" fails.
        /// </summary>
        public const string hex = "hex";
    }
}
