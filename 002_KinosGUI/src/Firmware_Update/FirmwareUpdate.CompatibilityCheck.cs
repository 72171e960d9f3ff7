/*
 * Decides which firmware updates the current wizard page may offer, and shows each device's result
 * on that page. CheckCompatibility first checks the configuration software against
 * packageManifestVerify. Only if that passes does it check Base1, Base2 and the Remote one by one.
 * It writes every result through IPage.SetControl, using control names and string values. The
 * isFailed field links successive calls: once a run sets it, later calls do nothing.
 * IsTandemSystem reads a runtime parameter that is passed to the ChooseWhatToUpdate page, and
 * DisableButtons blocks the Next button.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using Ionic.Zip;
using KinosGUI.Firmware_Update.Firmware_Update_User_Controls;
using KinosGUI.Properties;
using JaldeMex.DtmGuiLibrary;

namespace KinosGUI.Firmware_Update
{
    public partial class FirmwareUpdate : Form
    {
        /// <summary>
        /// This function is used to enable the controls of 'System Update', 'Remote Update', 'Base1 Update', 'Base2 Update'
        /// </summary>
        private void CheckCompatibility(GetSystemID getSystemID)
        {
            // Once isFailed has been set, by a failed configuration check or by all three devices
            // being incompatible, every later call returns without touching the page.
            if (!isFailed)
            {
                // All control updates go through this interface, while the casts below to
                // UpdateProgress or ChooseWhatToUpdate depend on the CurrentPage value rather than
                // on this object.
                IPage page = currentPage as IPage;

                // The error strings start empty and are filled only by the checks that actually
                // run, so a device that is skipped as invalid gets an empty label.
                string configurationSoftwareError = string.Empty;
                string remoteError = string.Empty;
                string base1Error = string.Empty;
                string base2Error = string.Empty;

                // The flags start false, so a skipped device counts as incompatible. That keeps
                // cbSystemUpdate false below and counts toward the all-incompatible failure test
                // at the end.
                bool isBase1Compatible = false;
                bool isBase2Compatible = false;
                bool isRemoteCompatible = false;

                //Check for Configuration Software
                CompatibilityCheck compCheck = new CompatibilityCheck();
                // The configuration-software result gates everything else: when it fails, no
                // per-device check runs and the else branch clears every control.
                var isCompatible = compCheck.CompatibilityCheckForConfigurationSoftware(getSystemID,packageManifestVerify, out configurationSoftwareError);

                if (isCompatible)
                {

                    #region Base1
                    // Any value other than FALSE runs the check, but the version label is filled
                    // only when the value is exactly TRUE, so other values show an empty version.
                    if (getSystemID.GetSystemIDBase1.Base1IsValid != (int)Firmware_Update_User_Controls.GetSystemID.TRUEFALSE.FALSE)
                    {
                        isBase1Compatible = compCheck.CompatibilityCheckForBase1(getSystemID, packageManifestVerify, out base1Error);
                        if (isBase1Compatible)
                        {
                            // On the UpdateProgress page, when CheckIfBase1LabelnotNull returns
                            // true, the Base1 controls are left as they are.
                            if (!(CurrentPage == UserControlForm.UpdateProgress && ((UpdateProgress)page).CheckIfBase1LabelnotNull()))
                            {
                                // cbBase1Update receives a state value here and its caption
                                // further down, so both calls are needed.
                                page.SetControl("cbBase1Update", "true");
                                page.SetControl("lblBase1Update", base1Error);
                                if (getSystemID.GetSystemIDBase1.Base1IsValid == (int)Firmware_Update_User_Controls.GetSystemID.TRUEFALSE.TRUE)
                                {
                                    page.SetControl("lblBase1Version", 'V' + getSystemID.GetSystemIDBase1.Base1FWVersion);
                                }
                                else
                                {
                                    page.SetControl("lblBase1Version", "");
                                }
                                page.SetControl("cbBase1Update", Properties.Resources.FW_Update_Base1Update + " [" + getSystemID.GetSystemIDBase1.Base1BLEAddress + "]");
                            }
                        }
                        else
                        {
                            // On the UpdateProgress page an incompatible Base1 is neither
                            // unchecked nor given its error text, though its version and caption
                            // are still refreshed.
                            if (CurrentPage != UserControlForm.UpdateProgress)
                            {
                                page.SetControl("cbBase1Update", "false");
                            }
                            if (getSystemID.GetSystemIDBase1.Base1IsValid == (int)Firmware_Update_User_Controls.GetSystemID.TRUEFALSE.TRUE)
                            {
                                page.SetControl("lblBase1Version", 'V' + getSystemID.GetSystemIDBase1.Base1FWVersion);
                            }
                            else
                            {
                                page.SetControl("lblBase1Version", "");
                            }
                            page.SetControl("cbBase1Update", Properties.Resources.FW_Update_Base1Update + " [" + getSystemID.GetSystemIDBase1.Base1BLEAddress + "]");
                            if (CurrentPage != UserControlForm.UpdateProgress)
                            {
                                page.SetControl("lblBase1Update", base1Error);
                            }
                        }
                    }
                    else
                    {
                        // With an invalid Base1 no check ran, so base1Error is still empty and the
                        // label is blanked.
                        page.SetControl("cbBase1Update", "false");
                        page.SetControl("lblBase1Update", base1Error);
                        page.SetControl("lblBase1Version", "");
                    }
                    #endregion

                    #region Base2

                    // Base2 follows the same validity rules as Base1 but has no UpdateProgress
                    // special case, so both branches always rewrite its state and error label.
                    if (getSystemID.GetSystemIDBase2.Base2IsValid != (int)Firmware_Update_User_Controls.GetSystemID.TRUEFALSE.FALSE)
                    {
                        isBase2Compatible = compCheck.CompatibilityCheckForBase2(getSystemID, packageManifestVerify, out base2Error);
                        if (isBase2Compatible)
                        {
                            page.SetControl("cbBase2Update", "true");
                            page.SetControl("lblBase2Update", base2Error);
                            if (getSystemID.GetSystemIDBase2.Base2IsValid == (int)Firmware_Update_User_Controls.GetSystemID.TRUEFALSE.TRUE)
                            {
                                page.SetControl("lblBase2Version", 'V' + getSystemID.GetSystemIDBase2.Base2FWVersion);
                            }
                            else
                            {
                                page.SetControl("lblBase2Version", "");
                            }
                            page.SetControl("cbBase2Update", Properties.Resources.FW_Update_Base2Update + " [" + getSystemID.GetSystemIDBase2.Base2BLEAddress + "]");
                        }
                        else
                        {
                            page.SetControl("cbBase2Update", "false");
                            page.SetControl("lblBase2Update", base2Error);
                            if (getSystemID.GetSystemIDBase2.Base2IsValid == (int)Firmware_Update_User_Controls.GetSystemID.TRUEFALSE.TRUE)
                            {
                                page.SetControl("lblBase2Version", 'V' + getSystemID.GetSystemIDBase2.Base2FWVersion);
                            }
                            else
                            {
                                page.SetControl("lblBase2Version", "");
                            }
                            page.SetControl("cbBase2Update", Properties.Resources.FW_Update_Base2Update + " [" + getSystemID.GetSystemIDBase2.Base2BLEAddress + "]");
                        }
                    }
                    else
                    {
                        page.SetControl("cbBase2Update", "false");
                        page.SetControl("lblBase2Update", base2Error);
                        page.SetControl("lblBase2Version", "");
                    }
                    #endregion

                    #region Remote
                    // Unlike the bases, the Remote is checked without any validity test.
                    isRemoteCompatible = compCheck.CompatibilityCheckForRemote(getSystemID, packageManifestVerify, out remoteError);

                    if (isRemoteCompatible)
                    {
                        if (CurrentPage == UserControlForm.UpdateProgress)
                        {
                            // On the UpdateProgress page a compatible Remote still counts only if
                            // its checkbox is checked. If it is unchecked, the flag becomes false
                            // and no Remote control is rewritten, but the false value still blocks
                            // the system update below.
                            isRemoteCompatible = ((UpdateProgress)page).CheckIfRemoteChecked();
                        }
                        if (isRemoteCompatible)
                        {
                            page.SetControl("cbRemoteUpdate", "true");
                            page.SetControl("lblRemoteUpdate", remoteError);

                            // The version label depends on RemoteFWPresent, not on whether the
                            // check passed.
                            if (getSystemID.GetSystemIDRemote.RemoteFWPresent == (int)Firmware_Update_User_Controls.GetSystemID.TRUEFALSE.TRUE)
                            {
                                page.SetControl("lblRemoteVersion", 'V' + getSystemID.GetSystemIDRemote.RemoteFWVersion);
                            }
                            else
                            {
                                page.SetControl("lblRemoteVersion", "");
                            }
                            page.SetControl("cbRemoteUpdate", Properties.Resources.FW_RemoteID + " [" + getSystemID.GetSystemIDRemote.RemoteBLEAddress + "]");
                        }
                    }
                    else
                    {
                        page.SetControl("cbRemoteUpdate", "false");
                        page.SetControl("lblRemoteUpdate", remoteError);
                        if (getSystemID.GetSystemIDRemote.RemoteFWPresent == (int)Firmware_Update_User_Controls.GetSystemID.TRUEFALSE.TRUE)
                        {
                            page.SetControl("lblRemoteVersion", 'V' + getSystemID.GetSystemIDRemote.RemoteFWVersion);
                        }
                        else
                        {
                            page.SetControl("lblRemoteVersion", "");
                        }
                    }
                    #endregion

                    // System update is offered only when all three devices pass. For example,
                    // Base1 and Remote compatible with Base2 invalid gives false here.
                    if (!isBase1Compatible || !isBase2Compatible || !isRemoteCompatible)
                    {
                        page.SetControl("cbSystemUpdate", "false");
                        page.SetControl("lblSystemUpdate", "");
                    }
                    else
                    {
                        page.SetControl("cbSystemUpdate", "true");
                        page.SetControl("lblSystemUpdate", "");
                    }
                }
                else
                {
                    // The configuration software failed, so every update is unchecked. The system
                    // label shows the error, and each device label gets the literal text "false".
                    page.SetControl("cbSystemUpdate", "false");
                    page.SetControl("lblSystemUpdate", configurationSoftwareError);

                    page.SetControl("cbRemoteUpdate", "false");
                    page.SetControl("lblRemoteUpdate", "false");
                    page.SetControl("lblRemoteVersion", "");

                    page.SetControl("cbBase1Update", "false");
                    page.SetControl("lblBase1Update", "false");
                    page.SetControl("lblBase1Version", "");

                    page.SetControl("cbBase2Update", "false");
                    page.SetControl("lblBase2Update", "false");
                    page.SetControl("lblBase2Version", "");
                    // Each page keeps its own failure state: ChooseWhatToUpdate records an error
                    // flag, and UpdateProgress clears all four checked flags.
                    if (CurrentPage == UserControlForm.ChooseWhatToUpdate)
                    {
                        (page as ChooseWhatToUpdate).systemUpdateError = true;
                    }
                    else if (CurrentPage == UserControlForm.UpdateProgress)
                    {
                        (page as UpdateProgress).SystemUpdateChecked = false;
                        (page as UpdateProgress).RemoteUpdateChecked = false;
                        (page as UpdateProgress).Base1UpdateChecked = false;
                        (page as UpdateProgress).Base2UpdateChecked = false;
                    }
                    // Setting isFailed here makes every later call return at the top.
                    isFailed = true;
                }

                // This runs after both outcomes, so the ChooseWhatToUpdate page refreshes its
                // layout and error details even after a configuration failure.
                if (CurrentPage == UserControlForm.ChooseWhatToUpdate)
                {
                    (page as ChooseWhatToUpdate).UpdateUI(getSystemID,IsTandemSystem());
                    (page as ChooseWhatToUpdate).UpdateErrorInformation(getSystemID);
                }
              
                // When no device passes, the run counts as failed. On the configuration-failure
                // path all three flags are still false, so this repeats the earlier assignment.
                if (!isBase1Compatible && !isBase2Compatible && !isRemoteCompatible)
                {
                    isFailed = true;
                }
            }
        }

        /// <summary>
        /// This function is to dermine if a Tandem System is present
        /// </summary>
        /// <returns>Boolean value to confirm if the system is tandem</returns>
        private bool IsTandemSystem()
        {
            // The result stays false unless the parameter can be found and read.
            bool tandemSystemCheck = false;
            int paramHandle=0;
            // paramHandle is preset to 0, so if no positive handle comes back the value is never
            // read and the result is false.
            RunTime.GetParameterHandle("P_Machine_system", out paramHandle);

            if (paramHandle > 0)
            {
                object tandemsystemValue;
                RunTime.GetParameterValue(paramHandle, out tandemsystemValue);
                if (tandemsystemValue != null)
                {
                    // Any value whose text is not "0" counts as tandem: 1 or "2" gives true, and 0
                    // gives false.
                    if (!tandemsystemValue.ToString().Equals("0"))
                    {
                        tandemSystemCheck = true;
                    }
                }
            }

            return tandemSystemCheck;
        }

        /// <summary>
        /// function to disable Next Button when Update is in progrss
        /// </summary>
        private void DisableButtons()
        {
            // Only the Next button is disabled; nothing in this file enables it again.
            this.btnNext.Enabled = false;
        }
    }
}
