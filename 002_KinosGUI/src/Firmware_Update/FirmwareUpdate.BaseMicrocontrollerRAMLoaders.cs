/*
 * Sends the two base RAM loader images, µc1 and then µc2, to the base chosen by firmwareType (1
 * for Base1, any other value for Base2), then hands on to BaseFirmwareDownload. Each image takes a
 * Start action request on register 768, its hex frames on 773 and an End request on 768, with
 * register 783 read for a reason whenever a reply contains 0x8000FFFF. Both methods share the
 * form's status fields, isFailed and the per-base failure flags, and reread the flags before each
 * stage, so a flagged failure stops the later stages. Pausing and cancelling are honoured before
 * each frame send.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using KinosGUI.Helpers;
using KinosGUI.Properties;
using Syncfusion.ExcelToPdfConverter;
using Syncfusion.XlsIO;
using KinosGUI.Firmware_Update.Firmware_Update_User_Controls;
using System.Globalization;

namespace KinosGUI.Firmware_Update
{
    public partial class FirmwareUpdate : Form
    {
        /// <summary>
        /// Downloads the µc1 RAM loader, then chains to the µc2 loader and the base firmware, and
        /// returns true only when all three stages succeed. totalNumberPresent sets the bar maximum
        /// and picks the dividend for the per-frame bar value. percentageCount is the number of
        /// frames already sent by earlier stages; it is advanced locally once per frame and feeds
        /// the percent label as 100 * percentageCount / totalPercentageCount.
        /// </summary>
        private bool Baseµc1RAMLoaderDownload(IPage page, int firmwareType, int totalNumberPresent, int percentageCount)
        {
            // These maximum setters run before the try block, so an exception thrown here reaches
            // the caller instead of becoming a false result.
            if (firmwareType == 1)
            {
                (page as UpdateProgress).progBarBase1UpdateMaxValue(totalNumberPresent);
            }
            else
            {
                (page as UpdateProgress).progBarBase2UpdateMaxValue(totalNumberPresent);
            }
            // packetManagement turns each frame's bytes into the string passed to the register
            // write, and fwRequest builds and formats the Start and End action requests.
            var packetManagement = new PacketManagement();
            var fwRequest = new FWUpdateRequest();
            // isDownloaded is the only route to a true result; hasFailed is a local snapshot of
            // isFailed and this base's flag, recomputed before each stage.
            bool isDownloaded = false;
            bool hasFailed = false;
            // count is taken from the frame-length collection, not from the frame data that is
            // actually sent, so it sets the bar value even if the two collections differ in size.
            int count = HexFile.dictBaseµc1RAMNumberOfHexFrames.Count;
            int percentageIncrement;

            // percentageIncrement is the single progress-bar value sent with every frame of this
            // image; it does not grow per frame. The dividend is chosen by totalNumberPresent (3,
            // 2, or anything else), and the divisor is the number of frame lengths, not the number
            // of data entries. For example, 50 frames with totalNumberPresent 2 gives 6000 / 50 =
            // 120. Integer division gives 0 once the frame count exceeds the dividend. With no
            // frames, 100 is used so that nothing is divided by zero.
            if (count == 0)
            {
                percentageIncrement = 100;
            }
            else if (totalNumberPresent == 3)
            {
                percentageIncrement = 2000 / count;
            }
            else if (totalNumberPresent == 2)
            {
                percentageIncrement = 6000 / count;
            }
            else
            {
                percentageIncrement = 15000 / count;
            }

            // counter bounds the resends of one frame, tried counts busy replies to a Start or End
            // request, and failureReason holds the parsed value read from register 783.
            int counter = 0;
            int failureReason = 0;
            int tried = 0;
            // Filled through the out parameter of ReadHoldingRegisters and parsed as hexadecimal
            // only when that read returns a null status.
            string failureReasonString = string.Empty;

            // Base1 resets both its own bar and the system bar to 0, while Base2 resets only its
            // own bar and leaves the system bar as it was.
            if (firmwareType == 1)
            {
                page.SetControl("progBarBase1Update", "0");
                page.SetControl("progBarSystem", "0");
            }
            else
            {
                page.SetControl("progBarBase2Update", "0");
            }
            // Any exception inside, such as a FormatException from int.Parse on a malformed reason
            // or a DivideByZeroException when totalPercentageCount is 0, is caught below and gives
            // false.
            try
            {
                // With no µc1 loader named in the manifest, nothing is sent, isDownloaded stays
                // false, and neither the µc2 loader nor the firmware is tried, so the method
                // returns false.
                if (packageManifestVerify.BaseMicroController1RAMLoader.Name != null)
                {
                    // length is the image size from the manifest entry and is passed to both the
                    // Start and the End request for this loader.
                    int length = HexFile.GetFileSize(packageManifestVerify.BaseMicroController1RAMLoader.Name, packageManifestVerify);
                    byte[] actionRequest = new byte[6];

                    // The device type differs only by base: RAMLoaderBase1µc1 when firmwareType is
                    // 1, RAMLoaderBase2µc1 for any other value.
                    if (firmwareType == 1)
                    {
                        actionRequest = fwRequest.GetBytes(ActionField.Start, FWDeviceType.RAMLoaderBase1µc1, length);
                    }
                    else
                    {
                        actionRequest = fwRequest.GetBytes(ActionField.Start, FWDeviceType.RAMLoaderBase2µc1, length);
                    }
                    
                    var strActionRequest = fwRequest.GetStringFromByte(actionRequest);

                    // Each pass sends the Start request once. The break at the bottom ends the
                    // loop after any reply; only a busy reason under the retry limit reaches
                    // continue, which skips that break and sends the same request again.
                    while (true)
                    {
                        // A null status counts as acceptance: none of the branches below runs, no
                        // flag is set, and the loop ends at the break.
                        status = connectionManager.WriteMultipleRegisters("768", strActionRequest);
                        if (status != null)
                        {
                            // On this code the reason is read from register 783 with a count of 1;
                            // the read's own status then tells whether a reason is available.
                            if (status.Contains("0x8000FFFF"))
                            {
                                failureStatus = connectionManager.ReadHoldingRegisters("783", "1", out failureReasonString);
                                // A non-null status from the read means no reason was obtained.
                                // The 0x80004005 code is shown as a lost connection; any other
                                // code is shown as a device error and sets isFailed.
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
                                }
                                else
                                {
                                    // The reason is parsed as hexadecimal, so a reply of "1A"
                                    // gives 26; text that is not hexadecimal throws and the catch
                                    // turns the whole call into false.
                                    failureReason = int.Parse(failureReasonString, NumberStyles.HexNumber);
                                    // Only a busy reason is retried. tried counts busy replies in
                                    // a row: replies 1 to 60 report the reason and resend, and the
                                    // 61st calls DeviceBusy and ends the loop, so 61 busy replies
                                    // make the method give up.
                                    if (failureReason == Convert.ToInt32(GetFailureReason.ServerDeviceBusy))
                                    {
                                        tried++;
                                        if (tried < 61)
                                        {
                                            if (firmwareType == 1)
                                            {
                                                GetFailureReasonFromDeviceUpdateProgress((GetFailureReason)failureReason, "Base1");
                                            }
                                            else
                                            {
                                                GetFailureReasonFromDeviceUpdateProgress((GetFailureReason)failureReason, "Base2");
                                            }
                                            // continue goes back to the top of while (true) and
                                            // writes the Start request again; this method adds no
                                            // delay between the attempts.
                                            continue;
                                        }
                                        else
                                        {
                                            if (firmwareType == 1)
                                            {
                                                DeviceBusy(page, "Base1");
                                            }
                                            else
                                            {
                                                DeviceBusy(page, "Base2");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Any other reason is handed to FailureReason with its
                                        // numeric value and the base name.
                                        if (firmwareType == 1)
                                        {
                                            FailureReason(failureReason, page, "Base1");
                                        }
                                        else
                                        {
                                            FailureReason(failureReason, page, "Base2");
                                        }
                                    }
                                }
                                // Reached by every outcome of this branch that does not resend, so
                                // the End request starts its own busy count from 0.
                                tried = 0;
                            }
                            else if (status.Contains("0x80004005") || status.Contains("0x80004004"))
                            {
                                // Both codes are shown as a lost connection. This branch, like the
                                // reason and busy branches, leaves isFailed unchanged, so later
                                // stages still run unless this base's flag is set by the time of
                                // the next check.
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
                                // Any other non-null reply is a device error and marks the update
                                // failed through the shared isFailed field.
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
                        break;
                    }

                    // hasFailed combines the shared isFailed with the flag for this base only, so
                    // a flag set for the other base does not stop this download.
                    if (firmwareType == 1)
                    {
                        hasFailed = isFailed || isBase1Failed;
                    }
                    else
                    {
                        hasFailed = isFailed || isBase2Failed;
                    }
                    if (!hasFailed)
                    {
                        if (firmwareType == 1)
                        {
                            // Once the Start request passes, both the base bar and the system bar
                            // are set to 10; the Base2 branch also writes the system bar here.
                            page.SetControl("progBarBase1Update", "10");
                            page.SetControl("progBarSystem", "10");
                        }
                        else
                        {
                            page.SetControl("progBarBase2Update", "10");
                            page.SetControl("progBarSystem", "10");
                        }
                    }
                    // The flags are read again before the frame stage; isFailed and the per-base
                    // flags are fields, so each stage rereads them rather than trusting the
                    // earlier snapshot.
                    if (firmwareType == 1)
                    {
                        hasFailed = isFailed || isBase1Failed;
                    }
                    else
                    {
                        hasFailed = isFailed || isBase2Failed;
                    }
                    if (!hasFailed)
                    {
                        // This µc1-specific label is shown only until the first frame send, which
                        // replaces it with the common RAM loader text.
                        page.SetControl("lblDownloadUpdate", Resources.FW_Update_DownloadingBaseMC1RAMLoader);
                        // One frameHeader buffer is reused for every frame. All four bytes are
                        // rewritten per frame, so nothing carries over from the previous frame.
                        var frameHeader = new byte[4];
                        // hexIndex starts at 0, so the first enumerated data entry is paired with
                        // frame-length key 0.
                        var hexIndex = 0;

                        // Frames are sent one by one in enumeration order; once a failure is
                        // flagged after a frame, the loop ends and the remaining frames are not
                        // written.
                        foreach (KeyValuePair<int, byte[]> kvp in HexFile.dictBaseµc1RAM)
                        {
                            int key = kvp.Key;
                            byte[] value = kvp.Value;
                            // BitConverter follows machine byte order, which is little-endian on
                            // Windows, so addressBytes[0..2] are the low three bytes of the key and
                            // its top byte is dropped. Keys must fit in 24 bits; for example, key
                            // 0x012345 gives header bytes 45 23 01.
                            var addressBytes = BitConverter.GetBytes(key);
                            frameHeader[0] = addressBytes[0];
                            frameHeader[1] = addressBytes[1];
                            frameHeader[2] = addressBytes[2];
                            // hexIndex counts frames in the order dictBaseµc1RAM is enumerated, so
                            // the Nth data entry is paired with key N of
                            // dictBaseµc1RAMNumberOfHexFrames. Both collections must list frames
                            // in the same order. A missing key leaves numberOfHexFrames at 0, and
                            // that frame is sent with length byte 0.
                            HexFile.dictBaseµc1RAMNumberOfHexFrames.TryGetValue(hexIndex, out ushort numberOfHexFrames);
                            hexIndex++;
                            // percentageCount grows before the send, so the first frame of this
                            // image already reports the earlier stages' count plus one.
                            percentageCount++;
                            // BitConverter writes the ushort low byte first on Windows, and only
                            // that low byte goes into header byte 3: a length of 300 (0x012C) is
                            // sent as 0x2C.
                            var numberOfHexFramesBytes = BitConverter.GetBytes(numberOfHexFrames);
                            frameHeader[3] = numberOfHexFramesBytes[0];
                            // The packet is the 4-byte header followed by the frame data, so a
                            // 16-byte frame gives a 20-byte packet.
                            var packetBytes = new byte[frameHeader.Length + value.Length];
                            System.Array.Copy(frameHeader, 0, packetBytes, 0, frameHeader.Length);
                            Array.Copy(value, 0, packetBytes, frameHeader.Length, value.Length);
                            var strChunkedHexData = packetManagement.GetStringFromByte(packetBytes);

                            // Re-sends the same frame while the reply contains 0x8000FFFF, until
                            // counter, reset for each frame, reaches 3. A null reply or any other
                            // reply leaves the loop at once and is judged below.
                            counter = 0;
                            do
                            {
                                // While pauseDownload is set, this thread blocks in WaitOne until
                                // resetEvent is signalled; the cancel check follows, so a cancel
                                // made during the pause is seen before any write.
                                if (pauseDownload)
                                {
                                    resetEvent.WaitOne();
                                }
                                // A cancel returns false at once, before the End request, and
                                // skips the µc2 and firmware stages.
                                if (userCancelled)
                                {
                                    return false;
                                }

                                // Each attempt writes the whole frame string to register 773, the
                                // data register used for every frame of both loaders.
                                status = connectionManager.WriteMultipleRegisters("773", strChunkedHexData);

                                if (firmwareType == 1)
                                {
                                    // Integer math over the shared totalPercentageCount: 25 frames
                                    // counted out of 200 gives 2500 / 200 = 12, shown as 12%. A
                                    // total of 0 throws DivideByZeroException, which the catch
                                    // turns into false.
                                    int percentComplete = (100 * percentageCount) / totalPercentageCount;
                                    // Both bars receive percentageIncrement on every attempt,
                                    // resends included, and the label switches to the common RAM
                                    // loader text.
                                    page.SetControl("progBarBase1Update", percentageIncrement.ToString());
                                    page.SetControl("progBarSystem", percentageIncrement.ToString());
                                    page.SetControl("lblDownloadUpdate", Resources.FW_Update_DownloadingBaseRAMLoader);
                                    page.SetControl("lblProgress", percentComplete + "%");
                                }
                                else
                                {
                                    int percentComplete = (100 * percentageCount) / totalPercentageCount;
                                    page.SetControl("progBarBase2Update", percentageIncrement.ToString());
                                    page.SetControl("progBarSystem", percentageIncrement.ToString());
                                    page.SetControl("lblDownloadUpdate", Resources.FW_Update_DownloadingBaseRAMLoader);
                                    page.SetControl("lblProgress", percentComplete + "%");
                                }
                                // Only 0x8000FFFF counts toward the three attempts; a null status
                                // means the frame went through, and any other reply ends the loop
                                // for the judgement below.
                                if (status != null)
                                {
                                    if (status.Contains("0x8000FFFF"))
                                    {
                                        counter++;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            } while (counter < 3);
                            // The status of the last attempt decides the outcome; a null one sets
                            // no flag and the loop moves on to the next frame.
                            if (status != null)
                            {
                                // Three 0x8000FFFF replies in a row end up here. Unlike the Start
                                // and End requests, a busy reason for a frame is not retried and
                                // goes straight to FailureReason.
                                if (status.Contains("0x8000FFFF"))
                                {
                                    failureStatus = connectionManager.ReadHoldingRegisters("783", "1", out failureReasonString);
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
                                    }
                                    else
                                    {
                                        // Parsed as hexadecimal as in the Start stage; a malformed
                                        // reason throws and ends the method with false.
                                        failureReason = int.Parse(failureReasonString, NumberStyles.HexNumber);
                                        if (firmwareType == 1)
                                        {
                                            FailureReason(failureReason, page, "Base1");
                                        }
                                        else
                                        {
                                            FailureReason(failureReason, page, "Base2");
                                        }
                                    }
                                }
                                else if (status.Contains("0x80004005") || status.Contains("0x80004004"))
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
                            // Checked after each frame's judgement, so a failure flagged for frame
                            // N means frame N + 1 is never written.
                            if (firmwareType == 1)
                            {
                                if (isFailed || isBase1Failed)
                                    break;
                            }
                            else
                            {
                                if (isFailed || isBase2Failed)
                                    break;
                            }
                        }
                    }

                    // Checked after the frame loop so the completion label is shown only when no
                    // flag was set while the frames were being sent.
                    if (firmwareType == 1)
                    {
                        hasFailed = isFailed || isBase1Failed;
                    }
                    else
                    {
                        hasFailed = isFailed || isBase2Failed;
                    }
                    if (!hasFailed)
                    {
                        page.SetControl("lblDownloadUpdate", Resources.FW_Update_BaseMC1RAMLoaderDownloaded);
                    }
                    else
                    {
                        // On failure the system bar is reached through currentPage rather than
                        // page and is cleared to 0 only when neither Base2 nor the remote update
                        // is selected; if either is selected the bar is left as it is.
                        var frmUpdateProgress = currentPage as IPage;
                        if (firmwareType == 1)
                        {
                            if (!(frmUpdateProgress as UpdateProgress).Base2UpdateChecked && !(frmUpdateProgress as UpdateProgress).RemoteUpdateChecked)
                            {
                                frmUpdateProgress.SetControl("progBarSystem", "0");
                            }
                        }
                        else
                        {
                            // For Base2 the test mirrors the Base1 one: the system bar is cleared
                            // only when neither Base1 nor the remote update is selected.
                            if (!(frmUpdateProgress as UpdateProgress).Base1UpdateChecked && !(frmUpdateProgress as UpdateProgress).RemoteUpdateChecked)
                            {
                                frmUpdateProgress.SetControl("progBarSystem", "0");
                            }
                        }
                    }
                    // The End request is built and sent only if no flag was set during or after
                    // the frame stage.
                    if (firmwareType == 1)
                    {
                        hasFailed = isFailed || isBase1Failed;
                    }
                    else
                    {
                        hasFailed = isFailed || isBase2Failed;
                    }
                    if (!hasFailed)
                    {
                        if (firmwareType == 1)
                        {
                            // The End request carries the same device type and length as the Start
                            // request for this base.
                            actionRequest = fwRequest.GetBytes(ActionField.End, FWDeviceType.RAMLoaderBase1µc1, length);
                        }
                        else
                        {
                            actionRequest = fwRequest.GetBytes(ActionField.End, FWDeviceType.RAMLoaderBase2µc1, length);
                        }
                        strActionRequest = fwRequest.GetStringFromByte(actionRequest);
                        // Same shape as the Start loop: a null status passes, a busy reason
                        // resends End up to 60 times, and every other reply is shown and ends the
                        // loop.
                        while (true)
                        {
                            status = connectionManager.WriteMultipleRegisters("768", strActionRequest);
                            if (status != null)
                            {
                                if (status.Contains("0x8000FFFF"))
                                {
                                    failureStatus = connectionManager.ReadHoldingRegisters("783", "1", out failureReasonString);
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
                                    }
                                    else
                                    {
                                        failureReason = int.Parse(failureReasonString, NumberStyles.HexNumber);
                                        // tried is 0 here whether or not the Start loop saw this
                                        // code, so End gets a full 60 resends before DeviceBusy on
                                        // the 61st busy reply.
                                        if (failureReason == Convert.ToInt32(GetFailureReason.ServerDeviceBusy))
                                        {
                                            tried++;
                                            if (tried < 61)
                                            {
                                                if (firmwareType == 1)
                                                {
                                                    GetFailureReasonFromDeviceUpdateProgress((GetFailureReason)failureReason, "Base1");
                                                }
                                                else
                                                {
                                                    GetFailureReasonFromDeviceUpdateProgress((GetFailureReason)failureReason, "Base2");
                                                }
                                                continue;
                                            }
                                            else
                                            {
                                                if (firmwareType == 1)
                                                {
                                                    DeviceBusy(page, "Base1");
                                                }
                                                else
                                                {
                                                    DeviceBusy(page, "Base2");
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (firmwareType == 1)
                                            {
                                                FailureReason(failureReason, page, "Base1");
                                            }
                                            else
                                            {
                                                FailureReason(failureReason, page, "Base2");
                                            }
                                        }
                                    }
                                    // Reset after any outcome of this branch that did not resend,
                                    // matching the Start loop.
                                    tried = 0;
                                }
                                else if (status.Contains("0x80004005") || status.Contains("0x80004004"))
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
                            break;
                        }

                        if (firmwareType == 1)
                        {
                            hasFailed = isFailed || isBase1Failed;
                        }
                        else
                        {
                            hasFailed = isFailed || isBase2Failed;
                        }
                        // 10 is written again on both bars once the End request passes, before the
                        // µc2 method resets the base bar to 0 and the system bar to 1000.
                        if (!hasFailed)
                        {
                            if (firmwareType == 1)
                            {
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
                            hasFailed = isFailed || isBase1Failed;
                        }
                        else
                        {
                            hasFailed = isFailed || isBase2Failed;
                        }
                        if (!hasFailed)
                        {
                            // The µc2 loader is sent only after the µc1 End request went through.
                            // percentageCount is passed by value, so the µc2 frames counted inside
                            // that call are added below, before the firmware download.
                            var bLoaderSucceed = Baseµc2RAMLoaderDownload(page, firmwareType, totalNumberPresent, percentageCount);
                            // A cancel during the µc2 loader returns false here, before the
                            // firmware stage starts.
                            if (userCancelled)
                            {
                                return false;
                            }
                            // A false result from the µc2 loader sets isDownloaded false. A true
                            // one still needs isFailed clear, because Baseµc2RAMLoaderDownload
                            // returns true without checking any flag when the manifest names no
                            // µc2 loader.
                            if (bLoaderSucceed)
                            {
                                if (!isFailed)
                                {
                                    // The µc2 frames are added by the size of dictBaseµc2RAM, the
                                    // collection that method enumerates: a start of 0 with 40 µc1
                                    // frames and 30 µc2 frames passes 70 to BaseFirmwareDownload.
                                    percentageCount += HexFile.dictBaseµc2RAM.Count;
                                    // The result is read as a failure flag: false sets
                                    // isDownloaded to true, and true leaves the download marked as
                                    // not done.
                                    var bFirmwareFailed = BaseFirmwareDownload(page, firmwareType, totalNumberPresent, percentageCount);
                                    if (userCancelled)
                                    {
                                        return false;
                                    }
                                    if (!bFirmwareFailed)
                                    {
                                        isDownloaded = true;
                                    }
                                    else
                                    {
                                        isDownloaded = false;
                                    }
                                }
                            }
                            else
                            {
                                // The µc2 loader reported failure, so the firmware stage is
                                // skipped and the method ends with false.
                                isDownloaded = false;
                            }
                        }
                    }
                }
                // Only isDownloaded can make the result true. A failed step, a cancel, or an
                // exception all end in false.
                if (isDownloaded == true)
                {
                    return true;
                }
            }
            catch (Exception)
            {
                // Any exception ends the method with false; the flags and bars keep whatever
                // values they had when it was thrown.
                return false;
            }

            // Reached when isDownloaded is false, which covers a missing µc1 loader, a flagged
            // failure, a failed µc2 loader or a failed firmware stage.
            return false;
        }

        /// <summary>
        /// Sends the µc2 RAM loader for the base picked by firmwareType through the same Start,
        /// frames and End sequence as the µc1 method, then sleeps TO_RFU_BRL milliseconds after the
        /// End request. It chains to no further stage. percentageCount is a copy of the caller's
        /// value, so frames counted here do not change the caller's count. It returns true when no
        /// loader is named, or when no flag is set at the last check.
        /// </summary>
        private bool Baseµc2RAMLoaderDownload(IPage page, int firmwareType, int totalNumberPresent, int percentageCount)
        {
            var packetManagement = new PacketManagement();
            var fwRequest = new FWUpdateRequest();
            bool isDownloaded = false;
            bool hasFailed = false;
            // As for µc1, the dividend picked by totalNumberPresent over the frame-length count
            // gives the bar value sent with each frame: 20 frames with totalNumberPresent 3 gives
            // 2000 / 20 = 100.
            int count = HexFile.dictBaseµc2RAMNumberOfHexFrames.Count;
            int percentageIncrement;

            if (count == 0)
            {
                // With no frame lengths the value is fixed at 100, so the divisions below never
                // see a zero count.
                percentageIncrement = 100;
            }
            else if (totalNumberPresent == 3)
            {
                percentageIncrement = 2000 / count;
            }
            else if (totalNumberPresent == 2)
            {
                percentageIncrement = 6000 / count;
            }
            else
            {
                percentageIncrement = 15000 / count;
            }

            // counter, failureReason and tried start fresh in this call, so the µc2 busy counts
            // are separate from the µc1 ones.
            int counter = 0;
            int failureReason = 0;
            int tried = 0;
            string failureReasonString = string.Empty;
            
            // Unlike the µc1 method, both bases set the system bar to 1000 while their own bar
            // goes to 0, and no bar maximum is set here.
            if (firmwareType == 1)
            {
                page.SetControl("progBarBase1Update", "0");
                page.SetControl("progBarSystem", "1000");
            }
            else
            {
                page.SetControl("progBarBase2Update", "0");
                page.SetControl("progBarSystem", "1000");
            }
            // As in the µc1 method, exceptions from parsing, the percent division or any call
            // inside end in false through the catch.
            try
            {
                // If the manifest names no µc2 RAM loader, nothing is sent. hasFailed keeps its
                // initial false, and the method falls through to return true.
                if (packageManifestVerify.BaseMicroController2RAMLoader.Name != null)
                {
                    // length from the µc2 manifest entry is used for both its Start and its End
                    // request.
                    int length = HexFile.GetFileSize(packageManifestVerify.BaseMicroController2RAMLoader.Name, packageManifestVerify);
                    byte[] actionRequest = new byte[6];

                    // The device type is RAMLoaderBase1µc2 when firmwareType is 1 and
                    // RAMLoaderBase2µc2 for any other value.
                    if (firmwareType == 1)
                    {
                        actionRequest = fwRequest.GetBytes(ActionField.Start, FWDeviceType.RAMLoaderBase1µc2, length);
                    }
                    else
                    {
                        actionRequest = fwRequest.GetBytes(ActionField.Start, FWDeviceType.RAMLoaderBase2µc2, length);
                    }

                    var strActionRequest = fwRequest.GetStringFromByte(actionRequest);
                    // Start loop: a null status passes, a busy reason resends up to 60 times, and
                    // every other reply is shown, with a device error also setting isFailed,
                    // before the break ends the loop.
                    while (true)
                    {
                        status = connectionManager.WriteMultipleRegisters("768", strActionRequest);
                        if (status != null)
                        {
                            if (status.Contains("0x8000FFFF"))
                            {
                                // The reason register 783 is read only on 0x8000FFFF; its status
                                // decides between a shown error and a parsed reason.
                                failureStatus = connectionManager.ReadHoldingRegisters("783", "1", out failureReasonString);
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
                                }
                                else
                                {
                                    // Parsed as hexadecimal, so "1A" gives 26; text that is not
                                    // hexadecimal throws and the call returns false.
                                    failureReason = int.Parse(failureReasonString, NumberStyles.HexNumber);
                                    if (failureReason == Convert.ToInt32(GetFailureReason.ServerDeviceBusy))
                                    {
                                        tried++;
                                        // Busy replies 1 to 60 report the reason and resend; the
                                        // 61st calls DeviceBusy and the loop ends.
                                        if (tried < 61)
                                        {
                                            if (firmwareType == 1)
                                            {
                                                GetFailureReasonFromDeviceUpdateProgress((GetFailureReason)failureReason, "Base1");
                                            }
                                            else
                                            {
                                                GetFailureReasonFromDeviceUpdateProgress((GetFailureReason)failureReason, "Base2");
                                            }
                                            continue;
                                        }
                                        else
                                        {
                                            if (firmwareType == 1)
                                            {
                                                DeviceBusy(page, "Base1");
                                            }
                                            else
                                            {
                                                DeviceBusy(page, "Base2");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (firmwareType == 1)
                                        {
                                            FailureReason(failureReason, page, "Base1");
                                        }
                                        else
                                        {
                                            FailureReason(failureReason, page, "Base2");
                                        }
                                    }
                                }
                                tried = 0;
                            }
                            else if (status.Contains("0x80004005") || status.Contains("0x80004004"))
                            {
                                // Shown as a lost connection only; isFailed is not set, so whether
                                // later stages run depends on this base's flag at the next check.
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
                                // Any other non-null reply is a device error and sets the shared
                                // isFailed, which also stops the µc1 method's later stages.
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
                        break;
                    }

                    // Flags are checked before the bars move to 10 and again before the frames, as
                    // in the µc1 method.
                    if (firmwareType == 1)
                    {
                        hasFailed = isFailed || isBase1Failed;
                    }
                    else
                    {
                        hasFailed = isFailed || isBase2Failed;
                    }
                    if (!hasFailed)
                    {
                        if (firmwareType == 1)
                        {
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
                        hasFailed = isFailed || isBase1Failed;
                    }
                    else
                    {
                        hasFailed = isFailed || isBase2Failed;
                    }
                    if (!hasFailed)
                    {
                        // The µc2-specific label lasts only until the first frame send replaces
                        // it.
                        page.SetControl("lblDownloadUpdate", Resources.FW_Update_DownloadingBaseMC2RAMLoader);
                        // One header buffer serves all frames; all four bytes, three low address
                        // bytes of the key and the low byte of the frame length, are rewritten for
                        // each frame.
                        var frameHeader = new byte[4];
                        var hexIndex = 0;
                        // Frames come from dictBaseµc2RAM and lengths from
                        // dictBaseµc2RAMNumberOfHexFrames by enumeration index, so both must list
                        // frames in the same order; a missing index leaves the length byte at 0.
                        foreach (KeyValuePair<int, byte[]> kvp in HexFile.dictBaseµc2RAM)
                        {
                            int key = kvp.Key;
                            byte[] value = kvp.Value;
                            // On a little-endian machine key 0x001000 gives address bytes 00 10
                            // 00; a key above 0xFFFFFF loses its top byte.
                            var addressBytes = BitConverter.GetBytes(key);
                            frameHeader[0] = addressBytes[0];
                            frameHeader[1] = addressBytes[1];
                            frameHeader[2] = addressBytes[2];
                            HexFile.dictBaseµc2RAMNumberOfHexFrames.TryGetValue(hexIndex, out ushort numberOfHexFrames);
                            hexIndex++;
                            // Incremented before the send, so the percent shown for the first µc2
                            // frame already counts that frame.
                            percentageCount++;
                            // Only the low byte of the ushort length is kept: a length of 300
                            // (0x012C) goes out as 0x2C.
                            var numberOfHexFramesBytes = BitConverter.GetBytes(numberOfHexFrames);
                            frameHeader[3] = numberOfHexFramesBytes[0];

                            // Header then data: a 16-byte frame gives a 20-byte packet.
                            var packetBytes = new byte[frameHeader.Length + value.Length];
                            System.Array.Copy(frameHeader, 0, packetBytes, 0, frameHeader.Length);
                            Array.Copy(value, 0, packetBytes, frameHeader.Length, value.Length);
                            var strChunkedHexData = packetManagement.GetStringFromByte(packetBytes);

                            // Same retry rule as for µc1: the frame is re-sent while the reply
                            // contains 0x8000FFFF and counter, reset for each frame, is below 3.
                            counter = 0;
                            do
                            {
                                // While pauseDownload is set the thread waits in WaitOne until
                                // resetEvent is signalled, and the cancel check runs after the
                                // wait.
                                if (pauseDownload)
                                {
                                    resetEvent.WaitOne();
                                }
                                // A cancel returns false before the End request; the µc1 method
                                // then sees userCancelled and returns false too.
                                if (userCancelled)
                                {
                                    return false;
                                }

                                // Every frame attempt writes to register 773, the same data
                                // register as the µc1 frames.
                                status = connectionManager.WriteMultipleRegisters("773", strChunkedHexData);
                                if (firmwareType == 1)
                                {
                                    // For Base1 the label also carries the percent after the RAM
                                    // loader text: 70 frames counted out of 200 gives 7000 / 200 =
                                    // 35, so 35% is appended. The Base2 branch shows the percent
                                    // only in lblProgress.
                                    int percentComplete = (100 * percentageCount) / totalPercentageCount;
                                    page.SetControl("progBarBase1Update", percentageIncrement.ToString());
                                    page.SetControl("progBarSystem", percentageIncrement.ToString());
                                    page.SetControl("lblDownloadUpdate", Resources.FW_Update_DownloadingBaseRAMLoader + percentComplete + "%");
                                    page.SetControl("lblProgress", percentComplete + "%");
                                }
                                else
                                {
                                    int percentComplete = (100 * percentageCount) / totalPercentageCount;
                                    page.SetControl("progBarBase2Update", percentageIncrement.ToString());
                                    page.SetControl("progBarSystem", percentageIncrement.ToString());
                                    page.SetControl("lblDownloadUpdate", Resources.FW_Update_DownloadingBaseRAMLoader);
                                    page.SetControl("lblProgress", percentComplete + "%");
                                }
                                // Only 0x8000FFFF is resent, up to three attempts in total; a null
                                // status or any other reply ends the loop.
                                if (status != null)
                                {
                                    if (status.Contains("0x8000FFFF"))
                                    {
                                        counter++;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            } while (counter < 3);
                            // The last reply decides the outcome as for µc1 frames; a busy reason
                            // for a frame is passed to FailureReason rather than resent.
                            if (status != null)
                            {
                                if (status.Contains("0x8000FFFF"))
                                {
                                    failureStatus = connectionManager.ReadHoldingRegisters("783", "1", out failureReasonString);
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
                                    }
                                    else
                                    {
                                        // Parsed as hexadecimal; a malformed reason throws and the
                                        // catch returns false.
                                        failureReason = int.Parse(failureReasonString, NumberStyles.HexNumber);

                                        if (firmwareType == 1)
                                        {
                                            FailureReason(failureReason, page, "Base1");
                                        }
                                        else
                                        {
                                            FailureReason(failureReason, page, "Base2");
                                        }
                                    }
                                }
                                else if (status.Contains("0x80004005") || status.Contains("0x80004004"))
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

                            // Stops the frame loop at the first frame after which isFailed or this
                            // base's flag is set, so the End request is then skipped.
                            if (firmwareType == 1)
                            {
                                if (isFailed || isBase1Failed)
                                    break;
                            }
                            else
                            {
                                if (isFailed || isBase2Failed)
                                    break;
                            }
                        }
                    }

                    // Checked after the frames so the completion label appears only when no flag
                    // was set during them.
                    if (firmwareType == 1)
                    {
                        hasFailed = isFailed || isBase1Failed;
                    }
                    else
                    {
                        hasFailed = isFailed || isBase2Failed;
                    }
                    if (!hasFailed)
                    {
                        page.SetControl("lblDownloadUpdate", Resources.FW_Update_BaseMC2RAMLoaderDownloaded);
                    }
                    else
                    {
                        // On failure the system bar is reached through currentPage and cleared
                        // only when neither the other base nor the remote update is selected.
                        var frmUpdateProgress = currentPage as IPage;
                        if (firmwareType == 1)
                        {
                            if (!(frmUpdateProgress as UpdateProgress).Base2UpdateChecked && !(frmUpdateProgress as UpdateProgress).RemoteUpdateChecked)
                            {
                                frmUpdateProgress.SetControl("progBarSystem", "0");
                            }
                        }
                        else
                        {
                            if (!(frmUpdateProgress as UpdateProgress).Base1UpdateChecked && !(frmUpdateProgress as UpdateProgress).RemoteUpdateChecked)
                            {
                                frmUpdateProgress.SetControl("progBarSystem", "0");
                            }
                        }
                    }
                    if (firmwareType == 1)
                    {
                        hasFailed = isFailed || isBase1Failed;
                    }
                    else
                    {
                        hasFailed = isFailed || isBase2Failed;
                    }
                    // The End request is sent only when the frame stage left no flag set.
                    if (!hasFailed)
                    {
                        if (firmwareType == 1)
                        {
                            // The End request uses the same device type and length as this
                            // loader's Start request.
                            actionRequest = fwRequest.GetBytes(ActionField.End, FWDeviceType.RAMLoaderBase1µc2, length);
                        }
                        else
                        {
                            actionRequest = fwRequest.GetBytes(ActionField.End, FWDeviceType.RAMLoaderBase2µc2, length);
                        }

                        strActionRequest = fwRequest.GetStringFromByte(actionRequest);
                        // Same loop as the µc2 Start request; tried was reset to 0 there, so End
                        // gets its own 60 busy resends.
                        while (true)
                        {
                            status = connectionManager.WriteMultipleRegisters("768", strActionRequest);
                            if (status != null)
                            {
                                if (status.Contains("0x8000FFFF"))
                                {
                                    failureStatus = connectionManager.ReadHoldingRegisters("783", "1", out failureReasonString);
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
                                    }
                                    else
                                    {
                                        failureReason = int.Parse(failureReasonString, NumberStyles.HexNumber);
                                        // A busy reason resends End until the 61st busy reply,
                                        // which calls DeviceBusy instead.
                                        if (failureReason == Convert.ToInt32(GetFailureReason.ServerDeviceBusy))
                                        {
                                            tried++;
                                            if (tried < 61)
                                            {
                                                if (firmwareType == 1)
                                                {
                                                    GetFailureReasonFromDeviceUpdateProgress((GetFailureReason)failureReason, "Base1");
                                                }
                                                else
                                                {
                                                    GetFailureReasonFromDeviceUpdateProgress((GetFailureReason)failureReason, "Base2");
                                                }
                                                continue;
                                            }
                                            else
                                            {
                                                if (firmwareType == 1)
                                                {
                                                    DeviceBusy(page, "Base1");
                                                }
                                                else
                                                {
                                                    DeviceBusy(page, "Base2");
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (firmwareType == 1)
                                            {
                                                FailureReason(failureReason, page, "Base1");
                                            }
                                            else
                                            {
                                                FailureReason(failureReason, page, "Base2");
                                            }
                                        }
                                    }
                                    tried = 0;
                                }
                                else if (status.Contains("0x80004005") || status.Contains("0x80004004"))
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
                                    // Any other non-null reply sets isFailed, which the checks
                                    // below and the µc1 method both see.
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
                            break;
                        }

                        if (firmwareType == 1)
                        {
                            hasFailed = isFailed || isBase1Failed;
                        }
                        else
                        {
                            hasFailed = isFailed || isBase2Failed;
                        }
                        // 10 marks the passed End request on both bars.
                        if (!hasFailed)
                        {
                            if (firmwareType == 1)
                            {
                                page.SetControl("progBarBase1Update", "10");
                                page.SetControl("progBarSystem", "10");
                            }
                            else
                            {
                                page.SetControl("progBarBase2Update", "10");
                                page.SetControl("progBarSystem", "10");
                            }
                        }
                        // Thread.Sleep blocks this thread for TO_RFU_BRL milliseconds after the
                        // End request, whatever its reply was, before the final flag check.
                        Thread.Sleep(TO_RFU_BRL);

                        if (firmwareType == 1)
                        {
                            hasFailed = isFailed || isBase1Failed;
                        }
                        else
                        {
                            hasFailed = isFailed || isBase2Failed;
                        }
                        // isDownloaded becomes true only when the flags are still clear after the
                        // sleep.
                        if (!hasFailed)
                        {
                            isDownloaded = true;  
                        }
                    }
                }
                // hasFailed holds the result of the last flag check, so any failure seen there
                // returns false. isDownloaded becomes true only when that check passed.
                if (hasFailed)
                {
                    return isDownloaded;
                }
                // Reached with hasFailed false, which includes the case where no µc2 loader is
                // named and nothing was sent.
                isDownloaded = true;
                return true;
            }
            catch (Exception)
            {
                // An exception, such as a FormatException from a malformed reason, returns false,
                // and the µc1 method then sets isDownloaded to false.
                return false;
            }
        }
    }
}
