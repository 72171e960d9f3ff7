/*
 * Turns a firmware-update failure code reported for one device into a message on the current
 * progress page, and works out the totals that size the progress display.
 * GetFailureReasonFromDeviceUpdateProgress uses the failure code to pick a localized resource
 * string and the device-type string to pick the label and failure flag (isBase1Failed,
 * isBase2Failed or isRemoteFailed). TotalPercentCount adds up the entry counts of the HexFile
 * dictionaries that will be sent, weighted by which devices are present. TotalDevicesPresent
 * counts a device together with the other devices flagged as present. Both calculations read the
 * shared RemotePresent, Base1Present and Base2Present flags, and TotalPercentCount also reads
 * packageManifestVerify.cbTwoBaseFiles. They therefore reflect only the flag and dictionary
 * contents at the moment of the call.
 */
using KinosGUI.Firmware_Update;
using KinosGUI.Firmware_Update.Firmware_Update_User_Controls;
using System;
using System.Threading;
using System.Windows.Forms;
using KinosGUI.Helpers;

namespace KinosGUI.Firmware_Update
{
    public partial class FirmwareUpdate : Form
    {
        /// <summary>
        /// Handles one failure report with two choices: failureReason picks which
        /// FW_Update_FailureReason resource string to show, and deviceType picks where to show it.
        /// "Base1", "Base2" and "Remote" each write to their own label and set their own failure
        /// flag to true. Any other deviceType, including null, goes to the final else branch of the
        /// case. That branch disables every control on the progress page and writes the message to
        /// the remote label. This method only ever sets failure flags to true, so clearing them
        /// before a new update run has to happen outside it.
        /// </summary>
        private void GetFailureReasonFromDeviceUpdateProgress(GetFailureReason failureReason, string deviceType)
        {
            // The "as" cast yields null when currentPage does not implement IPage. Every case
            // except ServerDeviceBusy calls page.SetControl, so those cases depend on the current
            // page being an IPage.
            IPage page = this.currentPage as IPage;

            // The switch has no default branch. A failureReason not listed below changes no label
            // and sets no flag, and the method returns without any visible effect.
            switch (failureReason)
            {
                // Low battery on the device being updated. The message is the
                // FW_Update_FailureReason_BatteryLow resource.
                case GetFailureReason.Battery:

                    // String == compares by ordinal and is case-sensitive, so "base1" or " Base1"
                    // does not match here and falls through to the final else branch.
                    if (deviceType == "Base1")
                    {
                        // The first argument is the control name that SetControl looks up on the
                        // page. A name that does not match a control on the page therefore cannot
                        // show the message.
                        page.SetControl("lblBase1Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BatteryLow);
                        // Records that Base1 failed, so the rest of the class can tell which
                        // device stopped. Base2 and Remote have their own flags below.
                        isBase1Failed = true;
                    }
                    else if (deviceType == "Base2")
                    {
                        page.SetControl("lblBase2Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BatteryLow);
                        isBase2Failed = true;
                    }
                    else if (deviceType == "Remote")
                    {
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BatteryLow);
                        isRemoteFailed = true;
                    }
                    else
                    {
                        // Fallback for an unrecognised device type. The whole progress page is
                        // disabled first, and the failure text then goes to the remote label,
                        // because there is no device-specific label to use.
                        DisableAllUpdateProgressWindowControl(page);
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BatteryLow);
                    }

                    break;

                // A sequence-number mismatch during the transfer. The same three device routes
                // apply, using the IncorrectSequenceNumber resource.
                case GetFailureReason.IncorrectSequenceNumber:

                    if (deviceType == "Base1")
                    {
                        page.SetControl("lblBase1Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_IncorrectSequenceNumber);
                        isBase1Failed = true;
                    }
                    else if (deviceType == "Base2")
                    {
                        page.SetControl("lblBase2Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_IncorrectSequenceNumber);
                        isBase2Failed = true;
                    }
                    else if (deviceType == "Remote")
                    {
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_IncorrectSequenceNumber);
                        isRemoteFailed = true;
                    }
                    else
                    {
                        // The fallback runs in the same order as the other cases: disable the
                        // page, then show the message on the remote label.
                        DisableAllUpdateProgressWindowControl(page);
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_IncorrectSequenceNumber);
                        isRemoteFailed = true;
                    }

                    break;

                // A write to flash memory or SRAM failed. This case and the ones below repeat the
                // same device routing with a different resource string.
                case GetFailureReason.ErrorWritingToFlashMemoryOrSRAM:

                    if (deviceType == "Base1")
                    {
                        page.SetControl("lblBase1Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_ErrorFlashMemory);
                        isBase1Failed = true;
                    }
                    else if (deviceType == "Base2")
                    {
                        page.SetControl("lblBase2Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_ErrorFlashMemory);
                        isBase2Failed = true;
                    }
                    else if (deviceType == "Remote")
                    {
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_ErrorFlashMemory);
                        isRemoteFailed = true;
                    }
                    else
                    {
                        // Unknown device type: the page is disabled and the flash-memory error is
                        // shown on the remote label.
                        DisableAllUpdateProgressWindowControl(page);
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_ErrorFlashMemory);
                    }

                    break;

                // The device reported an erase error. The EraseError resource goes to the matching
                // device label.
                case GetFailureReason.EraseError:

                    if (deviceType == "Base1")
                    {
                        page.SetControl("lblBase1Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_EraseError);
                        isBase1Failed = true;
                    }
                    else if (deviceType == "Base2")
                    {
                        page.SetControl("lblBase2Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_EraseError);
                        isBase2Failed = true;
                    }
                    else if (deviceType == "Remote")
                    {
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_EraseError);
                        isRemoteFailed = true;
                    }
                    else
                    {
                        DisableAllUpdateProgressWindowControl(page);
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_EraseError);
                    }

                    break;

                // The RAM loader image was rejected for its CRC or length. The
                // IncorrectRAMLoaderCRC resource is shown for the reporting device.
                case GetFailureReason.IncorrectRAMLoaderCRCOrLength:

                    if (deviceType == "Base1")
                    {
                        page.SetControl("lblBase1Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_IncorrectRAMLoaderCRC);
                        isBase1Failed = true;
                    }
                    else if (deviceType == "Base2")
                    {
                        page.SetControl("lblBase2Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_IncorrectRAMLoaderCRC);
                        isBase2Failed = true;
                    }
                    else if (deviceType == "Remote")
                    {
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_IncorrectRAMLoaderCRC);
                        isRemoteFailed = true;
                    }
                    else
                    {
                        DisableAllUpdateProgressWindowControl(page);
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_IncorrectRAMLoaderCRC);
                    }

                    break;

                // The firmware image was rejected for its CRC or length. This case uses the
                // IncorrectFWCRC resource, which is separate from the RAM loader case above.
                case GetFailureReason.IncorrectFWCRCOrLength:

                    if (deviceType == "Base1")
                    {
                        page.SetControl("lblBase1Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_IncorrectFWCRC);
                        isBase1Failed = true;
                    }
                    else if (deviceType == "Base2")
                    {
                        page.SetControl("lblBase2Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_IncorrectFWCRC);
                        isBase2Failed = true;
                    }
                    else if (deviceType == "Remote")
                    {
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_IncorrectFWCRC);
                        isRemoteFailed = true;
                    }
                    else
                    {
                        DisableAllUpdateProgressWindowControl(page);
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_IncorrectFWCRC);
                    }

                    break;

                // The device did not switch into firmware-update mode. The message is routed like
                // the other device-specific failures.
                case GetFailureReason.UnableToSwitchToFWUpdateMode:

                    if (deviceType == "Base1")
                    {
                        page.SetControl("lblBase1Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_UnableToSwitchFWUpdateMode);
                        isBase1Failed = true;
                    }
                    else if (deviceType == "Base2")
                    {
                        page.SetControl("lblBase2Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_UnableToSwitchFWUpdateMode);
                        isBase2Failed = true;
                    }
                    else if (deviceType == "Remote")
                    {
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_UnableToSwitchFWUpdateMode);
                        isRemoteFailed = true;
                    }
                    else
                    {
                        DisableAllUpdateProgressWindowControl(page);
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_UnableToSwitchFWUpdateMode);
                    }

                    break;

                // Inconsistent data was reported. The InconsistentData resource goes to the label
                // chosen by deviceType.
                case GetFailureReason.InconsistentData:

                    if (deviceType == "Base1")
                    {
                        page.SetControl("lblBase1Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_InconsistentData);
                        isBase1Failed = true;
                    }
                    else if (deviceType == "Base2")
                    {
                        page.SetControl("lblBase2Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_InconsistentData);
                        isBase2Failed = true;
                    }
                    else if (deviceType == "Remote")
                    {
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_InconsistentData);
                        isRemoteFailed = true;
                    }
                    else
                    {
                        DisableAllUpdateProgressWindowControl(page);
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_InconsistentData);
                    }

                    break;

                // Busy is the one reason that shows nothing and sets no failure flag. Whichever
                // device reported it is left unmarked, and the method only waits.
                case GetFailureReason.ServerDeviceBusy:
                    // Thread.Sleep blocks the calling thread for the ServerDeviceBusyValue
                    // interval. No other work runs on that thread until it returns.
                    Thread.Sleep(ServerDeviceBusyValue);
                    break;

                // The BaseUpdateError codes below are still routed by deviceType, not by their
                // names. A "Remote" device type reporting one of them writes it to the remote
                // label and sets isRemoteFailed.
                case GetFailureReason.BaseUpdateErrorBaseCannotSwitchToFWUpdateMode:

                    if (deviceType == "Base1")
                    {
                        page.SetControl("lblBase1Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorBaseCannotSwitchToFWUpdateMode);
                        isBase1Failed = true;
                    }
                    else if (deviceType == "Base2")
                    {
                        page.SetControl("lblBase2Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorBaseCannotSwitchToFWUpdateMode);
                        isBase2Failed = true;
                    }
                    else if (deviceType == "Remote")
                    {
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorBaseCannotSwitchToFWUpdateMode);
                        isRemoteFailed = true;
                    }
                    else
                    {
                        DisableAllUpdateProgressWindowControl(page);
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorBaseCannotSwitchToFWUpdateMode);
                    }

                    break;

                // A base-side error saying the base's second microcontroller is not responding. It
                // is shown on whichever device label deviceType selects.
                case GetFailureReason.BaseUpdateErrorUC2NotResponding:

                    if (deviceType == "Base1")
                    {
                        page.SetControl("lblBase1Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorUC2NotResponding);
                        isBase1Failed = true;
                    }
                    else if (deviceType == "Base2")
                    {
                        page.SetControl("lblBase2Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorUC2NotResponding);
                        isBase2Failed = true;
                    }
                    else if (deviceType == "Remote")
                    {
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorUC2NotResponding);
                        isRemoteFailed = true;
                    }
                    else
                    {
                        DisableAllUpdateProgressWindowControl(page);
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorUC2NotResponding);
                    }

                    break;
                // The base received a frame it did not recognise. The UnknownFrame resource is
                // shown for the reporting device.
                case GetFailureReason.BaseUpdateErrorUnknownFrame:

                    if (deviceType == "Base1")
                    {
                        page.SetControl("lblBase1Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorUnknownFrame);
                        isBase1Failed = true;
                    }
                    else if (deviceType == "Base2")
                    {
                        page.SetControl("lblBase2Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorUnknownFrame);
                        isBase2Failed = true;
                    }
                    else if (deviceType == "Remote")
                    {
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorUnknownFrame);
                        isRemoteFailed = true;
                    }
                    else
                    {
                        DisableAllUpdateProgressWindowControl(page);
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorUnknownFrame);
                    }
                    break;

                // A frame failed its CRC check on the base side. This is separate from the
                // file-level CRC cases further down.
                case GetFailureReason.BaseUpdateErrorFrameCRCError:

                    if (deviceType == "Base1")
                    {
                        page.SetControl("lblBase1Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorFrameCRCError);
                        isBase1Failed = true;
                    }
                    else if (deviceType == "Base2")
                    {
                        page.SetControl("lblBase2Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorFrameCRCError);
                        isBase2Failed = true;
                    }
                    else if (deviceType == "Remote")
                    {
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorFrameCRCError);
                        isRemoteFailed = true;
                    }
                    else
                    {
                        DisableAllUpdateProgressWindowControl(page);
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorFrameCRCError);
                    }
                    break;

                // The base-side sequence-number error, kept apart from the IncorrectSequenceNumber
                // case above and using its own resource string.
                case GetFailureReason.BaseUpdateErrorIncorrectSequenceNumber:

                    if (deviceType == "Base1")
                    {
                        page.SetControl("lblBase1Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorIncorrectSequenceNumber);
                        isBase1Failed = true;
                    }
                    else if (deviceType == "Base2")
                    {
                        page.SetControl("lblBase2Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorIncorrectSequenceNumber);
                        isBase2Failed = true;
                    }
                    else if (deviceType == "Remote")
                    {
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorIncorrectSequenceNumber);
                        isRemoteFailed = true;
                    }
                    else
                    {
                        DisableAllUpdateProgressWindowControl(page);
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorIncorrectSequenceNumber);
                    }
                    break;

                // The frame length was reported as incorrect. The FrameLengthIsNotCorrect resource
                // goes to the chosen device label.
                case GetFailureReason.BaseUpdateErrorFrameLengthIsNotCorrect:

                    if (deviceType == "Base1")
                    {
                        page.SetControl("lblBase1Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorFrameLengthIsNotCorrect);
                        isBase1Failed = true;
                    }
                    else if (deviceType == "Base2")
                    {
                        page.SetControl("lblBase2Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorFrameLengthIsNotCorrect);
                        isBase2Failed = true;
                    }
                    else if (deviceType == "Remote")
                    {
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorFrameLengthIsNotCorrect);
                        isRemoteFailed = true;
                    }
                    else
                    {
                        DisableAllUpdateProgressWindowControl(page);
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorFrameLengthIsNotCorrect);
                    }
                    break;

                // A consistency error on a frame received by the base. It is routed in the same
                // way as the other base-side errors.
                case GetFailureReason.BaseUpdateErrorConsistencyOfTheFrameReceivedByTheBase:

                    if (deviceType == "Base1")
                    {
                        page.SetControl("lblBase1Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorConsistencyOfTheFrameReceivedByTheBase);
                        isBase1Failed = true;
                    }
                    else if (deviceType == "Base2")
                    {
                        page.SetControl("lblBase2Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorConsistencyOfTheFrameReceivedByTheBase);
                        isBase2Failed = true;
                    }
                    else if (deviceType == "Remote")
                    {
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorConsistencyOfTheFrameReceivedByTheBase);
                        isRemoteFailed = true;
                    }
                    else
                    {
                        DisableAllUpdateProgressWindowControl(page);
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorConsistencyOfTheFrameReceivedByTheBase);
                    }
                    break;

                // A hex-line length error. The message is shown for the device named by
                // deviceType.
                case GetFailureReason.BaseUpdateErrorHexLineLengthError:

                    if (deviceType == "Base1")
                    {
                        page.SetControl("lblBase1Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorHexLineLengthError);
                        isBase1Failed = true;
                    }
                    else if (deviceType == "Base2")
                    {
                        page.SetControl("lblBase2Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorHexLineLengthError);
                        isBase2Failed = true;
                    }
                    else if (deviceType == "Remote")
                    {
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorHexLineLengthError);
                        isRemoteFailed = true;
                    }
                    else
                    {
                        DisableAllUpdateProgressWindowControl(page);
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorHexLineLengthError);
                    }
                    break;

                // A hex-line checksum error. It uses its own resource string, separate from the
                // frame CRC case.
                case GetFailureReason.BaseUpdateErrorHexLineChecksumError:

                    if (deviceType == "Base1")
                    {
                        page.SetControl("lblBase1Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorHexLineChecksumError);
                        isBase1Failed = true;
                    }
                    else if (deviceType == "Base2")
                    {
                        page.SetControl("lblBase2Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorHexLineChecksumError);
                        isBase2Failed = true;
                    }
                    else if (deviceType == "Remote")
                    {
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorHexLineChecksumError);
                        isRemoteFailed = true;
                    }
                    else
                    {
                        DisableAllUpdateProgressWindowControl(page);
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorHexLineChecksumError);
                    }
                    break;

                // A generic "incorrect" error from the base-side update. The same device routing
                // and fallback apply.
                case GetFailureReason.BaseUpdateErrorIncorrect:

                    if (deviceType == "Base1")
                    {
                        page.SetControl("lblBase1Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorIncorrect);
                        isBase1Failed = true;
                    }
                    else if (deviceType == "Base2")
                    {
                        page.SetControl("lblBase2Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorIncorrect);
                        isBase2Failed = true;
                    }
                    else if (deviceType == "Remote")
                    {
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorIncorrect);
                        isRemoteFailed = true;
                    }
                    else
                    {
                        DisableAllUpdateProgressWindowControl(page);
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorIncorrect);
                    }
                    break;

                // The data length does not match the target. The
                // DataLengthIsNotInAccordanceWithTheTarget resource is shown for the device.
                case GetFailureReason.BaseUpdateErrorDataLengthIsNotInAccordanceWithTheTarget:

                    if (deviceType == "Base1")
                    {
                        page.SetControl("lblBase1Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorDataLengthIsNotInAccordanceWithTheTarget);
                        isBase1Failed = true;
                    }
                    else if (deviceType == "Base2")
                    {
                        page.SetControl("lblBase2Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorDataLengthIsNotInAccordanceWithTheTarget);
                        isBase2Failed = true;
                    }
                    else if (deviceType == "Remote")
                    {
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorDataLengthIsNotInAccordanceWithTheTarget);
                        isRemoteFailed = true;
                    }
                    else
                    {
                        DisableAllUpdateProgressWindowControl(page);
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorDataLengthIsNotInAccordanceWithTheTarget);
                    }
                    break;

                // The target memory could not be written. This is the base-side counterpart of the
                // ErrorWritingToFlashMemoryOrSRAM case above.
                case GetFailureReason.BaseUpdateErrorUnableToWriteTheTargetMemory:

                    if (deviceType == "Base1")
                    {
                        page.SetControl("lblBase1Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorUnableToWriteTheTargetMemory);
                        isBase1Failed = true;
                    }
                    else if (deviceType == "Base2")
                    {
                        page.SetControl("lblBase2Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorUnableToWriteTheTargetMemory);
                        isBase2Failed = true;
                    }
                    else if (deviceType == "Remote")
                    {
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorUnableToWriteTheTargetMemory);
                        isRemoteFailed = true;
                    }
                    else
                    {
                        DisableAllUpdateProgressWindowControl(page);
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorUnableToWriteTheTargetMemory);
                    }

                    break;

                // A flash erase error from the base-side update. It is routed like the EraseError
                // case, with its own resource string.
                case GetFailureReason.BaseUpdateErrorEraseFlashError:

                    if (deviceType == "Base1")
                    {
                        page.SetControl("lblBase1Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorEraseFlashError);
                        isBase1Failed = true;
                    }
                    else if (deviceType == "Base2")
                    {
                        page.SetControl("lblBase2Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorEraseFlashError);
                        isBase2Failed = true;
                    }
                    else if (deviceType == "Remote")
                    {
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorEraseFlashError);
                        isRemoteFailed = true;
                    }
                    else
                    {
                        DisableAllUpdateProgressWindowControl(page);
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorEraseFlashError);
                    }
                    break;

                // The file size was rejected. This is a file-level check, unlike the frame and
                // hex-line checks above.
                case GetFailureReason.BaseUpdateErrorIncorrectFileSize:

                    if (deviceType == "Base1")
                    {
                        page.SetControl("lblBase1Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorIncorrectFileSize);
                        isBase1Failed = true;
                    }
                    else if (deviceType == "Base2")
                    {
                        page.SetControl("lblBase2Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorIncorrectFileSize);
                        isBase2Failed = true;
                    }
                    else if (deviceType == "Remote")
                    {
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorIncorrectFileSize);
                        isRemoteFailed = true;
                    }
                    else
                    {
                        DisableAllUpdateProgressWindowControl(page);
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorIncorrectFileSize);
                    }
                    break;

                // The file CRC was rejected. The IncorrectFileCRC resource goes to the label
                // chosen by deviceType.
                case GetFailureReason.BaseUpdateErrorIncorrectFileCRC:

                    if (deviceType == "Base1")
                    {
                        page.SetControl("lblBase1Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorIncorrectFileCRC);
                        isBase1Failed = true;
                    }
                    else if (deviceType == "Base2")
                    {
                        page.SetControl("lblBase2Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorIncorrectFileCRC);
                        isBase2Failed = true;
                    }
                    else if (deviceType == "Remote")
                    {
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorIncorrectFileCRC);
                        isRemoteFailed = true;
                    }
                    else
                    {
                        DisableAllUpdateProgressWindowControl(page);
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorIncorrectFileCRC);
                    }
                    break;

                // The remote–base communication link failed. This is the last handled code; any
                // reason after it falls out of the switch without any effect.
                case GetFailureReason.BaseUpdateErrorRemoteBaseCommunicationLinkFailure:

                    if (deviceType == "Base1")
                    {
                        page.SetControl("lblBase1Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorRemoteBaseCommunicationLinkFailure);
                        isBase1Failed = true;
                    }
                    else if (deviceType == "Base2")
                    {
                        page.SetControl("lblBase2Update", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorRemoteBaseCommunicationLinkFailure);
                        isBase2Failed = true;
                    }
                    else if (deviceType == "Remote")
                    {
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorRemoteBaseCommunicationLinkFailure);
                        isRemoteFailed = true;
                    }
                    else
                    {
                        DisableAllUpdateProgressWindowControl(page);
                        page.SetControl("lblRemoteUpdate", KinosGUI.Properties.Resources.FW_Update_FailureReason_BaseUpdateErrorRemoteBaseCommunicationLinkFailure);
                    }
                    break;
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sets totalPercentageCount to the number of dictionary entries the selected devices will
        /// receive, as a weighted sum of HexFile dictionary counts. Each present base adds the base
        /// RAM-loader and firmware counts once, and the remote adds dictRemoteFW.Count once. When
        /// no device is present, no branch matches and totalPercentageCount keeps its previous
        /// value. The result depends on the dictionaries already being filled, because their counts
        /// are read at call time.
        /// </summary>
        private void TotalPercentCount()
        {
            // All three devices present. The base part is doubled because two bases each receive
            // the same base dictionaries.
            if (RemotePresent && Base2Present && Base1Present)
            {
                // With cbTwoBaseFiles set, the base RAM loader is split into µc1 and µc2
                // dictionaries, so both counts are added in place of dictBaseRAM.
                if (packageManifestVerify.cbTwoBaseFiles)
                {
                    // Example: µc1RAM 100, µc2RAM 50, BaseFW 800 and RemoteFW 600 give 2 * (100 +
                    // 50 + 800) + 600 = 2500.
                    totalPercentageCount = 2 * (HexFile.dictBaseµc1RAM.Count + HexFile.dictBaseµc2RAM.Count + HexFile.dictBaseFW.Count) + HexFile.dictRemoteFW.Count;
                }
                else
                {
                    // Single base RAM file. Example: BaseRAM 150, BaseFW 800 and RemoteFW 600 give
                    // 2 * 950 + 600 = 2500.
                    totalPercentageCount = 2 * (HexFile.dictBaseRAM.Count + HexFile.dictBaseFW.Count) + HexFile.dictRemoteFW.Count;
                }
            }
            else if ((RemotePresent && Base1Present) || (RemotePresent && Base2Present))
            {
                // The all-three case was already handled, so this branch means the remote plus
                // exactly one base. The base part is counted once, not doubled.
                if (packageManifestVerify.cbTwoBaseFiles)
                {
                    // Example: 100 + 50 + 800 + 600 = 1550.
                    totalPercentageCount = HexFile.dictBaseµc1RAM.Count + HexFile.dictBaseµc2RAM.Count + HexFile.dictBaseFW.Count + HexFile.dictRemoteFW.Count;
                }
                else
                {
                    totalPercentageCount = HexFile.dictBaseRAM.Count + HexFile.dictBaseFW.Count + HexFile.dictRemoteFW.Count;
                }
            }
            else if (!RemotePresent && Base2Present && Base1Present)
            {
                // Both bases without the remote. This is the doubled base sum with no remote term.
                if (packageManifestVerify.cbTwoBaseFiles)
                {
                    // Example: 2 * (100 + 50 + 800) = 1900.
                    totalPercentageCount = 2 * (HexFile.dictBaseµc1RAM.Count + HexFile.dictBaseµc2RAM.Count + HexFile.dictBaseFW.Count);
                }
                else
                {
                    totalPercentageCount = 2 * (HexFile.dictBaseRAM.Count + HexFile.dictBaseFW.Count);
                }
            }
            else if (RemotePresent)
            {
                // The remote alone. Only the remote firmware entries count, and cbTwoBaseFiles has
                // no effect here.
                totalPercentageCount = HexFile.dictRemoteFW.Count;
            }
            else if (Base1Present)
            {
                // The checks above have ruled out every combination with more than one device, so
                // this branch and the next one are single-base cases.
                if (packageManifestVerify.cbTwoBaseFiles)
                {
                    // Example: 100 + 50 + 800 = 950.
                    totalPercentageCount = HexFile.dictBaseµc1RAM.Count + HexFile.dictBaseµc2RAM.Count + HexFile.dictBaseFW.Count;
                }
                else
                {
                    totalPercentageCount = HexFile.dictBaseRAM.Count + HexFile.dictBaseFW.Count;
                }
            }
            else if (Base2Present)
            {
                // Base2 alone uses exactly the same formulas as Base1 alone, because both bases
                // draw on the same HexFile base dictionaries.
                if (packageManifestVerify.cbTwoBaseFiles)
                {
                    totalPercentageCount = HexFile.dictBaseµc1RAM.Count + HexFile.dictBaseµc2RAM.Count + HexFile.dictBaseFW.Count;
                }
                else
                {
                    totalPercentageCount = HexFile.dictBaseRAM.Count + HexFile.dictBaseFW.Count;
                }
            }
        }

        /// <summary>
        /// Returns how many devices take part when the named device is updated. The named device is
        /// always counted as 1 and is not checked against its own presence flag; each other device
        /// adds 1 if its flag is set. For example, "Base2" with the remote present and Base1 absent
        /// gives 2. A name other than "Base1", "Base2" or "Remote" returns 0.
        /// </summary>
        private int TotalDevicesPresent(string device)
        {
            int totalDevicesPresent = 0;

            // string.Equals is ordinal and case-sensitive. A null device makes this call throw
            // NullReferenceException, unlike the == tests in
            // GetFailureReasonFromDeviceUpdateProgress.
            if (device.Equals("Base1"))
            {
                // Both other devices are present, so the total is the named device plus two.
                if (RemotePresent && Base2Present)
                {
                    totalDevicesPresent = 3;
                }
                else if (RemotePresent || Base2Present)
                {
                    totalDevicesPresent = 2;
                }
                else
                {
                    totalDevicesPresent = 1;
                }
            }
            else if (device.Equals("Base2"))
            {
                if (RemotePresent && Base1Present)
                {
                    totalDevicesPresent = 3;
                }
                else if (RemotePresent || Base1Present)
                {
                    totalDevicesPresent = 2;
                }
                else
                {
                    totalDevicesPresent = 1;
                }
            }
            else if (device.Equals("Remote"))
            {
                if (Base1Present && Base2Present)
                {
                    totalDevicesPresent = 3;
                }
                else if (Base1Present || Base2Present)
                {
                    totalDevicesPresent = 2;
                }
                else
                {
                    totalDevicesPresent = 1;
                }
            }
            // This value is still 0 when the name matched none of the three device strings.
            return totalDevicesPresent;
        }
    }
}
