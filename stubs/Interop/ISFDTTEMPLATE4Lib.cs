// Stand-in for the type library of the DTM-core template (ISFDTTEMPLATE4Lib) that the DTM core hands in.
// Declarations only: the members the GUIs and their framework call. The core stand-ins in stubs/FdtFrame implement them.
namespace ISFDTTEMPLATE4Lib
{
    /// <summary>The base interface of a DTM core.</summary>
    public interface IisFdtBaseDTM
    {
        string GetSystemTag();
    }

    /// <summary>Parameter access of a DTM core: each parameter has an id and an int handle; values travel as text.</summary>
    public interface IisFdtParameterHandler4
    {
        /// <summary>The handles of all parameters (int[]).</summary>
        object GetParameterHandleList();
        /// <summary>The handle of a parameter id (handles start at 1), 0 when unknown.</summary>
        int GetParameterHandle(string parameterId);
        string GetParameterId(int handle);
        /// <summary>The data type: String, Boolean, Int16, UInt16, Int32, UInt32, UInt64 or Enum.</summary>
        string GetParameterDataType(int handle);
        string GetParameterLabel(int handle);
        /// <summary>The enumeration as "value=text" entries (string[]), null when the parameter has none.</summary>
        object GetParameterEnumeration(int handle);
        string GetParameterValue(int handle);
        /// <summary>Writes a value; 1 = written.</summary>
        int SetParameterValue(int handle, string value);
    }
}

namespace ISFDTTEMPLATE4Lib
{
    /// <summary>The ActiveX messages a frame sends to a DTM GUI.</summary>
    public class ActiveXMessage
    {
        public enum eActiveXMessage
        {
            rtMessageStandardGUIuploadCorepInfoBeforeUploadCoreData = 1100,
            rtMessageStandardGUIinDCTobjectIsLocked,
            rtMessageStandardGUIinDCTobjectIsUnLocked,
            rtMessageStandardGUIdisabled,
            rtMessageStandardGUIenabled,
            rtMessageStandardGUIcloseSection,
            rtMessageStandardGUIopenSection,
            rtMessageStandardGUIshowWiringDiagram,
            rtMessageStandardUserInterfaceFirmwareUpdate,
            rtMessageStandardUserInterfaceOfflineCommunicationDialogClosed
        }
    }

    /// <summary>The connections of a device DTM to its communication DTMs.</summary>
    public interface IisFdtConnectionManagement
    {
        int GetConnectionCount();
        object GetConnectionByIndex(int index);
        /// <summary>The ids of the online connections (object[] of string).</summary>
        object GetOnlineConnections();
        void CloseConnectionByID(string connectionId);
    }

    /// <summary>The Modbus service of a connection; each call gives null or an error text.</summary>
    public interface IisFdtModbusSerialServiceInterface2
    {
        string ReadHoldingRegisters(ushort startAddress, ushort quantity, out string values);
        string ReadInputRegisters(ushort startAddress, ushort quantity, out string values);
        string WriteMultipleRegisters(ushort startAddress, string values);
        string ReadBasicDeviceIdentification(out string vendorName, out string productCode, out string revision);
        string ReadRegularDeviceIdentification(out string vendorUrl, out string productName, out string modelName, out string userApplicationName);
        string ReadDeviceIdentification(byte readDeviceIdCode, byte objectId, out byte conformityLevel, out System.Array objects);
        string PrivateModbus(string request, out string response);
        bool GetLastError(out string communicationError, out string errorCode, out string descriptor, out byte modbusException, out int serviceType, out bool isCommunicationError, out bool isModbusException);
    }
}
