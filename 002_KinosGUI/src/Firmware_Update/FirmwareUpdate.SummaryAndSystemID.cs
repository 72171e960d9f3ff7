/*
 * Builds the end-of-update summary dialog and reads the system ID block from the connected device,
 * both as part of the firmware update form. MessageAfterUpdateComplete moves itself onto the UI
 * thread, then picks one message from which devices are present (RemotePresent, Base1Present,
 * Base2Present) and which of the three download flags are true, listing each device's BLE address
 * taken from getSystemId. GetSystemID shows a status text and progress value on whichever page is
 * current, reads 55 holding registers starting at 778 through connectionManager, and on an error
 * status reads register 783 for a failure code. A busy code makes it read again, up to a fixed
 * count. Both methods share the isFailed field: once it is true, GetSystemID skips the device read
 * and the summary shows no dialog.
 */
using System;
using System.Windows.Forms;

using KinosGUI;
using KinosGUI.Properties;


namespace KinosGUI.Firmware_Update
{
    public partial class FirmwareUpdate : System.Windows.Forms.Form
    {
        /// <summary>
        /// Every dialog branch below requires isFailed to be false, so a failed update produces no
        /// summary from this method. The BLE addresses are read from getSystemId at the moment the
        /// text is built.
        /// </summary>
        private void MessageAfterUpdateComplete(bool isBase1Downloaded,bool isBase2Downloaded, bool isRemoteFirmwareDownloaded)
        {
            // The caller may run on a worker thread, and MessageBox with this form as owner must
            // run on the thread that owns the form.
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the same call, with the same three flags, onto the UI thread
                // and returns at once, so the caller does not wait for the user to close the
                // dialog; the queued call then passes the InvokeRequired check.
                this.BeginInvoke(new MethodInvoker(() => MessageAfterUpdateComplete(isBase1Downloaded, isBase2Downloaded, isRemoteFirmwareDownloaded)));
                return;
            }

            // InvokeRequired returns false when the form has no window handle, so a call after the
            // form is gone would reach this point on the calling thread; returning here shows
            // nothing in that case.
            if (this.IsHandleCreated == false)
                return;

            // Branch order matters: the first four branches cover every mix with at least two
            // devices present, so the later branches are reached only when at most one device is
            // present.
            if (RemotePresent && Base1Present && Base2Present)
            {
                // With all three devices present, each of the eight true/false mixes of the
                // download flags has its own branch; succeeded devices are numbered first, and
                // failed ones follow after a blank line under the failure text.
                if (isFailed == false && isBase1Downloaded == true && isBase2Downloaded == true && isRemoteFirmwareDownloaded == true)
                {
                    // All three succeeded: the success text, then " 1." Base1, " 2." Base2 and "
                    // 3." remote, each with its address in brackets on its own line.
                    MessageBox.Show(this, Resources.FW_Update_Successful_Msg + "\r\n" +
                                                                            " 1." + Resources.FW_Update_Base1Update + " [" + getSystemId.GetSystemIDBase1.Base1BLEAddress + "] \r\n" +
                                                                            " 2." + Resources.FW_Update_Base2Update + " [" + getSystemId.GetSystemIDBase2.Base2BLEAddress + "] \r\n" +
                                                                            " 3." + Resources.FW_RemoteID + " [" + getSystemId.GetSystemIDRemote.RemoteBLEAddress + "]",
                                                                            Resources.Message_Title_FirmwareUpdate,
                                                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (isFailed == false && isBase1Downloaded == true && isBase2Downloaded == true && isRemoteFirmwareDownloaded == false)
                {
                    // Both bases succeeded and the remote did not: the bases are items 1 and 2,
                    // then a double CRLF and the failure text with the remote's address.
                    MessageBox.Show(this, Resources.FW_Update_Successful_Msg + "\r\n" +
                                                                            " 1." + Resources.FW_Update_Base1Update + " [" + getSystemId.GetSystemIDBase1.Base1BLEAddress + "] \r\n" +
                                                                            " 2." + Resources.FW_Update_Base2Update + " [" + getSystemId.GetSystemIDBase2.Base2BLEAddress + "] \r\n\r\n" +
                                                                            Resources.FW_Update_Msg_Failure + Resources.FW_RemoteID + " [" + getSystemId.GetSystemIDRemote.RemoteBLEAddress + "]",
                                                                            Resources.Message_Title_FirmwareUpdate,
                                                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (isFailed == false && isBase1Downloaded == false && isBase2Downloaded == true && isRemoteFirmwareDownloaded == true)
                {
                    // Only Base1 failed, so Base2 and the remote move up to items 1 and 2 and
                    // Base1 is named after the failure text.
                    MessageBox.Show(this, Resources.FW_Update_Successful_Msg + "\r\n" +
                                                                            " 1." + Resources.FW_Update_Base2Update + " [" + getSystemId.GetSystemIDBase2.Base2BLEAddress + "] \r\n" +
                                                                            " 2." + Resources.FW_RemoteID + "[" + getSystemId.GetSystemIDRemote.RemoteBLEAddress + "] \r\n\r\n" +
                                                                            Resources.FW_Update_Msg_Failure + " " + Resources.FW_Update_Base1Update + " [" + getSystemId.GetSystemIDBase1.Base1BLEAddress + "]",
                                                                             Resources.Message_Title_FirmwareUpdate,
                                                                             MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (isFailed == false && isBase1Downloaded == true && isBase2Downloaded == false && isRemoteFirmwareDownloaded == true)
                {
                    // Only Base2 failed; Base1 and the remote are the numbered successes.
                    MessageBox.Show(this, Resources.FW_Update_Successful_Msg + "\r\n" +
                                                                            " 1." + Resources.FW_Update_Base1Update + " [" + getSystemId.GetSystemIDBase1.Base1BLEAddress + "] \r\n" +
                                                                            " 2." + Resources.FW_RemoteID + " [" + getSystemId.GetSystemIDRemote.RemoteBLEAddress + "] \r\n\r\n" +
                                                                            Resources.FW_Update_Msg_Failure + " " + Resources.FW_Update_Base2Update + " [" + getSystemId.GetSystemIDBase2.Base2BLEAddress + "]",
                                                                            Resources.Message_Title_FirmwareUpdate,
                                                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (isFailed == false && isBase1Downloaded == false && isBase2Downloaded == false && isRemoteFirmwareDownloaded == true)
                {
                    // Only the remote succeeded; both bases are listed under the failure text as
                    // their own list numbered 1 and 2.
                    MessageBox.Show(this, Resources.FW_Update_Successful_Msg + "\r\n" +
                                                                            " 1." + Resources.FW_RemoteID + " [" + getSystemId.GetSystemIDRemote.RemoteBLEAddress + "] \r\n\r\n" +
                                                                            Resources.FW_Update_Msg_Failure + " 1. " + Resources.FW_Update_Base1Update + " [" + getSystemId.GetSystemIDBase1.Base1BLEAddress + "] \r\n" +
                                                                            " 2." + Resources.FW_Update_Base2Update + " [" + getSystemId.GetSystemIDBase2.Base2BLEAddress + "]",
                                                                            Resources.Message_Title_FirmwareUpdate,
                                                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (isFailed == false && isBase1Downloaded == false && isBase2Downloaded == true && isRemoteFirmwareDownloaded == false)
                {
                    // Only Base2 succeeded; Base1 and the remote are listed under the failure
                    // text.
                    MessageBox.Show(this, Resources.FW_Update_Successful_Msg + "\r\n" +
                                                                            " 1." + Resources.FW_Update_Base2Update + " [" + getSystemId.GetSystemIDBase2.Base2BLEAddress + "] \r\n\r\n" +
                                                                            Resources.FW_Update_Msg_Failure + "1. " + Resources.FW_Update_Base1Update + " [" + getSystemId.GetSystemIDBase1.Base1BLEAddress + "] \r\n" +
                                                                            " 2. " + Resources.FW_RemoteID + " [" + getSystemId.GetSystemIDRemote.RemoteBLEAddress + "]",
                                                                             Resources.Message_Title_FirmwareUpdate,
                                                                             MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (isFailed == false && isBase1Downloaded == true && isBase2Downloaded == false && isRemoteFirmwareDownloaded == false)
                {
                    // Only Base1 succeeded; Base2 and the remote are listed under the failure
                    // text.
                    MessageBox.Show(this, Resources.FW_Update_Successful_Msg + "\r\n" +
                                                                            " 1." + Resources.FW_Update_Base1Update + " [" + getSystemId.GetSystemIDBase1.Base1BLEAddress + "] \r\n\r\n" +
                                                                            Resources.FW_Update_Msg_Failure +" 1." + Resources.FW_Update_Base2Update + " [" + getSystemId.GetSystemIDBase2.Base2BLEAddress + "] \r\n" +
                                                                            " 2. "  + Resources.FW_RemoteID + " [" + getSystemId.GetSystemIDRemote.RemoteBLEAddress + "]", 
                                                                             Resources.Message_Title_FirmwareUpdate,
                                                                             MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (isFailed == false && isBase1Downloaded == false && isBase2Downloaded == false && isRemoteFirmwareDownloaded == false)
                {
                    // Nothing succeeded: the unsuccessful text heads the list of all three devices
                    // and FW_Update_Unsuccessful_1 is appended after it. The icon stays
                    // Information here, as in every branch.
                    MessageBox.Show(this, Resources.FW_Update_Unsuccessful + " \r\n" +
                                                                           " 1." + Resources.FW_Update_Base1Update + " [" + getSystemId.GetSystemIDBase1.Base1BLEAddress +"] \r\n 2." + Resources.FW_Update_Base2Update + 
                                                                           " [" + getSystemId.GetSystemIDBase2.Base2BLEAddress + "]\r\n 3." + Resources.FW_RemoteID + 
                                                                           " [" + getSystemId.GetSystemIDRemote.RemoteBLEAddress + "] \r\n " + Resources.FW_Update_Unsuccessful_1,
                                                                            Resources.Message_Title_FirmwareUpdate,
                                                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            else if (RemotePresent && Base1Present && !Base2Present)
            {
                // Remote and Base1 present, Base2 absent: isBase2Downloaded is not read, and the
                // four mixes of the other two flags each get a branch.
                if (isFailed == false && isBase1Downloaded == true  && isRemoteFirmwareDownloaded == true)
                {
                    // Both present devices succeeded.
                    MessageBox.Show(this, Resources.FW_Update_Successful_Msg + " \r\n" +
                                                                            " 1." + Resources.FW_Update_Base1Update + " [" + getSystemId.GetSystemIDBase1.Base1BLEAddress + "] \r\n" +
                                                                            " 2." + Resources.FW_RemoteID + " [" + getSystemId.GetSystemIDRemote.RemoteBLEAddress + "] ",
                                                                            Resources.Message_Title_FirmwareUpdate,
                                                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (isFailed == false && isBase1Downloaded == true  && isRemoteFirmwareDownloaded == false)
                {
                    // Base1 succeeded, remote failed.
                    MessageBox.Show(this, Resources.FW_Update_Successful_Msg + " \r\n" +
                                                                            " 1." + Resources.FW_Update_Base1Update + " [" + getSystemId.GetSystemIDBase1.Base1BLEAddress + "] \r\n\r\n" +
                                                                            Resources.FW_Update_Msg_Failure + "1. " + Resources.FW_RemoteID + " [" + getSystemId.GetSystemIDRemote.RemoteBLEAddress + "]",
                                                                            Resources.Message_Title_FirmwareUpdate,
                                                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (isFailed == false && isBase1Downloaded == false  && isRemoteFirmwareDownloaded == true)
                {
                    // Remote succeeded, Base1 failed.
                    MessageBox.Show(this, Resources.FW_Update_Successful_Msg + " \r\n" +
                                                                            " 1." + Resources.FW_RemoteID + " [" + getSystemId.GetSystemIDRemote.RemoteBLEAddress + "] \r\n\r\n" +
                                                                            Resources.FW_Update_Msg_Failure + "1. " + Resources.FW_Update_Base1Update + " [" + getSystemId.GetSystemIDBase1.Base1BLEAddress + "]",
                                                                             Resources.Message_Title_FirmwareUpdate,
                                                                             MessageBoxButtons.OK, MessageBoxIcon.Information);                
                }
                else if (isFailed == false && isBase1Downloaded == false  && isRemoteFirmwareDownloaded == false)
                {
                    // Both failed; the unsuccessful text and its second part wrap the two-item
                    // list.
                    MessageBox.Show(this, Resources.FW_Update_Unsuccessful + " \r\n" +
                                                                          "1." + Resources.FW_Update_Base1Update + " [" + getSystemId.GetSystemIDBase1.Base1BLEAddress + "]\r\n" +
                                                                           " 2." + Resources.FW_RemoteID + " [" + getSystemId.GetSystemIDRemote.RemoteBLEAddress + "]\r\n " +
                                                                         Resources.FW_Update_Unsuccessful_1,
                                                                            Resources.Message_Title_FirmwareUpdate,
                                                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else if (RemotePresent && ! Base1Present && Base2Present)
            {
                 // Remote and Base2 present, Base1 absent: isBase1Downloaded is not read here.
                 if (isFailed == false && isBase2Downloaded == true   && isRemoteFirmwareDownloaded == true)
                {
                    // Both present devices succeeded.
                    MessageBox.Show(this, Resources.FW_Update_Successful_Msg + "\r\n" +
                                                                            " 1." + Resources.FW_Update_Base2Update + " [" + getSystemId.GetSystemIDBase2.Base2BLEAddress + "] \r\n" +
                                                                            " 2." + Resources.FW_RemoteID + " [" + getSystemId.GetSystemIDRemote.RemoteBLEAddress + "]",
                                                                            Resources.Message_Title_FirmwareUpdate,
                                                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (isFailed == false && isBase2Downloaded == true  && isRemoteFirmwareDownloaded == false)
                {
                    // Base2 succeeded, remote failed.
                    MessageBox.Show(this, Resources.FW_Update_Successful_Msg + "\r\n" +
                                                                            " 1." + Resources.FW_Update_Base2Update + " [" + getSystemId.GetSystemIDBase2.Base2BLEAddress + "] \r\n\r\n" +
                                                                            Resources.FW_Update_Msg_Failure + "1. " +Resources.FW_RemoteID + " [" + getSystemId.GetSystemIDRemote.RemoteBLEAddress + "]",
                                                                             Resources.Message_Title_FirmwareUpdate,
                                                                             MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (isFailed == false && isBase2Downloaded == false  && isRemoteFirmwareDownloaded == true)
                {
                    // Remote succeeded, Base2 failed.
                    MessageBox.Show(this, Resources.FW_Update_Successful_Msg +" \r\n" +
                                                                            " 1." + Resources.FW_RemoteID + " [" + getSystemId.GetSystemIDRemote.RemoteBLEAddress + "] \r\n\r\n" +
                                                                            Resources.FW_Update_Msg_Failure + "1. " +  Resources.FW_Update_Base2Update + " [" + getSystemId.GetSystemIDBase2.Base2BLEAddress +"]",
                                                                            Resources.Message_Title_FirmwareUpdate,
                                                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (isFailed == false && isBase2Downloaded == false  && isRemoteFirmwareDownloaded == false)
                {
                    // Both failed.
                    MessageBox.Show(this, Resources.FW_Update_Unsuccessful +" \r\n"+ 
                                                                                " 1." + Resources.FW_Update_Base2Update + " [" + getSystemId.GetSystemIDBase2.Base2BLEAddress +"] \r\n"+
                                                                                " 2." + Resources.FW_RemoteID + " [" + getSystemId.GetSystemIDRemote.RemoteBLEAddress + "] \r\n " + Resources.FW_Update_Unsuccessful_1,
                                                                            Resources.Message_Title_FirmwareUpdate,
                                                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else if (!RemotePresent && Base1Present && Base2Present)
            {
                // Both bases present and no remote: isRemoteFirmwareDownloaded is not read, only
                // the two base flags.
                if (isFailed == false && isBase1Downloaded == true  && isBase2Downloaded == true)
                {
                    // Both bases succeeded.
                    MessageBox.Show(this, Resources.FW_Update_Successful_Msg + " \r\n" +
                                                                            " 1." + Resources.FW_Update_Base1Update + " [" + getSystemId.GetSystemIDBase1.Base1BLEAddress + "] \r\n" +
                                                                            " 2." + Resources.FW_Update_Base2Update + " [" + getSystemId.GetSystemIDBase2.Base2BLEAddress + "]",
                                                                            Resources.Message_Title_FirmwareUpdate,
                                                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (isFailed == false && isBase1Downloaded == true && isBase2Downloaded == false)
                {
                    // Base1 succeeded, Base2 failed.
                    MessageBox.Show(this, Resources.FW_Update_Successful_Msg + " \r\n" +
                                                                            " 1." + Resources.FW_Update_Base1Update + " [" + getSystemId.GetSystemIDBase1.Base1BLEAddress + "] \r\n\r\n" +
                                                                            Resources.FW_Update_Msg_Failure + "1. " + Resources.FW_Update_Base2Update + " [" + getSystemId.GetSystemIDBase2.Base2BLEAddress + "]",
                                                                            Resources.Message_Title_FirmwareUpdate,
                                                                             MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (isFailed == false && isBase1Downloaded == false && isBase2Downloaded == true)
                {
                    // Base2 succeeded, Base1 failed.
                    MessageBox.Show(this, Resources.FW_Update_Successful_Msg + " \r\n" +
                                                                            " 1." + Resources.FW_Update_Base2Update + " [" + getSystemId.GetSystemIDBase2.Base2BLEAddress + "] \r\n\r\n" +
                                                                            Resources.FW_Update_Msg_Failure + "1. " + Resources.FW_Update_Base1Update + " [" + getSystemId.GetSystemIDBase1.Base1BLEAddress + "]",
                                                                            Resources.Message_Title_FirmwareUpdate,
                                                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (isFailed == false && isBase1Downloaded == false && isBase2Downloaded == false)
                {
                    // Both bases failed.
                    MessageBox.Show(this, Resources.FW_Update_Unsuccessful + " \r\n" +
                                                                           " 1." + Resources.FW_Update_Base1Update + " [" + getSystemId.GetSystemIDBase1.Base1BLEAddress + "]\r\n" +
                                                                           " 2." + Resources.FW_Update_Base2Update + " [" + getSystemId.GetSystemIDBase2.Base2BLEAddress + "]\r\n " +
                                                                         Resources.FW_Update_Unsuccessful_1,
                                                                            Resources.Message_Title_FirmwareUpdate,
                                                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else if (RemotePresent && !Base1Present && getSystemId.GetSystemIDBase1.Base1IsValid != 0)
            {
                // Reached only with the remote alone, both bases absent and Base1IsValid nonzero,
                // because the earlier branches already took every case with a base present beside
                // the remote. The inner RemotePresent test is therefore always true, and only the
                // remote flag decides between two dialogs.
                if (RemotePresent && isFailed == false && isRemoteFirmwareDownloaded == true)
                {
                    // Remote success lists only the remote and ends with a blank line; no failure
                    // section is added.
                    MessageBox.Show(this, Resources.FW_Update_Successful_Msg+ " \r\n"+
                                                                          " 1." + Resources.FW_RemoteID + " [" + getSystemId.GetSystemIDRemote.RemoteBLEAddress + "] \r\n\r\n",
                                                                            Resources.Message_Title_FirmwareUpdate,
                                                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (RemotePresent && isFailed == false && isRemoteFirmwareDownloaded == false)
                {
                    // Remote failure: the unsuccessful text, the remote with its address, then
                    // FW_Update_Unsuccessful_1.
                    MessageBox.Show(this, Resources.FW_Update_Unsuccessful + " \r\n" +
                                                                          " 1." + Resources.FW_RemoteID + " [" + getSystemId.GetSystemIDRemote.RemoteBLEAddress + "] \r\n " + Resources.FW_Update_Unsuccessful_1,
                                                                            Resources.Message_Title_FirmwareUpdate,
                                                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else if (RemotePresent && !Base2Present && getSystemId.GetSystemIDBase2.Base2IsValid != 0)
            {
                // Reached only with the remote alone, Base1IsValid zero and Base2IsValid nonzero;
                // it shows the same two dialogs as the branch above.
                if (RemotePresent && isFailed == false && isRemoteFirmwareDownloaded == true)
                {
                    MessageBox.Show(this, Resources.FW_Update_Successful_Msg + " \r\n" +
                                                                          " 1." + Resources.FW_RemoteID + " [" + getSystemId.GetSystemIDRemote.RemoteBLEAddress + "] \r\n\r\n",
                                                                            Resources.Message_Title_FirmwareUpdate,
                                                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (RemotePresent && isFailed == false && isRemoteFirmwareDownloaded == false)
                {
                    MessageBox.Show(this, Resources.FW_Update_Unsuccessful + " \r\n" +
                                                                          " 1." + Resources.FW_RemoteID + " [" + getSystemId.GetSystemIDRemote.RemoteBLEAddress + "] \r\n " + Resources.FW_Update_Unsuccessful_1,
                                                                            Resources.Message_Title_FirmwareUpdate,
                                                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else if (RemotePresent || Base1Present || Base2Present)
            {
                // Catch-all for a single device present: the remote alone with both IsValid values
                // zero, or one base alone. Each of the three if-blocks tests its own device, so
                // with one device present at most one dialog shows, and with none present nothing
                // shows.
                if (RemotePresent && isFailed == false && isRemoteFirmwareDownloaded == true)
                {
                    // Here the remote success also shows a failure line naming FW_Update_Base,
                    // with no address, since no base is present.
                    MessageBox.Show(this, Resources.FW_Update_Successful_Msg + " \r\n" +
                                                                           " 1." + Resources.FW_RemoteID + " [" + getSystemId.GetSystemIDRemote.RemoteBLEAddress + "] \r\n\r\n" +
                                                                           Resources.FW_Update_Msg_Failure + "1. " +  Resources.FW_Update_Base,
                                                                            Resources.Message_Title_FirmwareUpdate,
                                                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (RemotePresent && isFailed == false && isRemoteFirmwareDownloaded == false)
                {
                    // Remote alone failed.
                    MessageBox.Show(this, Resources.FW_Update_Unsuccessful  + " \r\n"+
                                                                          "1." + Resources.FW_RemoteID + " [" + getSystemId.GetSystemIDRemote.RemoteBLEAddress + "] \r\n " + Resources.FW_Update_Unsuccessful_1,
                                                                            Resources.Message_Title_FirmwareUpdate,
                                                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // Base1 alone succeeded; the failure line names FW_Update_Remote with no address.
                if (Base1Present && isFailed == false && isBase1Downloaded == true)
                {
                    MessageBox.Show(this, Resources.FW_Update_Successful_Msg + " \r\n" +
                                                                            " 1." + Resources.FW_Update_Base1Update + " [" + getSystemId.GetSystemIDBase1.Base1BLEAddress + "] \r\n\r\n" +
                                                                            Resources.FW_Update_Msg_Failure +  "1. " + Resources.FW_Update_Remote,
                                                                            Resources.Message_Title_FirmwareUpdate,
                                                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (Base1Present && isFailed == false && isBase1Downloaded == false)
                {
                    // Base1 alone failed.
                    MessageBox.Show(this, Resources.FW_Update_Unsuccessful + " \r\n" +
                                                                         " 1." + Resources.FW_Update_Base1Update + " [" + getSystemId.GetSystemIDBase1.Base1BLEAddress + "] \r\n" + Resources.FW_Update_Unsuccessful_1,
                                                                            Resources.Message_Title_FirmwareUpdate,
                                                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // Base2 alone succeeded; as with Base1, the failure line names FW_Update_Remote.
                if (Base2Present && isFailed == false && isBase2Downloaded == true)
                {
                    MessageBox.Show(this, Resources.FW_Update_Successful_Msg + " \r\n" +  
                                                                            " 1." + Resources.FW_Update_Base2Update + " [" + getSystemId.GetSystemIDBase2.Base2BLEAddress + "] \r\n\r\n" +
                                                                            Resources.FW_Update_Msg_Failure + "1. " + Resources.FW_Update_Remote,
                                                                             Resources.Message_Title_FirmwareUpdate,
                                                                             MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (Base2Present && isFailed == false && isBase2Downloaded == false)
                {
                    // Base2 alone failed.
                    MessageBox.Show(this, Resources.FW_Update_Unsuccessful + " \r\n" +
                                                                          " 1." + Resources.FW_Update_Base2Update + " [" + getSystemId.GetSystemIDBase2.Base2BLEAddress + "] \r\n" + Resources.FW_Update_Unsuccessful_1,
                                                                            Resources.Message_Title_FirmwareUpdate,
                                                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Get SystemID from Remote,Base1,Base2.
        /// </summary>
        private string GetSystemID(IPage page)
        {
            // The result stays empty when isFailed is already set, because the device is not read
            // at all in that case.
            string output = string.Empty;

            // Once an earlier step has set isFailed, this call does no device I/O and no page
            // updates.
            if (isFailed == false)
            {
                string response = string.Empty;
                // Counts busy replies within this one call; it is local, so each call starts again
                // at zero.
                int deviceBusystate = 0;
                int error = 0;


                #region Get SystemID from Remote(Client),Base1(Master/active),Base2(passive,re-peater)

                // The two pages use different label names for the same status text; on any other
                // page no label is set.
                if (CurrentPage == UserControlForm.ComparisonWindow)
                {
                    page.SetControl("lbMessage", KinosGUI.Properties.Resources.FW_Update_GetSystemInfo);
                }
                else if (CurrentPage == UserControlForm.UpdateProgress)
                {
                    page.SetControl("lblDownloadUpdate", KinosGUI.Properties.Resources.FW_Update_GetSystemInfo);
                }

                // The progress value is passed as the string "10" to the progress bar of whichever
                // page is active.
                if (CurrentPage == UserControlForm.ComparisonWindow)
                {
                    page.SetControl("progressBarSystemInfo", "10");
                }
                else if (CurrentPage == UserControlForm.UpdateProgress)
                {
                    page.SetControl("progBarSystem", "10");
                }
                // The loop only repeats through the continue in the busy branch; every other path
                // leaves after one pass.
                while (true)
                {
                    // Reads 55 holding registers starting at address 778 into output. A null
                    // status is treated as success and leads straight to the break at the end of
                    // the loop, with output holding the data.
                    status = connectionManager.ReadHoldingRegisters("778", "55", out output);

                    #region Status 

                    if (status != null)
                    {
                        // This status code leads to a second read of the single register 783 into
                        // response, which holds the failure code.
                        if (status.Contains("0x8000FFFF"))
                        {
                            failureStatus = connectionManager.ReadHoldingRegisters("783", "1", out response);
                            // Any non-null status from the second read ends the loop. 0x80004005
                            // is shown as a lost connection and leaves isFailed unchanged; any
                            // other code sets isFailed and is shown as a device error.
                            if (failureStatus != null)
                            {
                                if (failureStatus.Contains("0x80004005"))
                                {
                                    DisplayConnectionLostFWUpdateRequest(page, "GetSystemID", "connection lost");
                                    break;
                                }
                                else
                                {
                                    isFailed = true;
                                    DisplayConnectionLostFWUpdateRequest(page, "GetSystemID", "deviceError");
                                    break;
                                }
                            }
                            // Reached only when the second read returned a null status. The
                            // response is parsed as hex, e.g. "1F" gives 31, so it must be a hex
                            // string or int.Parse throws.
                            error = int.Parse(response, System.Globalization.NumberStyles.HexNumber);
                            // The code is compared with the integer value of the ServerDeviceBusy
                            // member of Helpers.GetFailureReason.
                            if (error == System.Convert.ToInt32(Helpers.GetFailureReason.ServerDeviceBusy)) //Device busy state check
                            {
                                deviceBusystate += 1;
                                // The count is raised before the test, so busy replies 1 to 60
                                // each lead to another read, and the 61st goes to DeviceBusy
                                // instead: 61 busy reads in all before giving up.
                                if (deviceBusystate < 61)
                                {
                                    // The busy reason is handed to the page-specific handler
                                    // before reading again; on other pages nothing is shown but
                                    // the read still repeats.
                                    if (CurrentPage == UserControlForm.ComparisonWindow)
                                    {
                                        GetFailureReasonFromDeviceComparisonWindow((Helpers.GetFailureReason)error);
                                    }
                                    else if (CurrentPage == UserControlForm.UpdateProgress)
                                    {
                                        GetFailureReasonFromDeviceUpdateProgress((Helpers.GetFailureReason)error, "GetSystemID");
                                    }
                                    // Jumps back to the register read at the top of the loop.
                                    continue;
                                }
                                else
                                {
                                    // Both page branches call DeviceBusy with the same arguments;
                                    // on any other page no call is made.
                                    if (CurrentPage == UserControlForm.ComparisonWindow)
                                    {
                                        DeviceBusy(page, "GetSystemID");
                                    }
                                    else if (CurrentPage == UserControlForm.UpdateProgress)
                                    {
                                        DeviceBusy(page, "GetSystemID");
                                    }
                                }

                            }
                            else
                            {
                                // Any code other than busy goes to FailureReason, with the same
                                // arguments on both pages; this method itself does not set
                                // isFailed on this path.
                                if (CurrentPage == UserControlForm.ComparisonWindow)
                                {
                                    FailureReason(error, page, "GetSystemID");
                                }
                                else if (CurrentPage == UserControlForm.UpdateProgress)
                                {
                                    FailureReason(error, page, "GetSystemID");
                                }
                            }
                            // Reached after the busy limit or a non-busy code; the counter is
                            // cleared before the loop ends at the break below.
                            deviceBusystate = 0;
                        }
                        else
                        {
                            // These two status codes are shown as a lost connection and leave
                            // isFailed as it was; any other code sets isFailed, which makes later
                            // calls of this method and the summary dialog do nothing.
                            if (status.Contains("0x80004005") || status.Contains("0x80004004"))
                                DisplayConnectionLostFWUpdateRequest(page, "GetSystemID", "connection lost");
                            else
                            {
                                isFailed = true;
                                DisplayConnectionLostFWUpdateRequest(page, "GetSystemID", "deviceError");
                            }
                        }

                        // Every non-null status from the first read ends the loop here once it has
                        // been handled.
                        break;
                    }
                    // Reached only when the first read returned a null status.
                    break;
                    #endregion
                }

                #endregion


                // Runs after every outcome of the read, failures included: the comparison page
                // shows the display text, and the progress page has its label cleared.
                if (CurrentPage == UserControlForm.ComparisonWindow)
                {
                    page.SetControl("lbMessage", KinosGUI.Properties.Resources.FW_Update_DispSysInfo);
                }
                else if (CurrentPage == UserControlForm.UpdateProgress)
                {
                    page.SetControl("lblDownloadUpdate", "");
                }


            }
            // On success output holds the register data; after a failure it holds whatever the
            // last ReadHoldingRegisters call wrote to it.
            return output;
        }
    }

}
