/*
 * Turns a firmware-update failure code into a localized text and writes it into the "lbReason"
 * control of the page currently shown. The lookup is a fixed switch from each GetFailureReason
 * value to one string in the project resources, so the text's language follows the resource
 * culture active when the call runs. It reads two pieces of form state held elsewhere in the
 * FirmwareUpdate partial class: the currentPage field and the ServerDeviceBusyValue delay. Callers
 * must have set currentPage to a page implementing IPage before reporting a reason.
 */
using System.Windows.Forms;

using KinosGUI.Helpers;
using KinosGUI.Properties;
using System.Threading;

namespace KinosGUI.Firmware_Update
{
    public partial class FirmwareUpdate : Form
    {
        /// <summary>
        /// This function displays on the current page the localized message matching the reason for failure
        /// </summary>
        private void GetFailureReasonFromDeviceComparisonWindow(GetFailureReason failureReason)
        {
            // The as cast yields null rather than throwing when currentPage is not an IPage; each
            // case that sets the label dereferences it, so only the busy case and unlisted reasons
            // tolerate such a page.
            IPage currentPageInterface = currentPage as IPage;
            // Each matching case replaces the label text rather than appending to it, so only the
            // latest reported reason stays visible.
            switch (failureReason)
            {
                // SetControl receives the control name and the text; how the name "lbReason" is
                // resolved to a control is up to the page's IPage implementation.
                case GetFailureReason.Battery:
                    currentPageInterface.SetControl("lbReason", Resources.FW_Update_FailureReason_BatteryLow);
                    break;
                case GetFailureReason.IncorrectSequenceNumber:
                    currentPageInterface.SetControl("lbReason", Resources.FW_Update_FailureReason_IncorrectSequenceNumber);
                    break;
                case GetFailureReason.ErrorWritingToFlashMemoryOrSRAM:
                    currentPageInterface.SetControl("lbReason", Resources.FW_Update_FailureReason_ErrorFlashMemory);
                    break;
                case GetFailureReason.EraseError:
                    currentPageInterface.SetControl("lbReason", Resources.FW_Update_FailureReason_EraseError);
                    break;
                // This case and the next each cover a wrong CRC or a wrong length, yet each maps
                // to a single message whose resource name mentions only the CRC.
                case GetFailureReason.IncorrectRAMLoaderCRCOrLength:
                    currentPageInterface.SetControl("lbReason", Resources.FW_Update_FailureReason_IncorrectRAMLoaderCRC);
                    break;
                case GetFailureReason.IncorrectFWCRCOrLength:
                    currentPageInterface.SetControl("lbReason", Resources.FW_Update_FailureReason_IncorrectFWCRC);
                    break;
                case GetFailureReason.UnableToSwitchToFWUpdateMode:
                    currentPageInterface.SetControl("lbReason", Resources.FW_Update_FailureReason_UnableToSwitchFWUpdateMode);
                    break;
                case GetFailureReason.InconsistentData:
                    currentPageInterface.SetControl("lbReason", Resources.FW_Update_FailureReason_InconsistentData);
                    break;
                // Busy is the one listed reason that shows no text: the calling thread is blocked
                // for ServerDeviceBusyValue and the label keeps what it held before. If this runs
                // on the form's UI thread, the window does not repaint or respond until the wait
                // ends.
                case GetFailureReason.ServerDeviceBusy:
                    Thread.Sleep(ServerDeviceBusyValue);
                    break;
                // From here on, each BaseUpdateError member maps one-to-one to the resource whose
                // name is FW_Update_FailureReason_ followed by the same member name.
                case GetFailureReason.BaseUpdateErrorBaseCannotSwitchToFWUpdateMode:
                    currentPageInterface.SetControl("lbReason", Resources.FW_Update_FailureReason_BaseUpdateErrorBaseCannotSwitchToFWUpdateMode);
                    break;
                case GetFailureReason.BaseUpdateErrorUC2NotResponding:
                    currentPageInterface.SetControl("lbReason", Resources.FW_Update_FailureReason_BaseUpdateErrorUC2NotResponding);
                    break;
                case GetFailureReason.BaseUpdateErrorUnknownFrame:
                    currentPageInterface.SetControl("lbReason", Resources.FW_Update_FailureReason_BaseUpdateErrorUnknownFrame);
                    break;
                case GetFailureReason.BaseUpdateErrorFrameCRCError:
                    currentPageInterface.SetControl("lbReason", Resources.FW_Update_FailureReason_BaseUpdateErrorFrameCRCError);
                    break;
                case GetFailureReason.BaseUpdateErrorIncorrectSequenceNumber:
                    currentPageInterface.SetControl("lbReason", Resources.FW_Update_FailureReason_BaseUpdateErrorIncorrectSequenceNumber);
                    break;
                case GetFailureReason.BaseUpdateErrorFrameLengthIsNotCorrect:
                    currentPageInterface.SetControl("lbReason", Resources.FW_Update_FailureReason_BaseUpdateErrorFrameLengthIsNotCorrect);
                    break;
                case GetFailureReason.BaseUpdateErrorConsistencyOfTheFrameReceivedByTheBase:
                    currentPageInterface.SetControl("lbReason", Resources.FW_Update_FailureReason_BaseUpdateErrorConsistencyOfTheFrameReceivedByTheBase);
                    break;
                case GetFailureReason.BaseUpdateErrorHexLineLengthError:
                    currentPageInterface.SetControl("lbReason", Resources.FW_Update_FailureReason_BaseUpdateErrorHexLineLengthError);
                    break;
                case GetFailureReason.BaseUpdateErrorHexLineChecksumError:
                    currentPageInterface.SetControl("lbReason", Resources.FW_Update_FailureReason_BaseUpdateErrorHexLineChecksumError);
                    break;
                case GetFailureReason.BaseUpdateErrorIncorrect:
                    currentPageInterface.SetControl("lbReason", Resources.FW_Update_FailureReason_BaseUpdateErrorIncorrect);
                    break;
                case GetFailureReason.BaseUpdateErrorDataLengthIsNotInAccordanceWithTheTarget:
                    currentPageInterface.SetControl("lbReason", Resources.FW_Update_FailureReason_BaseUpdateErrorDataLengthIsNotInAccordanceWithTheTarget);
                    break;
                case GetFailureReason.BaseUpdateErrorUnableToWriteTheTargetMemory:
                    currentPageInterface.SetControl("lbReason", Resources.FW_Update_FailureReason_BaseUpdateErrorUnableToWriteTheTargetMemory);
                    break;
                case GetFailureReason.BaseUpdateErrorEraseFlashError:
                    currentPageInterface.SetControl("lbReason", Resources.FW_Update_FailureReason_BaseUpdateErrorEraseFlashError);
                    break;
                case GetFailureReason.BaseUpdateErrorIncorrectFileSize:
                    currentPageInterface.SetControl("lbReason", Resources.FW_Update_FailureReason_BaseUpdateErrorIncorrectFileSize);
                    break;
                case GetFailureReason.BaseUpdateErrorIncorrectFileCRC:
                    currentPageInterface.SetControl("lbReason", Resources.FW_Update_FailureReason_BaseUpdateErrorIncorrectFileCRC);
                    break;
                case GetFailureReason.BaseUpdateErrorRemoteBaseCommunicationLinkFailure:
                    currentPageInterface.SetControl("lbReason", Resources.FW_Update_FailureReason_BaseUpdateErrorRemoteBaseCommunicationLinkFailure);
                    break;
                // Any other value, including a numeric value cast to the enum without a member,
                // leaves lbReason unchanged, so the page keeps its earlier or initial text.
                default:
                    break;
            }
        }
    }
}
