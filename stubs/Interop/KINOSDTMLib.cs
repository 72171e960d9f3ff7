// Stand-in for the type library of the Kinos DTM core (KINOSDTMLib).
// Declarations only: the members the GUI calls. The core stand-in in stubs/FdtFrame implements them.
namespace KINOSDTMLib
{
    /// <summary>The Kinos DTM core.</summary>
    public interface IKinos
    {
        /// <summary>1 stops the core's state thread for a firmware update, 0 starts it again.</summary>
        void FirmwareUpdateStopThread(int stop);
        /// <summary>Gives "true" when the data set is locked.</summary>
        void CheckIfDataSetIsLocked(ref string isLocked);
        /// <summary>Switches the KCF version ("V1"/"V2"); error is null on success.</summary>
        void KCFVersionChanged(string newKcfVersion, out string error);
        /// <summary>Gives the password number index of a firmware package.</summary>
        void GetFirmwarePackageInfo(ref int index, ref string password);
        void NotifyFrameAboutDisconnection();
    }
}
