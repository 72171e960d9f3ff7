/*
 * Runs the firmware update sequence for up to two base units and a remote. It copies the user's
 * choices from the choose page onto the progress page, then updates the selected devices in the
 * order Base1, Base2, Remote, and sets a picture box and progress bars after each one. Each
 * device's download is given a starting count equal to the hex dictionary entries of the bases
 * updated before it, so one count runs on across devices. UIUpdate sets the Base*Present flags
 * that UpdatePercentageCount reads, so it must run first. Button changes go through BeginInvoke
 * when called off the UI thread.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Linq;
using XARPrivateDialogs;
using KinosGUI.Firmware_Update.Firmware_Update_User_Controls;
using System.Xml.Serialization;
using KinosGUI.Properties;
using Ionic.Zip;
using System.Security;

namespace KinosGUI.Firmware_Update
{
    public partial class FirmwareUpdate : Form
    {        
        /// <summary>
        /// Returns the starting count for a device: the number of hex dictionary entries that
        /// earlier devices in the sequence account for. Any device name other than "Base2" or
        /// "Remote", including "Base1", gets 0.
        /// </summary>
        private int UpdatePercentageCount(string device)
        {
            int percentageCount = 0;

            // Base2 follows Base1, so its offset is one base image, counted only when Base1 is
            // marked present.
            if (device.Equals("Base2"))
            {
                // The two-file layout adds a second RAM loader dictionary, so three dictionaries
                // make up one base image instead of two.
                if (packageManifestVerify.cbTwoBaseFiles == true) //for MCP2200 and MSP430F2274
                {
                    if (this.Base1Present == true)
                    {
                        percentageCount = (HexFile.dictBaseµc1RAM.Count) + HexFile.dictBaseµc2RAM.Count + (HexFile.dictBaseFW.Count);
                    }
                }
                else //for 116
                {
                    if (this.Base1Present == true)
                    {
                        percentageCount = (HexFile.dictBaseRAM.Count) + (HexFile.dictBaseFW.Count);
                    }
                }
            }
            else if (device.Equals("Remote"))
            {
                // The remote comes last, so it skips one base image for each base marked present.
                // For example, with 40 RAM and 300 FW entries and both bases present, Base2 starts
                // at 340 and Remote starts at 680.
                if (this.Base1Present == true && this.Base2Present == true)
                {
                    if (packageManifestVerify.cbTwoBaseFiles == true)
                    {
                        percentageCount = (HexFile.dictBaseµc1RAM.Count + HexFile.dictBaseµc2RAM.Count + HexFile.dictBaseFW.Count) * 2;
                    }
                    else
                    {
                        percentageCount = (HexFile.dictBaseRAM.Count + HexFile.dictBaseFW.Count) * 2;
                    }
                }
                else if (this.Base1Present == true || this.Base2Present == true)
                {
                    if (packageManifestVerify.cbTwoBaseFiles == true)
                    {
                        percentageCount = HexFile.dictBaseµc1RAM.Count + HexFile.dictBaseµc2RAM.Count + HexFile.dictBaseFW.Count;
                    }
                    else
                    {
                        percentageCount = HexFile.dictBaseRAM.Count + HexFile.dictBaseFW.Count;
                    }
                }
                else
                {
                    percentageCount = 0;
                }
            }
            
            return percentageCount;
        }

        /// <summary>
        /// Fills the progress page from the choose page. It labels each device with its BLE
        /// address, copies the four check states, and marks checked devices as present.
        /// </summary>
        private void UIUpdate(IPage pageUpdateProgress, IPage pageChooseWhatToUpdate)
        {
            ((UpdateProgress)pageUpdateProgress).ClearTextLabel();

            /*To display Device Name and its MAC Address*/
            if (getSystemId.GetSystemIDBase1.Base1IsValid != 0)
            {
                pageUpdateProgress.SetControl("cbBase1Update", Properties.Resources.FW_Update_Base1Update + " [" + getSystemId.GetSystemIDBase1.Base1BLEAddress + "]");
            }
            if (getSystemId.GetSystemIDBase2.Base2IsValid != 0)
            {
                pageUpdateProgress.SetControl("cbBase2Update", Properties.Resources.FW_Update_Base2Update + " [" + getSystemId.GetSystemIDBase2.Base2BLEAddress + "]");
            }
            pageUpdateProgress.SetControl("cbRemoteUpdate", Properties.Resources.FW_RemoteID + " [" + getSystemId.GetSystemIDRemote.RemoteBLEAddress + "]");


            ((UpdateProgress)pageUpdateProgress).SystemUpdateChecked = ((ChooseWhatToUpdate)pageChooseWhatToUpdate).SystemUpdateChecked;


            ((UpdateProgress)pageUpdateProgress).RemoteUpdateChecked = ((ChooseWhatToUpdate)pageChooseWhatToUpdate).RemoteUpdateChecked;
            if (((UpdateProgress)pageUpdateProgress).RemoteUpdateChecked == true)
            {
                // The Present flags are only ever set to true here, never cleared, so a value from
                // an earlier pass stays set.
                this.RemotePresent = true;
            }

            ((UpdateProgress)pageUpdateProgress).Base1UpdateChecked = ((ChooseWhatToUpdate)pageChooseWhatToUpdate).Base1UpdateChecked;
            if (((UpdateProgress)pageUpdateProgress).Base1UpdateChecked == true)
            {
                this.Base1Present = true;
            }

            ((UpdateProgress)pageUpdateProgress).Base2UpdateChecked = ((ChooseWhatToUpdate)pageChooseWhatToUpdate).Base2UpdateChecked;
            if (((UpdateProgress)pageUpdateProgress).Base2UpdateChecked == true)
            {
                this.Base2Present = true;
            }

            ((UpdateProgress)pageUpdateProgress).WhatToUpdate();
            ((UpdateProgress)pageUpdateProgress).UpdateUI(getSystemId.GetSystemIDBase1.Base1BLEAddress, getSystemId.GetSystemIDBase2.Base2BLEAddress);
        }

        /// <summary>
        /// Shows one device's result. Success sets the "initialImage" picture and a bar value that
        /// depends on how many devices are being updated. Failure sets the "image" picture and
        /// resets the bar to 0.
        /// </summary>
        private void UpdateProgressProgressBarUpdate(bool ifSuccess, string pBoxUpdate, string progBarUpdate, IPage pageUpdateProgress, int totalNumberPresent)
        {
            if (ifSuccess)
            {
                pageUpdateProgress.SetControl(pBoxUpdate, "initialImage");
                // The value times the device count is always 30000: 3 × 10000, 2 × 15000, or 1 ×
                // 30000.
                if (totalNumberPresent == 3)
                {
                    pageUpdateProgress.SetControl(progBarUpdate, "10000");
                }
                else if (totalNumberPresent == 2)
                {
                    pageUpdateProgress.SetControl(progBarUpdate, "15000");
                }
                else
                {
                    pageUpdateProgress.SetControl(progBarUpdate, "30000");
                }
            }
            else
            {
                pageUpdateProgress.SetControl(pBoxUpdate, "image");
                pageUpdateProgress.SetControl(progBarUpdate, "0");
            }
        }

        /// <summary>
        /// Drives the whole update. It acts only when the progress page is showing, and disables
        /// Next for the whole run.
        /// </summary>
        private void SelectedForUpdate()
        {
            if (currentPage is UpdateProgress)
            {
                //to avoid multithreading issues

                if (this.InvokeRequired)
                {
                    this.BeginInvoke((System.Windows.Forms.MethodInvoker)(() => btnNext.Enabled = false));
                }

                else
                {
                    btnNext.Enabled = false;
                }

                // Stays 0 for Base1, because nothing is updated before it.
                int percentageCount = 0; // this is the int that will count the progress bar percentage 
                IPage pagechooseWhatToUpdate = (ChooseWhatToUpdate)this.currentPageForChooseWhatToUpdate;
                IPage pageupdateProgress = (UpdateProgress)this.currentPage;

                bool isBase2updateSuccessful;
                bool isBase1updateSuccessful;
                bool isRemoteUpdateSuccessful;

                int totalNumberPresent = 0;
                isBase1updateSuccessful = false;
                // UIUpdate must run before the percentage and device counts, because it sets the
                // Present and Checked flags they read.
                UIUpdate(pageupdateProgress, pagechooseWhatToUpdate); //pass this control, so that on the same control the values are reflected
                TotalPercentCount();
                // isFailed is checked before each stage, so once it is set, the later devices are
                // skipped.
                if (((UpdateProgress)pageupdateProgress).Base1UpdateChecked == true && !isFailed)
                {
                    totalNumberPresent = TotalDevicesPresent("Base1");
                    // The cbTwoBaseFiles flag from the package manifest picks the loader. The base
                    // index argument, 1 or 2, tells the loader which base to update.
                    if (packageManifestVerify.cbTwoBaseFiles == true) //for MCP2200 and MSP430F2274
                    {
                        isBase1updateSuccessful = Baseµc1RAMLoaderDownload(pageupdateProgress, 1, totalNumberPresent, percentageCount);
                        // A cancel returns at once. That skips the end-of-update request and the
                        // button changes below, so Next stays disabled.
                        if (userCancelled == true)
                        {
                            return;
                        }
                        UpdateProgressProgressBarUpdate(isBase1updateSuccessful, "pBoxBase1Update", "progBarBase1Update", pageupdateProgress, totalNumberPresent);
                        // If no other device is selected, Base1 is the last one, so the system bar
                        // is set to its final value here.
                        if (isBase1updateSuccessful == true && !((UpdateProgress)pageupdateProgress).Base2UpdateChecked && !((UpdateProgress)pageupdateProgress).RemoteUpdateChecked)
                        {
                            pageupdateProgress.SetControl("progBarSystem", "60000");
                        }
                    }
                    else // for 116
                    {
                        isBase1updateSuccessful = BaseRAMLoaderDownload(pageupdateProgress, 1, totalNumberPresent, percentageCount);
                        if (userCancelled == true)
                        {
                            return;
                        }
                        UpdateProgressProgressBarUpdate(isBase1updateSuccessful, "pBoxBase1Update", "progBarBase1Update", pageupdateProgress, totalNumberPresent);
                        if (isBase1updateSuccessful == true && !((UpdateProgress)pageupdateProgress).Base2UpdateChecked && !((UpdateProgress)pageupdateProgress).RemoteUpdateChecked)
                        {
                            pageupdateProgress.SetControl("progBarSystem", "60000");
                        }
                    }
                }
                // When both bases are selected, the system ID is read again after Base1 is
                // updated. The device is given TO_RFU_RRL milliseconds first. The compatibility
                // check and WhatToUpdate then run on the fresh response before Base2 starts.
                if (((UpdateProgress)pageupdateProgress).Base2UpdateChecked == true && !isFailed && ((UpdateProgress)pageupdateProgress).Base1UpdateChecked == true)
                {
                    Thread.Sleep(TO_RFU_RRL);
                    string systemIdResponse = GetSystemID((UpdateProgress)pageupdateProgress);
                    GetSystemID newSystemId = new GetSystemID();
                    newSystemId.DecodeGetSystemIDResponse(systemIdResponse);
                    CheckCompatibility(newSystemId);
                    ((UpdateProgress)pageupdateProgress).WhatToUpdate();
                }

                isBase2updateSuccessful = false;
                if (((UpdateProgress)pageupdateProgress).Base2UpdateChecked == true && !isFailed)
                {
                    // Base2 starts after Base1's entries, as far as Base1 is marked present.
                    percentageCount = UpdatePercentageCount("Base2");
                    totalNumberPresent = TotalDevicesPresent("Base2");
                    if (packageManifestVerify.cbTwoBaseFiles == true) //for MCP2200 and MSP430F2274
                    {
                        isBase2updateSuccessful = Baseµc1RAMLoaderDownload(pageupdateProgress, 2, totalNumberPresent, percentageCount);
                        if (userCancelled == true)
                        {
                            return;
                        }
                        UpdateProgressProgressBarUpdate(isBase2updateSuccessful, "pBoxBase2Update", "progBarBase2Update", pageupdateProgress, totalNumberPresent);
                        // Base2 sets the final system value only when the remote is not selected.
                        if (isBase2updateSuccessful == true && !((UpdateProgress)pageupdateProgress).RemoteUpdateChecked)
                        {
                            pageupdateProgress.SetControl("progBarSystem", "60000");
                        }
                    }
                    else //for 116
                    {
                        isBase2updateSuccessful = BaseRAMLoaderDownload(pageupdateProgress, 2, totalNumberPresent, percentageCount);
                        if (userCancelled == true)
                        {
                            return;
                        }
                        UpdateProgressProgressBarUpdate(isBase2updateSuccessful, "pBoxBase2Update", "progBarBase2Update", pageupdateProgress, totalNumberPresent);
                        if (isBase2updateSuccessful == true && !((UpdateProgress)pageupdateProgress).RemoteUpdateChecked)
                        {
                            pageupdateProgress.SetControl("progBarSystem", "60000");
                        }
                    }
                }

                isRemoteUpdateSuccessful = false;


                // The remote always goes last. Its success or failure alone decides the system
                // bar's final value of 60000 or 0.
                if (((UpdateProgress)pageupdateProgress).RemoteUpdateChecked == true && !isFailed)
                {
                    totalNumberPresent = TotalDevicesPresent("Remote");
                    percentageCount = UpdatePercentageCount("Remote");
                    isRemoteUpdateSuccessful = RemoteFirmwareDownload(pageupdateProgress, totalNumberPresent, percentageCount);
                    if (userCancelled == true)
                    {
                        return;
                    }
                    UpdateProgressProgressBarUpdate(isRemoteUpdateSuccessful, "pboxRemoteUpdate", "progBarRemoteUpdate", pageupdateProgress, totalNumberPresent);
                    if (isRemoteUpdateSuccessful == true)
                    {
                        pageupdateProgress.SetControl("progBarSystem", "60000");
                    }
                    else
                    {
                        pageupdateProgress.SetControl("progBarSystem", "0");
                    }
                }
                // The end-of-update request is sent whether each device succeeded or failed, but
                // not after a cancel.
                SendEndofFirmwareUpdateRequest(pageupdateProgress);
                // Cancel is disabled once the sequence has ended, so it cannot be used after the
                // end request has been sent.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke((System.Windows.Forms.MethodInvoker)(() => btnCancel.Enabled = false));
                }
                else
                {
                    btnCancel.Enabled = false;
                }
                // The result message is shown before Next is enabled again.
                MessageAfterUpdateComplete(isBase1updateSuccessful, isBase2updateSuccessful, isRemoteUpdateSuccessful);
                // Next stays "Next" only if no failure flag is set. Any failure changes it to
                // "Finish".
                if (!isFailed && !isBase1Failed && !isBase2Failed && !isRemoteFailed)
                {
                    if (this.InvokeRequired)
                    {
                        this.BeginInvoke((System.Windows.Forms.MethodInvoker)(() => { btnNext.Enabled = true; btnNext.Text = Properties.Resources.Button_Next; }));
                    }
                    else
                    {
                        btnNext.Enabled = true;
                        btnNext.Text = Properties.Resources.Button_Next;
                    }


                }
                else
                {
                    if (this.InvokeRequired)
                    {
                        this.BeginInvoke((System.Windows.Forms.MethodInvoker)(() => { btnNext.Enabled = true; btnNext.Text = Properties.Resources.Button_Finish; })); 
                    }
                    else
                    {
                        btnNext.Enabled = true;
                        btnNext.Text = Properties.Resources.Button_Finish;
                    }
                    

                }



            }

        }
    }
}
