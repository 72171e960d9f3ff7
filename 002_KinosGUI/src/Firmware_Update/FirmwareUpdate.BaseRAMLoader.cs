/*
 * Runs the base RAM loader stage of a firmware update for one of two base units, using register
 * reads and writes through connectionManager. BaseRAMLoaderDownload writes a Start request to
 * register 768 and sends each frame of HexFile.dictBaseRAM to register 773 behind a four-byte
 * header. It then writes an End request to 768, sleeps for TO_RFU_BRL and calls
 * BaseFirmwareDownload. When a reply holds an error, the method reads register 783 for a failure
 * code and passes it to DeviceBusy, FailureReason or DisplayConnectionLostFWUpdateRequest. It
 * shares state with the rest of the form: the status and failureStatus replies, the isFailed,
 * isBase1Failed and isBase2Failed flags checked between stages, and the pauseDownload, resetEvent
 * and userCancelled controls read in the frame loop.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using KinosGUI.Helpers;
using KinosGUI.Firmware_Update.Firmware_Update_User_Controls;
using System.Diagnostics;
using KinosGUI.Properties;
using System.Linq.Expressions;
using System.Threading;

namespace KinosGUI.Firmware_Update
{
    public partial class FirmwareUpdate : Form
    {
        #region methods

        /// <summary>
        /// Sends the base RAM loader as a Start command, the data frames and an End command, then
        /// hands over to BaseFirmwareDownload. firmwareType 1 selects Base1; any other value
        /// selects Base2. It returns true only when BaseFirmwareDownload ran and returned false (its
        /// success). It returns false on cancel, on any earlier failure and on any exception caught
        /// here.
        /// </summary>
        private bool BaseRAMLoaderDownload(IPage page, int firmwareType, int totalNumberPresent, int percentageCount)
        {
            // currentPage is the form's current page, not necessarily the page argument. It is
            // read only near the end, to reset progBarSystem after a failure. If currentPage is
            // not an UpdateProgress, those "as" casts yield null and the NullReferenceException is
            // caught below as a false result.
            IPage currentPageAsIPage = (IPage)this.currentPage;
            // These casts sit outside the try block. A page that is not an UpdateProgress
            // therefore throws to the caller here instead of producing a false return.
            if (firmwareType == 1)
            {
                (page as UpdateProgress).progBarBase1UpdateMaxValue(totalNumberPresent);
            }
            else 
            {
                (page as UpdateProgress).progBarBase2UpdateMaxValue(totalNumberPresent);
            }

            // packetManagement turns each data frame into the string form that
            // WriteMultipleRegisters takes. reqFW builds and formats the Start and End action
            // requests.
            PacketManagement packetManagement = new PacketManagement();

            FWUpdateRequest reqFW = new FWUpdateRequest();

            // isBaseFirmwareFailed holds the result of BaseFirmwareDownload, where true means that
            // stage failed. isBaseFirmwareDownloaded is what this method returns, so it stays
            // false unless that next stage ran and succeeded.
            bool isBaseFirmwareFailed = false;
            bool isBaseFirmwareDownloaded = false;
            bool failure = false;
            // totalCount counts the entries in the frame-count dictionary, not the frames in
            // dictBaseRAM. It is also read outside the try block, so it must be set before this
            // call.
            int totalCount = HexFile.dictBaseRAMNumberOfHexFrames.Count;
            int percentageIncrement;
            // count tracks how many busy replies have come in a row during the Start and End
            // loops. failureCode holds the last code read from register 783.
            int count = 0;
            int failureCode = 0;
            int writeRetryCount = 0;
            string data = string.Empty;

            // When totalCount is 0, the increment is set to 100 so no division by zero happens.
            // Otherwise one fixed budget is split across the frames by integer division.
            if (totalCount == 0)
            {
                percentageIncrement = 100;
            }
            else if (totalNumberPresent == 3)
            {
                // Example: with 40 frames and three components present, 6000 / 40 = 150 per frame.
                // With 7 frames the result truncates to 857.
                percentageIncrement = 6000 / totalCount;
            }
            else if (totalNumberPresent == 2)
            {
                // Example: two components present with 40 frames gives 11000 / 40 = 275.
                percentageIncrement = 11000 / totalCount;
            }
            else
            {
                // Every value of totalNumberPresent other than 2 or 3 takes this budget, including
                // 1. Example: 40 frames gives 25000 / 40 = 625.
                percentageIncrement = 25000 / totalCount;
            }

            // Resets the progress bars before anything is sent. A Base1 run clears both its own
            // bar and the system bar.
            if (firmwareType == 1)
            {
                page.SetControl("progBarBase1Update", "0");
                page.SetControl("progBarSystem", "0");
            }
            else
            {
                page.SetControl("progBarBase2Update", "0");
                // For a Base2 run, the system bar starts at "1000" when Base1 was also selected,
                // and at "0" otherwise.
                if ((page as UpdateProgress).Base1UpdateChecked == true)
                    page.SetControl("progBarSystem", "1000");
                else
                    page.SetControl("progBarSystem", "0");
            }

            // The image length comes from the manifest file size. It goes into both the Start and
            // End requests, so both describe the same image.
            int ramLoaderImageLength = 0;
            byte[] actionRequest = new byte[6];
            string strActionRequest;
            try
            {
                // When the manifest names no RAM loader file, every step is skipped and the method
                // returns false.
                if (packageManifestVerify.BaseRAMLoader.Name != null)
                {
                    ramLoaderImageLength = HexFile.GetFileSize(packageManifestVerify.BaseRAMLoader.Name, packageManifestVerify);
                    actionRequest = new byte[6];
                    if (firmwareType == 1)
                    {
                        // firmwareType picks the device type in the request: 1 gives
                        // RAMLoaderBase1, and any other value gives RAMLoaderBase2.
                        actionRequest = reqFW.GetBytes(ActionField.Start, FWDeviceType.RAMLoaderBase1, ramLoaderImageLength);
                    }
                    else
                    {
                        actionRequest = reqFW.GetBytes(ActionField.Start, FWDeviceType.RAMLoaderBase2, ramLoaderImageLength);
                    }

                    strActionRequest = reqFW.GetStringFromByte(actionRequest);

                    // The Start request is written again only while the device answers with the
                    // busy code. Every other outcome leaves the loop: success (a null status), a
                    // connection error, a device error or any other failure code.
                    while (true)
                    {
                        // status is a form member. A null reply means the write was accepted, and
                        // any other value is an error text that is checked for known codes.
                        status = connectionManager.WriteMultipleRegisters("768", strActionRequest);
                        if (status != null)
                        {
                            if (status.Contains("0x8000FFFF"))
                            {
                                // The reply to this read works the same way: a null failureStatus
                                // means the read succeeded and data holds the hex failure code.
                                failureStatus = connectionManager.ReadHoldingRegisters("783", "1", out data);
                                if (failureStatus != null)
                                {
                                    // This branch does not set isFailed. Whether the later stages
                                    // are skipped then depends on isBase1Failed or isBase2Failed.
                                    if (failureStatus.Contains("0x80004005"))
                                    {
                                        if (firmwareType == 1)
                                        {
                                            DisplayConnectionLostFWUpdateRequest(page, "Base1", "connection lost");
                                        }
                                        else
                                        {
                                            DisplayConnectionLostFWUpdateRequest(page, "Base2", "connection lost");
                                        }
                                    }
                                    else
                                    {
                                        // A failed read of register 783 that is not a connection
                                        // error sets isFailed. That stops every later stage of
                                        // this method.
                                        isFailed = true;
                                        if (firmwareType == 1)
                                        {
                                            DisplayConnectionLostFWUpdateRequest(page, "Base1", "deviceError");
                                        }
                                        else
                                        {
                                            DisplayConnectionLostFWUpdateRequest(page, "Base2", "deviceError");
                                        }
                                    }
                                    count = 0;
                                    break;
                                }

                                // data is parsed as hexadecimal. Text that is not hex throws a
                                // FormatException, which the outer catch turns into a false
                                // return.
                                failureCode = int.Parse(data, System.Globalization.NumberStyles.HexNumber);
                                // A busy reply is reported and then the Start write is sent again.
                                // The 61st busy reply in a row ends the loop through DeviceBusy.
                                if (failureCode == Convert.ToInt32(GetFailureReason.ServerDeviceBusy))
                                {
                                    count++;
                                    // Example: 60 busy replies in a row each lead to another
                                    // write. The 61st one calls DeviceBusy and leaves the loop.
                                    if (count >= 61)
                                    {
                                        if (firmwareType == 1)
                                        {
                                            DeviceBusy(page, "Base1");
                                        }
                                        else
                                        {
                                            DeviceBusy(page, "Base2");
                                        }
                                        count = 0;
                                        break;
                                    }
                                    else
                                    {
                                        if (firmwareType == 1)
                                        {
                                            GetFailureReasonFromDeviceUpdateProgress((GetFailureReason)failureCode, "Base1");
                                        }
                                        else
                                        {
                                            GetFailureReasonFromDeviceUpdateProgress((GetFailureReason)failureCode, "Base2");
                                        }
                                    }
                                }
                                else
                                {
                                    // Any failure code other than busy is passed to FailureReason,
                                    // and the Start loop ends. This path does not set isFailed
                                    // itself.
                                    if (firmwareType == 1)
                                    {
                                        FailureReason(failureCode, page, "Base1");
                                    }
                                    else
                                    {
                                        FailureReason(failureCode, page, "Base2");
                                    }
                                    count = 0;
                                    break;
                                }
                            }
                            else
                            {
                                // A status with either of these codes is shown as a lost
                                // connection without setting isFailed. Any other error text is
                                // treated as a device error and sets isFailed.
                                if (status.Contains("0x80004005") || status.Contains("0x80004004"))
                                {
                                    if (firmwareType == 1)
                                    {
                                        DisplayConnectionLostFWUpdateRequest(page, "Base1", "connection lost");
                                    }
                                    else
                                    {
                                        DisplayConnectionLostFWUpdateRequest(page, "Base2", "connection lost");
                                    }
                                    break;
                                }
                                else
                                {
                                    isFailed = true;
                                    if (firmwareType == 1)
                                    {
                                        DisplayConnectionLostFWUpdateRequest(page, "Base1", "deviceError");
                                    }
                                    else
                                    {
                                        DisplayConnectionLostFWUpdateRequest(page, "Base2", "deviceError");
                                    }
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Only a successful write reaches this point. count is not cleared
                            // here, so busy replies counted during Start carry over into the End
                            // loop's limit of 61.
                            break;
                        }
                    }

                    // failure combines the form-wide isFailed flag with the flag for the selected
                    // base. It is checked again after each stage, because the display and failure
                    // helpers are what change these flags.
                    if (firmwareType == 1)
                    {
                        failure = isFailed || isBase1Failed;
                    }
                    else
                    {
                        failure = isFailed || isBase2Failed;
                    }
                    if (!failure)
                    {
                        if (firmwareType == 1)
                        {
                            // After a successful Start, both bars are given "10".
                            page.SetControl("progBarBase1Update", "10");
                            page.SetControl("progBarSystem", "10");
                        }
                        else
                        {
                            page.SetControl("progBarBase2Update", "10");
                            page.SetControl("progBarSystem", "10");
                        }
                    }

                    if (firmwareType == 1)
                    {
                        failure = isFailed || isBase1Failed;
                    }
                    else
                    {
                        failure = isFailed || isBase2Failed;
                    }

                    if (!failure)
                    {
                        // The frame loop runs only when Start did not fail. Each frame is sent as
                        // a four-byte header followed by the frame's bytes.
                        page.SetControl("lblDownloadUpdate", Resources.FW_Update_DownloadingBaseRAMLoader);
                        byte[] frameHeader = new byte[4];
                        var dictKey = 0;
                        ushort numberOfHexFrames;

                        foreach (KeyValuePair<int, byte[]> pair in HexFile.dictBaseRAM)
                        {
                            // The dictionary key is the frame's target address and the value is
                            // its data.
                            int addressInBaseRFU = pair.Key;
                            byte[] byteArr = pair.Value;
                            // BitConverter uses the machine's byte order, which is low byte first
                            // on little-endian hosts. Only the three lowest bytes are kept, so the
                            // address must fit in 24 bits. Example: 0x012345 gives header bytes 45
                            // 23 01.
                            byte[] addressBytes = BitConverter.GetBytes(addressInBaseRFU);

                            frameHeader[0] = addressBytes[0];
                            frameHeader[1] = addressBytes[1];
                            frameHeader[2] = addressBytes[2];
                            // Frames are paired with their counts by position: the n-th entry
                            // enumerated from dictBaseRAM takes key n of
                            // dictBaseRAMNumberOfHexFrames. On a missing key, TryGetValue leaves
                            // numberOfHexFrames at 0, and 0 is sent.
                            HexFile.dictBaseRAMNumberOfHexFrames.TryGetValue(dictKey, out numberOfHexFrames);
                            dictKey = dictKey + 1;
                            // percentageCount goes up once per frame before the frame is sent. The
                            // higher value also reaches BaseFirmwareDownload, so the overall
                            // percentage carries on from this stage.
                            percentageCount = percentageCount + 1;

                            byte[] numberOfHexFramesBytes = BitConverter.GetBytes(numberOfHexFrames);
                            // Only the low byte of the frame count is sent. A count above 255
                            // loses its high byte: 300 (0x012C) is sent as 0x2C, which is 44.
                            frameHeader[3] = numberOfHexFramesBytes[0];


                            // The packet is the header followed by the frame data, so its length
                            // is 4 plus the frame length.
                            byte[] packetBytes = new byte[frameHeader.Length + byteArr.Length];
                            Array.Copy(frameHeader, 0, packetBytes, 0, frameHeader.Length);
                            Array.Copy(byteArr, 0, packetBytes, frameHeader.Length, byteArr.Length);

                            var convertStr = packetManagement.GetStringFromByte(packetBytes);
                            // A data frame is resent only while the reply contains "0x8000FFFF". A
                            // null status means the write succeeded, and any other status ends the
                            // attempts for that frame. Each frame has three attempts.
                            writeRetryCount = 0;
                            do
                            {
                                // While the download is paused, WaitOne blocks this thread until
                                // resetEvent is signalled. The cancel check comes after the wait,
                                // so a cancel made during a pause still takes effect.
                                if (pauseDownload == true)
                                {
                                    resetEvent.WaitOne();

                                }
                                // A cancel returns false at once, so no End request is sent.
                                if (userCancelled)
                                {
                                    return false;
                                }

                                status = connectionManager.WriteMultipleRegisters("773", convertStr);
                                if (firmwareType == 1)
                                {
                                    // Integer arithmetic: with percentageCount 30 and
                                    // totalPercentageCount 200, the label shows 15%. A
                                    // totalPercentageCount of 0 throws DivideByZeroException,
                                    // which ends in the catch block as false.
                                    int totalPercentage = 100 * percentageCount / totalPercentageCount;

                                    // The same percentageIncrement value is passed on every
                                    // attempt for every frame. Any buildup of the bar's value is
                                    // left to SetControl.
                                    page.SetControl("progBarBase1Update", percentageIncrement.ToString());
                                    page.SetControl("progBarSystem", percentageIncrement.ToString());
                                    page.SetControl("lblDownloadUpdate", Resources.FW_Update_DownloadingBaseRAMLoader);
                                    page.SetControl("lblProgress", totalPercentage + "%");
                                }
                                else
                                {
                                    int totalPercentage = 100 * percentageCount / totalPercentageCount;

                                    page.SetControl("progBarBase2Update", percentageIncrement.ToString());
                                    page.SetControl("progBarSystem", percentageIncrement.ToString());
                                    page.SetControl("lblDownloadUpdate", Resources.FW_Update_DownloadingBaseRAMLoader);
                                    page.SetControl("lblProgress", totalPercentage + "%");
                                }

                                if (status == null || !status.Contains("0x8000FFFF"))
                                {
                                    break;
                                }
                                writeRetryCount++;
                            }
                            while (writeRetryCount < 3);

                            // After the retry loop, status is either null (sent), still the retry
                            // code (all three attempts used up) or some other error text. Each
                            // case is handled below.
                            if (status != null)
                            {
                                if (status.Contains("0x8000FFFF"))
                                {
                                    // With the retries used up, register 783 is read to find out
                                    // why the device refused the frame.
                                    failureStatus = connectionManager.ReadHoldingRegisters("783", "1", out data);
                                    if (failureStatus != null)
                                    {
                                        if (failureStatus.Contains("0x80004005"))
                                        {
                                            if (firmwareType == 1)
                                            {
                                                DisplayConnectionLostFWUpdateRequest(page, "Base1", "connection lost");
                                            }
                                            else
                                            {
                                                DisplayConnectionLostFWUpdateRequest(page, "Base2", "connection lost");
                                            }
                                        }
                                        else
                                        {
                                            // A failed read that is not a connection error sets
                                            // isFailed, so the check after this block stops the
                                            // frame loop.
                                            isFailed = true;
                                            if (firmwareType == 1)
                                            {
                                                DisplayConnectionLostFWUpdateRequest(page, "Base1", "deviceError");
                                            }
                                            else
                                            {
                                                DisplayConnectionLostFWUpdateRequest(page, "Base2", "deviceError");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A successful read is parsed as hex and passed to
                                        // FailureReason. A busy code gets no retry here, unlike in
                                        // the Start and End loops.
                                        failureCode = int.Parse(data, System.Globalization.NumberStyles.HexNumber);

                                        if (firmwareType == 1)
                                        {
                                            FailureReason(failureCode, page, "Base1");
                                        }
                                        else
                                        {
                                            FailureReason(failureCode, page, "Base2");
                                        }
                                    }
                                }
                                else
                                {
                                    // These two codes are shown as a lost connection without
                                    // setting isFailed. Any other error text sets isFailed.
                                    if (status.Contains("0x80004005") || status.Contains("0x80004004"))
                                    {
                                        if (firmwareType == 1)
                                        {
                                            DisplayConnectionLostFWUpdateRequest(page, "Base1", "connection lost");
                                        }
                                        else
                                        {
                                            DisplayConnectionLostFWUpdateRequest(page, "Base2", "connection lost");
                                        }
                                    }
                                    else
                                    {
                                        isFailed = true;
                                        if (firmwareType == 1)
                                        {
                                            DisplayConnectionLostFWUpdateRequest(page, "Base1", "deviceError");
                                        }
                                        else
                                        {
                                            DisplayConnectionLostFWUpdateRequest(page, "Base2", "deviceError");
                                        }
                                    }
                                }
                            }

                            // The frame loop stops at the first frame after which a failure flag
                            // is set. Otherwise it goes on to the next frame even if that frame's
                            // error was only displayed.
                            if (firmwareType == 1)
                            {
                                failure = isFailed || isBase1Failed;
                            }
                            else
                            {
                                failure = isFailed || isBase2Failed;
                            }
                            if (failure)
                            {
                                break;
                            }

                        }
                    }

                    if (firmwareType == 1)
                    {
                        failure = isFailed || isBase1Failed;
                    }
                    else
                    {
                        failure = isFailed || isBase2Failed;
                    }
                    // On success the label shows that the RAM loader is downloaded. On failure,
                    // the system bar is cleared only when no other update (the other base or the
                    // remote) is selected on the current page.
                    if (!failure)
                    {
                        page.SetControl("lblDownloadUpdate", Resources.FW_Update_BaseRAMLoaderDownloaded);
                    }
                    else if (firmwareType == 1)
                    {
                        if ((currentPageAsIPage as UpdateProgress).Base2UpdateChecked == false && (currentPageAsIPage as UpdateProgress).RemoteUpdateChecked == false)
                        {
                            currentPageAsIPage.SetControl("progBarSystem", "0");
                        }

                    }
                    else
                    {
                        if ((currentPageAsIPage as UpdateProgress).Base1UpdateChecked == false && (currentPageAsIPage as UpdateProgress).RemoteUpdateChecked == false)
                        {
                            currentPageAsIPage.SetControl("progBarSystem", "0");
                        }

                    }

                    if (firmwareType == 1)
                    {
                        failure = isFailed || isBase1Failed;
                    }
                    else
                    {
                        failure = isFailed || isBase2Failed;
                    }

                    // The End request uses the same device type and image length as the Start
                    // request. It is sent only when no failure flag is set after the frames.
                    if (!failure)
                    {
                        if (firmwareType == 1)
                        {
                            actionRequest = reqFW.GetBytes(ActionField.End, FWDeviceType.RAMLoaderBase1, ramLoaderImageLength);
                        }
                        else
                        {
                            actionRequest = reqFW.GetBytes(ActionField.End, FWDeviceType.RAMLoaderBase2, ramLoaderImageLength);
                        }


                        strActionRequest = reqFW.GetStringFromByte(actionRequest);

                        // This loop follows the same rules as the Start loop: it retries on a busy
                        // code until 61 replies in a row, and leaves on success, on any other
                        // failure code or on an error status. count may already be above zero from
                        // the Start loop.
                        while (true)
                        {
                            status = connectionManager.WriteMultipleRegisters("768", strActionRequest);
                            if (status != null)
                            {
                                if (status.Contains("0x8000FFFF"))
                                {
                                    failureStatus = connectionManager.ReadHoldingRegisters("783", "1", out data);
                                    if (failureStatus != null)
                                    {
                                        if (failureStatus.Contains("0x80004005"))
                                        {
                                            if (firmwareType == 1)
                                            {
                                                DisplayConnectionLostFWUpdateRequest(page, "Base1", "connection lost");
                                            }
                                            else
                                            {
                                                DisplayConnectionLostFWUpdateRequest(page, "Base2", "connection lost");
                                            }
                                        }
                                        else
                                        {
                                            isFailed = true;
                                            if (firmwareType == 1)
                                            {
                                                DisplayConnectionLostFWUpdateRequest(page, "Base1", "deviceError");
                                            }
                                            else
                                            {
                                                DisplayConnectionLostFWUpdateRequest(page, "Base2", "deviceError");
                                            }
                                        }
                                        count = 0;
                                        break;
                                    }
                                    // A parse failure here also throws into the outer catch and
                                    // gives false.
                                    failureCode = int.Parse(data, System.Globalization.NumberStyles.HexNumber);
                                    if (failureCode == Convert.ToInt32(GetFailureReason.ServerDeviceBusy))
                                    {
                                        count++;
                                        if (count >= 61)
                                        {
                                            if (firmwareType == 1)
                                            {
                                                DeviceBusy(page, "Base1");
                                            }
                                            else
                                            {
                                                DeviceBusy(page, "Base2");
                                            }
                                            count = 0;
                                            break;
                                        }
                                        else
                                        {
                                            if (firmwareType == 1)
                                            {
                                                GetFailureReasonFromDeviceUpdateProgress((GetFailureReason)failureCode, "Base1");
                                            }
                                            else
                                            {
                                                GetFailureReasonFromDeviceUpdateProgress((GetFailureReason)failureCode, "Base2");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (firmwareType == 1)
                                        {
                                            FailureReason(failureCode, page, "Base1");
                                        }
                                        else
                                        {
                                            FailureReason(failureCode, page, "Base2");
                                        }
                                        count = 0;
                                        break;
                                    }
                                }
                                else
                                {
                                    // As in the Start loop, these codes are shown as a lost
                                    // connection without setting isFailed. Other error text sets
                                    // isFailed.
                                    if (status.Contains("0x80004005") || status.Contains("0x80004004"))
                                    {
                                        if (firmwareType == 1)
                                        {
                                            DisplayConnectionLostFWUpdateRequest(page, "Base1", "connection lost");
                                        }
                                        else
                                        {
                                            DisplayConnectionLostFWUpdateRequest(page, "Base2", "connection lost");
                                        }
                                        break;
                                    }
                                    else
                                    {
                                        isFailed = true;
                                        if (firmwareType == 1)
                                        {
                                            DisplayConnectionLostFWUpdateRequest(page, "Base1", "deviceError");
                                        }
                                        else
                                        {
                                            DisplayConnectionLostFWUpdateRequest(page, "Base2", "deviceError");
                                        }
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                break;
                            }
                        }

                        if (firmwareType == 1)
                        {
                            failure = isFailed || isBase1Failed;
                        }
                        else
                        {
                            failure = isFailed || isBase2Failed;
                        }
                        if (!failure)
                        {
                            if (firmwareType == 1)
                            {
                                // After a successful End, both bars are given "10" again.
                                page.SetControl("progBarBase1Update", "10");
                                page.SetControl("progBarSystem", "10");
                            }
                            else
                            {
                                page.SetControl("progBarBase2Update", "10");
                                page.SetControl("progBarSystem", "10");
                            }
                        }

                        // Thread.Sleep blocks the calling thread for TO_RFU_BRL milliseconds. It
                        // runs whenever End was attempted, even if End then failed.
                        Thread.Sleep(TO_RFU_BRL);

                        if (firmwareType == 1)
                        {
                            failure = isFailed || isBase1Failed;
                        }
                        else
                        {
                            failure = isFailed || isBase2Failed;
                        }
                        if (!failure)
                        {
                            // BaseFirmwareDownload returns true on failure, so its result is
                            // inverted below. It gets percentageCount as advanced by the frame
                            // loop, passed by value.
                            isBaseFirmwareFailed = BaseFirmwareDownload(page, firmwareType, totalNumberPresent, percentageCount);
                            // A cancel during the next stage also returns false, whatever that
                            // stage returned.
                            if (userCancelled)
                            {
                                return false;
                            }

                            if (!isBaseFirmwareFailed)
                            {
                                isBaseFirmwareDownloaded = true;
                            }
                        }

                    }
                }
                // True only when every stage up to and including BaseFirmwareDownload succeeded.
                // Every earlier failure leaves this at false.
                return isBaseFirmwareDownloaded;
            }
            catch (Exception)
            {
                // Every exception inside the try block, such as a hex parse error, a division by
                // zero or a failed cast, is absorbed and gives false. No message or progress reset
                // is shown on this path.
                return false;
            }
        }

        #endregion

    }
}
