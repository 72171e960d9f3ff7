// Stand-in for the type library of the Modbus TCP communication DTM core (MBTCP_InterfacesLib).
// Declarations only: the members the GUI calls. The core stand-in in stubs/FdtFrame implements them.
namespace MBTCP_InterfacesLib
{
    /// <summary>The Modbus TCP DTM core.</summary>
    public interface IMBTCP_Core
    {
        int IsPrivateDialogEnabled();
        void EnableGUIFunction(bool enable);
        string GetDTMVersion();
        object GetFDTContainer();
        object GetCommChannel();
    }

    /// <summary>The communication channel of the core.</summary>
    public interface IMBTCP_Channel
    {
        bool IsAddressTableInitialized();
        bool GetFlagDebugMode();
        void SetFlagDebugMode(bool debugMode);
        void SetChildDeviceAddress(string systemTag, string address);
        void InitAddressTable(string addressTable);
        int GetLogStatus();
        string GetConnectionCounters();
        int SetLogging(string logFile, short logMode);
        void ResetCounters();
        string GetParameter(string systemTag);
        int GetChannels(string systemTag);
        string GetChannelData(string systemTag, int channelNumber);
    }

    /// <summary>The co-class interface of the channel (same interface as IMBTCP_Channel).</summary>
    public interface MBTCP_Channel : IMBTCP_Channel
    {
    }
}
