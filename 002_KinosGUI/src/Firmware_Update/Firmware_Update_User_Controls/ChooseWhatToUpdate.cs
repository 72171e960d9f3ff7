/*
 * Presents the firmware-update target choice as four check boxes: one for the whole system, and
 * one each for the remote and the two bases. It keeps them consistent while the user clicks. Each
 * CheckedChanged handler updates a mirrored bool flag and may set other boxes, which re-enters
 * their handlers, so one click can cascade through several handlers. The rules depend on IsTandem,
 * on the base validity values in SystemId and on the public systemUpdateError field. Callers on
 * other threads push state through SetControl, which stores per-device error messages; UpdateUI
 * and UpdateErrorInformation then read those messages to lay out the rows, reset icons and fill
 * the rich-text error box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;


namespace KinosGUI.Firmware_Update.Firmware_Update_User_Controls
{
    public partial class ChooseWhatToUpdate : UserControl, IPage
    {
        /// <summary>
        /// Selects the stricter rule set in the device handlers. When true and the other base is
        /// valid, the system box is checked only once every device box is checked. Otherwise one
        /// base plus the remote is enough.
        /// </summary>
        public bool IsTandem { get; set; }
        /// <summary>
        /// Checking cbSystemUpdate or cbRemoteUpdate always reads Base1IsValid or Base2IsValid from
        /// here, and several other handler paths do too. A null value throws on those paths. In
        /// every check, a validity above zero counts as a usable base.
        /// </summary>
        public GetSystemID SystemId { get; set; }

        /// <summary>
        /// These four flags mirror the check boxes and are written by the CheckedChanged handlers.
        /// Assigning one of the public properties changes only the flag, never the box.
        /// </summary>
        private bool isSystemUpdateChecked;
        public bool SystemUpdateChecked
        {
            get { return isSystemUpdateChecked; }
            set { isSystemUpdateChecked = value; }
        }

        private bool isRemoteUpdateChecked;
        public bool RemoteUpdateChecked
        {
            get { return isRemoteUpdateChecked; }
            set { isRemoteUpdateChecked = value; }
        }

        private bool isBase1UpdateChecked;
        public bool Base1UpdateChecked
        {
            get { return isBase1UpdateChecked; }
            set { isBase1UpdateChecked = value; }
        }

        private bool isBase2UpdateChecked;
        public bool Base2UpdateChecked
        {
            get { return isBase2UpdateChecked; }
            set { isBase2UpdateChecked = value; }
        }

        /// <summary>
        /// Per-device error texts stored by SetControl, where null or empty means no error.
        /// UpdateUI and UpdateErrorInformation read them, so SetControl has to run for a device
        /// before those calls can reflect it. A non-empty system message overrides the device
        /// entries in both.
        /// </summary>
        string systemUpdateErrorMessage;
        string base1UpdateErrorMessage;
        string base2UpdateErrorMessage;
        string remoteUpdateErrorMessage;
        /// <summary>
        /// When true, the uncheck branches of the remote and base handlers skip both their warning
        /// dialogs and the step that re-checks a device when no box would be left selected.
        /// </summary>
        public bool systemUpdateError;

        public ChooseWhatToUpdate()
        {
            // Creates the controls and attaches the four CheckedChanged handlers. SystemId is
            // still null at this point, so it has to be assigned before a box is toggled on a path
            // that reads it.
            InitializeComponent();
        }

        /// <summary>
        /// Runs whenever the system box changes, whether the user or another handler changed it.
        /// Checking it selects the remote and every valid base. Unchecking picks one of four cases
        /// from how many device boxes are still checked, then either clears the whole selection
        /// with a warning or only drops the system flag.
        /// </summary>
        private void cbSystemUpdate_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbSystemUpdate.Checked)//select all
            {
                // Checking the remote first raises cbRemoteUpdate_CheckedChanged. Its attempt to
                // check cbSystemUpdate does nothing because that box is already checked, so this
                // branch is not re-entered.
                this.cbRemoteUpdate.Checked = true;
                isSystemUpdateChecked = true;
                isRemoteUpdateChecked = true;

                // A base whose validity is zero or below keeps its box unchecked and its flag
                // unchanged.
                if (SystemId.GetSystemIDBase2.Base2IsValid > 0)
                {
                    isBase2UpdateChecked = true;
                    this.cbBase2Update.Checked = true;
                }
                
                if(SystemId.GetSystemIDBase1.Base1IsValid > 0)
                {
                    isBase1UpdateChecked = true;
                    this.cbBase1Update.Checked = true;
                }
            }
            else//cancel select all
            {
                #region TANDEM
                if (this.cbSystemUpdate.Checked == false)
                {
                    // All three device boxes still checked means the system box was cleared
                    // directly, by the user, SetControl or UpdateUI. The device handlers uncheck
                    // it only after their own box went unchecked. So the whole selection is
                    // dropped here.
                    if (this.cbBase1Update.Checked == true && this.cbBase2Update.Checked == true && this.cbRemoteUpdate.Checked == true)
                    {
                        //seems to be a tandem - cancel all
                        isSystemUpdateChecked = false;
                        isRemoteUpdateChecked = false;
                        isBase1UpdateChecked = false;
                        isBase2UpdateChecked = false;
                        this.cbBase1Update.Checked = false;
                        this.cbBase2Update.Checked = false;
                        // Clearing the boxes in this order raises both base handlers and then the
                        // remote handler. Each base handler warns first if cbSystemUpdate is
                        // disabled. With systemUpdateError false, the remote handler then finds
                        // nothing else checked and re-checks the remote, so the remote box and its
                        // flag end up set again before the dialog below.
                        this.cbRemoteUpdate.Checked = false;

                        MessageBox.Show(Properties.Resources.Message_FW_Update_DeviceSelectionUnchecked, Properties.Resources.Message_Title_FirmwareUpdate, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else if ((this.cbRemoteUpdate.Checked == true && this.cbBase2Update.Checked == true) || (this.cbRemoteUpdate.Checked == true && this.cbBase1Update.Checked == true) || (this.cbBase1Update.Checked == true && this.cbBase2Update.Checked == true))
                    {
                        //check if cbSystemUpdate has to be unchecked or if some devices have to be kept checked
                        isSystemUpdateChecked = false;
                        
                        // Control.Visible reports effective visibility, so while the page itself
                        // is hidden this test is false and the warnings below run even outside a
                        // tandem. With all three rows shown and IsTandem false, keeping two
                        // devices is accepted without a dialog.
                        if (this.cbRemoteUpdate.Visible == true && this.cbBase1Update.Visible == true && this.cbBase2Update.Visible == true) //single
                        {
                            if (IsTandem == false)
                            {
                                return;
                            }
                        }

                        // A warning follows when a valid base is still checked together with the
                        // remote. Only two boxes are checked, so at most one of these two dialogs
                        // can appear.
                        if (SystemId.GetSystemIDBase1.Base1IsValid > 0 && this.cbBase1Update.Checked == true && this.cbRemoteUpdate.Checked == true)
                        {
                            MessageBox.Show(Properties.Resources.Message_FW_Update_DeviceSelectionUnchecked, Properties.Resources.Message_Title_FirmwareUpdate, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }

                        if (SystemId.GetSystemIDBase2.Base2IsValid > 0 && this.cbBase2Update.Checked == true && this.cbRemoteUpdate.Checked == true)
                        {
                            MessageBox.Show(Properties.Resources.Message_FW_Update_DeviceSelectionUnchecked, Properties.Resources.Message_Title_FirmwareUpdate, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }

                    }
                    else if (this.cbBase1Update.Checked == true || this.cbBase2Update.Checked == true)
                    {
                        isSystemUpdateChecked = false;
                    }
                    #endregion
                    else
                    {
                        // Both base boxes are unchecked at this point, since every state with a
                        // checked base was taken by an earlier branch. Only the remote may still
                        // be checked.
                        if (this.cbRemoteUpdate.Checked == false)
                        {
                            if (this.cbBase2Update.Checked == true || this.cbBase1Update.Checked == true)
                            {
                                isSystemUpdateChecked = false;
                                return;
                            }
                        }

                        bool baseAbsent = false;

                        // baseAbsent becomes true when either base is absent and its box is
                        // unchecked. So the warning below appears only when both bases are valid.
                        if (SystemId.GetSystemIDBase2.Base2IsValid == 0 && this.cbBase2Update.Checked == false)
                        {
                            baseAbsent = true;
                        }

                        if (SystemId.GetSystemIDBase1.Base1IsValid == 0 && this.cbBase1Update.Checked == false)
                        {
                            baseAbsent = true;
                        }
                        // Clearing the remote box raises its handler. With systemUpdateError
                        // false, that handler re-checks the remote because nothing else is
                        // selected. For example, a remote with no valid base keeps its box checked
                        // after the system box is cleared.
                        isSystemUpdateChecked = false;
                        isRemoteUpdateChecked = false;
                        isBase1UpdateChecked = false;
                        isBase2UpdateChecked = false;
                        this.cbBase1Update.Checked = false;
                        this.cbBase2Update.Checked = false;
                        this.cbRemoteUpdate.Checked = false;
                        if (baseAbsent != true)
                        {
                            MessageBox.Show(Properties.Resources.Message_FW_Update_DeviceSelectionUnchecked, Properties.Resources.Message_Title_FirmwareUpdate, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the remote box. Checking it promotes the selection to the system box once the
        /// required bases are checked. Unchecking it warns when that breaks a full selection, and
        /// refuses to leave no device selected.
        /// </summary>
        private void cbRemoteUpdate_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbRemoteUpdate.Checked)//select
            {
                isRemoteUpdateChecked = true;
                // In a tandem with both bases valid, the system box is checked only when both base
                // boxes are already checked. Otherwise one valid base and one checked base box are
                // enough. With IsTandem false but both bases valid, the select-all in
                // cbSystemUpdate_CheckedChanged then checks the second base as well.
                if (IsTandem == true && SystemId.GetSystemIDBase1.Base1IsValid > 0 && SystemId.GetSystemIDBase2.Base2IsValid > 0)
                {
                    if(this.cbBase1Update.Checked == true && this.cbBase2Update.Checked == true)
                    {
                        this.cbSystemUpdate.Checked = true;
                    }
                }
                else if((SystemId.GetSystemIDBase1.Base1IsValid > 0 || SystemId.GetSystemIDBase2.Base2IsValid > 0) && (this.cbBase1Update.Checked == true || this.cbBase2Update.Checked == true))
                {
                    this.cbSystemUpdate.Checked = true;
                }
                
            }
            else//cancel select
            {
                isRemoteUpdateChecked = false;
                // While systemUpdateError is true, none of this runs, so the remote can end up
                // unchecked with nothing else selected.
                if (systemUpdateError == false)
                {
                    // Leaving a checked, enabled system box breaks a full selection, so the system
                    // flag is dropped and the user is warned. The box itself is cleared later by
                    // the final check of this method.
                    if ((this.cbBase1Update.Checked == true || this.cbBase2Update.Checked == true) && this.cbSystemUpdate.Checked == true && this.cbSystemUpdate.Enabled == true)
                    {
                        isSystemUpdateChecked = false;
                        MessageBox.Show(Properties.Resources.Message_FW_Update_DeviceSelectionUnchecked, Properties.Resources.Message_Title_FirmwareUpdate, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else if(this.cbBase1Update.Checked == true || this.cbBase2Update.Checked == true || this.cbSystemUpdate.Checked == true)
                    {
                        // With the system box disabled, dropping the remote while another box
                        // stays checked only produces the warning.
                        if (this.cbSystemUpdate.Enabled == false)
                        {
                            MessageBox.Show(Properties.Resources.Message_FW_Update_DeviceSelectionUnchecked, Properties.Resources.Message_Title_FirmwareUpdate, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }

                    // With nothing else checked, the remote is re-checked so at least one device
                    // stays selected. The nested select run cannot check cbSystemUpdate, because
                    // no base box is checked.
                    if (this.cbBase1Update.Checked == false && this.cbBase2Update.Checked == false && this.cbSystemUpdate.Checked == false)
                    {
                        this.cbRemoteUpdate.Checked = true;
                        isRemoteUpdateChecked = true;
                    }
                }
                
            }
            // Runs after both branches, because the system box may not stay checked without the
            // remote. Unchecking it starts the uncheck cases of cbSystemUpdate_CheckedChanged with
            // the remaining device boxes.
            if (this.cbSystemUpdate.Checked && !this.cbRemoteUpdate.Checked)
            {
                this.cbSystemUpdate.Checked = false;
            }
        }

        /// <summary>
        /// Handles the first base box, with the same structure as the remote handler but its own
        /// rule for when the system box gets checked.
        /// </summary>
        private void cbBase1Update_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbBase1Update.Checked)//select
            {
                isBase1UpdateChecked = true;
                // When IsTandem is true and the second base is valid, the second base and the
                // remote must already be checked. The other branch checks the system box whenever
                // the remote is checked. For example, with IsTandem false, both bases valid and
                // the remote checked, checking base 1 also checks the system box and, through its
                // select-all, base 2.
                if (IsTandem == true && SystemId.GetSystemIDBase2.Base2IsValid > 0)
                {
                    if (this.cbBase2Update.Checked == true && this.cbRemoteUpdate.Checked == true)
                    {
                        this.cbSystemUpdate.Checked = true;
                    }
                }
                else if(this.cbRemoteUpdate.Checked == true)
                {
                    this.cbSystemUpdate.Checked = true;
                }
            }
            else//cancel select
            {
                isBase1UpdateChecked = false;
                // Uses the same unchecking rules as the remote handler: warn when a full selection
                // is broken or when the system box is disabled, and re-check this base if it would
                // leave nothing selected.
                if (systemUpdateError == false)
                {
                    // For example, with only base 1 valid, remote and base 1 checked and the
                    // system box enabled, clearing base 1 warns here. The final check then clears
                    // the system box, and the system handler clears and re-checks the remote
                    // without a second dialog, because base 2 is not valid.
                    if ((this.cbRemoteUpdate.Checked == true || this.cbBase2Update.Checked == true) && this.cbSystemUpdate.Checked == true && this.cbSystemUpdate.Enabled == true)
                    {
                        isSystemUpdateChecked = false;
                        MessageBox.Show(Properties.Resources.Message_FW_Update_DeviceSelectionUnchecked, Properties.Resources.Message_Title_FirmwareUpdate, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else if (this.cbRemoteUpdate.Checked == true || this.cbBase2Update.Checked == true || this.cbSystemUpdate.Checked == true)
                    {
                        if (this.cbSystemUpdate.Enabled == false)
                        {
                            MessageBox.Show(Properties.Resources.Message_FW_Update_DeviceSelectionUnchecked, Properties.Resources.Message_Title_FirmwareUpdate, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }

                    // Re-checking raises this handler again in its select branch. That run cannot
                    // check cbSystemUpdate, because the remote is unchecked here.
                    if (this.cbRemoteUpdate.Checked == false && this.cbBase2Update.Checked == false && this.cbSystemUpdate.Checked == false)
                    {
                        this.cbBase1Update.Checked = true;
                        isBase1UpdateChecked = true;
                    }
                }
                
            }
            // The system box never stays checked with this base unchecked. Clearing it hands over
            // to cbSystemUpdate_CheckedChanged, which may warn again or clear the remaining boxes.
            if (this.cbSystemUpdate.Checked && !this.cbBase1Update.Checked)
            {
                this.cbSystemUpdate.Checked = false;
            }
        }

        /// <summary>
        /// Same pattern as cbBase1Update_CheckedChanged with the bases swapped. In a tandem with a
        /// valid first base, both the first base and the remote must be checked before the system
        /// box is checked.
        /// </summary>
        private void cbBase2Update_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbBase2Update.Checked)//select
            {
                isBase2UpdateChecked = true;
                if(IsTandem == true && SystemId.GetSystemIDBase1.Base1IsValid > 0)
                {
                    if(this.cbBase1Update.Checked == true && this.cbRemoteUpdate.Checked == true )
                    {
                        this.cbSystemUpdate.Checked = true;
                    }
                }
                else if(this.cbRemoteUpdate.Checked == true )
                {
                    this.cbSystemUpdate.Checked = true;
                }
            }
            else//cancel select
            {
                isBase2UpdateChecked = false;
                // All of this is skipped while systemUpdateError is true, which can leave this
                // base unchecked with nothing else selected.
                if (systemUpdateError == false)
                {
                    if ((this.cbRemoteUpdate.Checked == true || this.cbBase1Update.Checked == true) && this.cbSystemUpdate.Checked == true && this.cbSystemUpdate.Enabled == true)
                    {
                        isSystemUpdateChecked = false;
                        MessageBox.Show(Properties.Resources.Message_FW_Update_DeviceSelectionUnchecked, Properties.Resources.Message_Title_FirmwareUpdate, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else if (this.cbRemoteUpdate.Checked == true || this.cbBase1Update.Checked == true || this.cbSystemUpdate.Checked == true)
                    {
                        if (this.cbSystemUpdate.Enabled == false)
                        {
                            MessageBox.Show(Properties.Resources.Message_FW_Update_DeviceSelectionUnchecked, Properties.Resources.Message_Title_FirmwareUpdate, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                    // A state with no device selected is refused by re-checking this base. Its
                    // nested select run cannot check the system box, because the remote is
                    // unchecked.
                    if (this.cbRemoteUpdate.Checked == false && this.cbBase1Update.Checked == false && this.cbSystemUpdate.Checked == false)
                    {
                        this.cbBase2Update.Checked = true;
                        isBase2UpdateChecked = true;
                    }
                }
                
            }
            // For example, in a tandem with everything checked and the system box enabled,
            // clearing base 2 warns above. Clearing the system box here then leaves the remote and
            // base 1 checked, and the system handler's two-box case warns a second time, because
            // base 1 is valid and checked with the remote.
            if (this.cbSystemUpdate.Checked && !this.cbBase2Update.Checked)
            {
                this.cbSystemUpdate.Checked = false;
            }
        }


        /// <summary>
        /// Rebuilds the error text from the messages stored by SetControl. Off the UI thread it
        /// queues itself with BeginInvoke and returns at once, so the box is not yet updated when
        /// the call returns.
        /// </summary>
        public void UpdateErrorInformation(GetSystemID getSystemID)
        {
            if (this.InvokeRequired)
            {
                // The lambda captures getSystemID, so the object is read later on the UI thread,
                // and any change made to it in between is seen.
                this.BeginInvoke(new MethodInvoker(()
                   =>
                {
                    UpdateErrorInformation(getSystemID);
                }));
            }
            else
            {
                RtfBuilder rtf = new RtfBuilder();

                // noErrorMessage stays true only when nothing was appended, and true hides the
                // label and the box.
                bool noErrorMessage = true;

                // A system message replaces every device entry, so device messages appear only
                // when the system message is null or empty.
                if (string.IsNullOrEmpty(this.systemUpdateErrorMessage) == false)
                {
                    rtf.AppendBold(Properties.Resources.FW_Update_ConfigSoftwareNotCompatible);
                    rtf.AppendLine("");
                    rtf.AppendLine("");
                    rtf.AppendLine(this.systemUpdateErrorMessage);
                    noErrorMessage = false;
                }
                else
                {
                    // Entries follow in the order base 1, base 2, remote. Each has a bold heading
                    // made from a resource text and the device's BLE address in brackets, followed
                    // by its message. Each GetSystemID part is read only when that device has a
                    // message.
                    if (string.IsNullOrEmpty(this.base1UpdateErrorMessage) == false)
                    {
                        rtf.AppendBold(Properties.Resources.FW_Update_Base1Update + "[" + getSystemID.GetSystemIDBase1.Base1BLEAddress + "]" + Properties.Resources.FW_Update_NotCompatible);
                        rtf.AppendLine("");
                        rtf.AppendLine(this.base1UpdateErrorMessage);
                        noErrorMessage = false;
                    }

                    if (string.IsNullOrEmpty(this.base2UpdateErrorMessage) == false)
                    {
                        rtf.AppendBold(Properties.Resources.FW_Update_Base2Update + "[" + getSystemID.GetSystemIDBase2.Base2BLEAddress + "]" + Properties.Resources.FW_Update_NotCompatible);
                        rtf.AppendLine("");
                        rtf.AppendLine(this.base2UpdateErrorMessage);
                        noErrorMessage = false;
                    }

                    if (string.IsNullOrEmpty(this.remoteUpdateErrorMessage) == false)
                    {
                        rtf.AppendBold(Properties.Resources.FW_RemoteID + " [" + getSystemID.GetSystemIDRemote.RemoteBLEAddress + "]" + Properties.Resources.FW_Update_NotCompatible);
                        rtf.AppendLine("");
                        rtf.AppendLine(this.remoteUpdateErrorMessage);
                        noErrorMessage = false;
                    }
                }

                
                if (noErrorMessage == true)
                {
                    this.lblErrorInformation.Visible = false;
                    this.richTbErrorInformation.Visible = false;
                }
                else
                {
                    this.lblErrorInformation.Visible = true;
                    this.richTbErrorInformation.Visible = true;
                }

                // Properties.Resources.Culture must be non-null here. For LCID 2052 the builder's
                // string is assigned to Text, which RichTextBox treats as plain text. Every other
                // culture assigns it to Rtf, which parses it as RTF markup.
                if (Properties.Resources.Culture.LCID == 2052)
                {
                    this.richTbErrorInformation.Text = rtf.ToRtf();
                }
                else
                {
                    this.richTbErrorInformation.Rtf = rtf.ToRtf();
                }
            }
        }

        /// <summary>
        /// Arranges the device rows for the base validity values in getSystemId and resets the
        /// icons of devices without errors. The single-device layouts move the remote row, and the
        /// base-2 row when only base 2 is valid, into the slots of hidden rows. No branch moves a
        /// control back, so each call starts from wherever earlier calls left the controls.
        /// </summary>
        public void UpdateUI(GetSystemID getSystemId)
        {

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    UpdateUI(getSystemId);
                }));
            }
            else
            {
                // With no valid base, only the remote row is used, moved into the first slot.
                // lblRemoteUpdate keeps whatever visibility SetControl gave it. A validity below
                // zero, if its type allows one, matches none of the four branches and leaves
                // everything unchanged.
                if(getSystemId.GetSystemIDBase1.Base1IsValid == 0 && getSystemId.GetSystemIDBase2.Base2IsValid == 0)
                {
                    this.cbRemoteUpdate.Location = this.cbBase1Update.Location;
                    this.pbRemoteUpdateError.Location = this.pbBase1UpdateError.Location;
                    this.lblRemoteUpdate.Location = this.lblBase1Update.Location;

                    this.cbBase1Update.Visible = false;
                    this.pbBase1UpdateError.Visible = false;
                    this.lblBase1Update.Visible = false;
                    this.cbBase2Update.Visible = false;
                    this.pbBase2UpdateError.Visible = false;
                    this.lblBase2Update.Visible = false;

                    this.cbRemoteUpdate.Visible = true;

                    // While a system message is set, the remote icon stays as SetControl left it.
                    // Otherwise it is shown, and reset to its InitialImage when the remote has no
                    // message of its own.
                    if (string.IsNullOrEmpty(this.systemUpdateErrorMessage))
                    {
                        if (string.IsNullOrEmpty(this.remoteUpdateErrorMessage))
                        {
                            this.pbRemoteUpdateError.Image = this.pbRemoteUpdateError.InitialImage;
                            this.pbRemoteUpdateError.Visible = true;
                        }
                        else
                        {
                            this.pbRemoteUpdateError.Visible = true;
                        }
                    }
                }
                else if (getSystemId.GetSystemIDBase1.Base1IsValid > 0 && getSystemId.GetSystemIDBase2.Base2IsValid == 0)
                {

                    // With base 1 only, base 1 keeps its slot and the remote takes the second
                    // slot. Here and in the next case the remote label is made visible, unlike in
                    // the remote-only case.
                    this.cbRemoteUpdate.Location = this.cbBase2Update.Location;
                    this.pbRemoteUpdateError.Location = this.pbBase2UpdateError.Location;
                    this.lblRemoteUpdate.Location = this.lblBase2Update.Location;


                    this.cbBase1Update.Visible = true;
                    if (string.IsNullOrEmpty(this.systemUpdateErrorMessage))
                    {
                        if (string.IsNullOrEmpty(this.base1UpdateErrorMessage))
                        {
                            this.pbBase1UpdateError.Image = this.pbBase1UpdateError.InitialImage;
                            this.pbBase1UpdateError.Visible = true;
                        }
                        else
                        {
                            this.pbBase1UpdateError.Visible = true;
                        }
                    }
                    this.lblBase1Update.Visible = true;
                    this.cbBase2Update.Visible = false;
                    this.pbBase2UpdateError.Visible = false;
                    this.lblBase2Update.Visible = false;

                    this.cbRemoteUpdate.Visible = true;
                    if (string.IsNullOrEmpty(this.systemUpdateErrorMessage))
                    {
                        if (string.IsNullOrEmpty(this.remoteUpdateErrorMessage))
                        {
                            this.pbRemoteUpdateError.Image = this.pbRemoteUpdateError.InitialImage;
                            this.pbRemoteUpdateError.Visible = true;
                        }
                        else
                        {
                            this.pbRemoteUpdateError.Visible = true;
                        }
                    }
                    this.lblRemoteUpdate.Visible = true;
                }
                else if (getSystemId.GetSystemIDBase1.Base1IsValid == 0 && getSystemId.GetSystemIDBase2.Base2IsValid > 0)
                {
                    // With base 2 only, the remote must read base 2's location before base 2 is
                    // moved into the first slot. Swapping these two groups would put both rows in
                    // the first slot.
                    this.cbRemoteUpdate.Location = this.cbBase2Update.Location;
                    this.pbRemoteUpdateError.Location = this.pbBase2UpdateError.Location;
                    this.lblRemoteUpdate.Location = this.lblBase2Update.Location;

                    this.cbBase2Update.Location = this.cbBase1Update.Location;
                    this.pbBase2UpdateError.Location = this.pbBase1UpdateError.Location;
                    this.lblBase2Update.Location = this.lblBase1Update.Location;

                    this.cbBase1Update.Visible = false;
                    this.pbBase1UpdateError.Visible = false;
                    this.lblBase1Update.Visible = false;

                    this.cbBase2Update.Visible = true;
                    if (string.IsNullOrEmpty(this.systemUpdateErrorMessage))
                    {
                        if (string.IsNullOrEmpty(this.base2UpdateErrorMessage))
                        {
                            this.pbBase2UpdateError.Image = this.pbBase2UpdateError.InitialImage;
                            this.pbBase2UpdateError.Visible = true;
                        }
                        else
                        {
                            this.pbBase2UpdateError.Visible = true;
                        }
                    }
                    this.lblBase2Update.Visible = true;

                    this.cbRemoteUpdate.Visible = true;
                    if (string.IsNullOrEmpty(this.systemUpdateErrorMessage))
                    {
                        if (string.IsNullOrEmpty(this.remoteUpdateErrorMessage))
                        {
                            this.pbRemoteUpdateError.Image = this.pbRemoteUpdateError.InitialImage;
                            this.pbRemoteUpdateError.Visible = true;
                        }
                        else
                        {
                            this.pbRemoteUpdateError.Visible = true;
                        }
                    }
                    this.lblRemoteUpdate.Visible = true;
                }
                //Tandem
                else if (getSystemId.GetSystemIDBase1.Base1IsValid > 0 && getSystemId.GetSystemIDBase2.Base2IsValid > 0)
                {
                     // With both bases valid, no row is moved or hidden. Only the icons are reset
                     // and shown, and nothing changes while a system message is set.
                     if(string.IsNullOrEmpty(this.systemUpdateErrorMessage))
                    {
                        //if there is no errorMessage-> because system error already is there, we don't have to change the Image.
                        if (string.IsNullOrEmpty(this.base1UpdateErrorMessage))
                        {
                            this.pbBase1UpdateError.Image = this.pbBase1UpdateError.InitialImage;
                        }
                        else
                        {
                            // Assigning Image to itself keeps whatever error image is already
                            // shown.
                            this.pbBase1UpdateError.Image = this.pbBase1UpdateError.Image;
                        }
                        if (string.IsNullOrEmpty(this.base2UpdateErrorMessage))
                        {
                            this.pbBase2UpdateError.Image = this.pbBase2UpdateError.InitialImage;
                        }
                        else
                        {
                            this.pbBase2UpdateError.Image = this.pbBase2UpdateError.Image;
                        }
                        if (string.IsNullOrEmpty(this.remoteUpdateErrorMessage))
                        {
                            this.pbRemoteUpdateError.Image = this.pbRemoteUpdateError.InitialImage;
                        }
                        else
                        {
                            this.pbRemoteUpdateError.Image = this.pbRemoteUpdateError.Image;
                        }
                        this.pbBase1UpdateError.Visible = true;
                        this.pbBase2UpdateError.Visible = true;
                        this.pbRemoteUpdateError.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the UI for the tandem. This can also be done with the GetSystemID Parameter.
        /// </summary>
        /// <param name="getSystemId"></param>
        /// <param name="isTandem"></param>
        public void UpdateUI(GetSystemID getSystemId, bool isTandem)
        {

            // Applies the same layout and icon handling as the one-argument UpdateUI, plus the
            // system box state in the two single-base cases. Off the UI thread it re-queues itself
            // with both arguments.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    UpdateUI(getSystemId, isTandem);
                }));
            }
            else
            {
                // With no valid base, this branch leaves the system box untouched.
                if (getSystemId.GetSystemIDBase1.Base1IsValid == 0 && getSystemId.GetSystemIDBase2.Base2IsValid == 0)
                {
                    this.cbRemoteUpdate.Location = this.cbBase1Update.Location;
                    this.pbRemoteUpdateError.Location = this.pbBase1UpdateError.Location;
                    this.lblRemoteUpdate.Location = this.lblBase1Update.Location;

                    this.cbBase1Update.Visible = false;
                    this.pbBase1UpdateError.Visible = false;
                    this.lblBase1Update.Visible = false;
                    this.cbBase2Update.Visible = false;
                    this.pbBase2UpdateError.Visible = false;
                    this.lblBase2Update.Visible = false;

                    this.cbRemoteUpdate.Visible = true;

                    if (string.IsNullOrEmpty(this.systemUpdateErrorMessage))
                    {
                        if (string.IsNullOrEmpty(this.remoteUpdateErrorMessage))
                        {
                            this.pbRemoteUpdateError.Image = this.pbRemoteUpdateError.InitialImage;
                            this.pbRemoteUpdateError.Visible = true;
                        }
                        else
                        {
                            this.pbRemoteUpdateError.Visible = true;
                        }
                    }
                }
                else if (getSystemId.GetSystemIDBase1.Base1IsValid > 0 && getSystemId.GetSystemIDBase2.Base2IsValid == 0)
                {

                    this.cbRemoteUpdate.Location = this.cbBase2Update.Location;
                    this.pbRemoteUpdateError.Location = this.pbBase2UpdateError.Location;
                    this.lblRemoteUpdate.Location = this.lblBase2Update.Location;


                    this.cbBase1Update.Visible = true;
                    if (string.IsNullOrEmpty(this.systemUpdateErrorMessage))
                    {
                        if (string.IsNullOrEmpty(this.base1UpdateErrorMessage))
                        {
                            this.pbBase1UpdateError.Image = this.pbBase1UpdateError.InitialImage;
                            this.pbBase1UpdateError.Visible = true;
                        }
                        else
                        {
                            this.pbBase1UpdateError.Visible = true;
                        }
                    }
                    this.lblBase1Update.Visible = true;
                    this.cbBase2Update.Visible = false;
                    this.pbBase2UpdateError.Visible = false;
                    this.lblBase2Update.Visible = false;

                    this.cbRemoteUpdate.Visible = true;
                    if (string.IsNullOrEmpty(this.systemUpdateErrorMessage))
                    {
                        if (string.IsNullOrEmpty(this.remoteUpdateErrorMessage))
                        {
                            this.pbRemoteUpdateError.Image = this.pbRemoteUpdateError.InitialImage;
                            this.pbRemoteUpdateError.Visible = true;
                        }
                        else
                        {
                            this.pbRemoteUpdateError.Visible = true;
                        }
                    }
                    this.lblRemoteUpdate.Visible = true;
                    // With no system, remote or base-1 message, a single base enables and checks
                    // the system box, while a tandem gets it disabled and unchecked. Any message
                    // disables and unchecks it. Checking it runs the select-all in
                    // cbSystemUpdate_CheckedChanged, which reads the SystemId property, not
                    // getSystemId, to pick the bases.
                    if (string.IsNullOrEmpty(this.systemUpdateErrorMessage) && string.IsNullOrEmpty(this.remoteUpdateErrorMessage) && string.IsNullOrEmpty(this.base1UpdateErrorMessage))
                    {
                        if (isTandem == true)
                        {
                            this.cbSystemUpdate.Enabled = false;
                            // Enabled is cleared before Checked. If the box was checked, clearing
                            // it runs the uncheck cases of cbSystemUpdate_CheckedChanged, which
                            // can clear device boxes and show the warning dialog while the page is
                            // being laid out.
                            this.cbSystemUpdate.Checked = false;
                        }
                        else
                        {
                            this.cbSystemUpdate.Enabled = true;
                            this.cbSystemUpdate.Checked = true;
                        }
                    }
                    else
                    {
                        this.cbSystemUpdate.Enabled = false;
                        this.cbSystemUpdate.Checked = false;
                    }
                }
                else if (getSystemId.GetSystemIDBase1.Base1IsValid == 0 && getSystemId.GetSystemIDBase2.Base2IsValid > 0)
                {
                    this.cbRemoteUpdate.Location = this.cbBase2Update.Location;
                    this.pbRemoteUpdateError.Location = this.pbBase2UpdateError.Location;
                    this.lblRemoteUpdate.Location = this.lblBase2Update.Location;

                    this.cbBase2Update.Location = this.cbBase1Update.Location;
                    this.pbBase2UpdateError.Location = this.pbBase1UpdateError.Location;
                    this.lblBase2Update.Location = this.lblBase1Update.Location;

                    this.cbBase1Update.Visible = false;
                    this.pbBase1UpdateError.Visible = false;
                    this.lblBase1Update.Visible = false;

                    this.cbBase2Update.Visible = true;
                    if (string.IsNullOrEmpty(this.systemUpdateErrorMessage))
                    {
                        if (string.IsNullOrEmpty(this.base2UpdateErrorMessage))
                        {
                            this.pbBase2UpdateError.Image = this.pbBase2UpdateError.InitialImage;
                            this.pbBase2UpdateError.Visible = true;
                        }
                        else
                        {
                            this.pbBase2UpdateError.Visible = true;
                        }
                    }
                    this.lblBase2Update.Visible = true;

                    this.cbRemoteUpdate.Visible = true;
                    if (string.IsNullOrEmpty(this.systemUpdateErrorMessage))
                    {
                        if (string.IsNullOrEmpty(this.remoteUpdateErrorMessage))
                        {
                            this.pbRemoteUpdateError.Image = this.pbRemoteUpdateError.InitialImage;
                            this.pbRemoteUpdateError.Visible = true;
                        }
                        else
                        {
                            this.pbRemoteUpdateError.Visible = true;
                        }
                    }
                    this.lblRemoteUpdate.Visible = true;
                    // The same rule applies for base 2. Only the system, remote and base-2
                    // messages decide the system box state, because the base-1 row is hidden.
                    if (string.IsNullOrEmpty(this.systemUpdateErrorMessage) && string.IsNullOrEmpty(this.remoteUpdateErrorMessage) && string.IsNullOrEmpty(this.base2UpdateErrorMessage))
                    {
                        if (isTandem == true)
                        {
                            this.cbSystemUpdate.Enabled = false;
                            this.cbSystemUpdate.Checked = false;
                        }
                        else
                        {
                            this.cbSystemUpdate.Enabled = true;
                            this.cbSystemUpdate.Checked = true;
                        }
                    }
                    else
                    {
                        this.cbSystemUpdate.Enabled = false;
                        this.cbSystemUpdate.Checked = false;
                    }
                }
                //Tandem
                else if (getSystemId.GetSystemIDBase1.Base1IsValid > 0 && getSystemId.GetSystemIDBase2.Base2IsValid > 0)
                {
                    // The tandem branch leaves cbSystemUpdate untouched, so its state comes from
                    // SetControl or from the device handlers.
                    if(string.IsNullOrEmpty(this.systemUpdateErrorMessage))
                    {
                        //if there is no errorMessage-> because system error already is there, we don't have to change the Image.
                        if (string.IsNullOrEmpty(this.base1UpdateErrorMessage))
                        {
                            this.pbBase1UpdateError.Image = this.pbBase1UpdateError.InitialImage;
                        }
                        else
                        {
                            this.pbBase1UpdateError.Image = this.pbBase1UpdateError.Image;
                        }
                        if (string.IsNullOrEmpty(this.base2UpdateErrorMessage))
                        {
                            this.pbBase2UpdateError.Image = this.pbBase2UpdateError.InitialImage;
                        }
                        else
                        {
                            this.pbBase2UpdateError.Image = this.pbBase2UpdateError.Image;
                        }
                        if (string.IsNullOrEmpty(this.remoteUpdateErrorMessage))
                        {
                            this.pbRemoteUpdateError.Image = this.pbRemoteUpdateError.InitialImage;
                        }
                        else
                        {
                            this.pbRemoteUpdateError.Image = this.pbRemoteUpdateError.Image;
                        }
                        this.pbBase1UpdateError.Visible = true;
                        this.pbBase2UpdateError.Visible = true;
                        this.pbRemoteUpdateError.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Set control value out of worker thread
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void SetControl(string key, string value)
        {
            // Applies one key/value update, queuing itself onto the UI thread when needed. For
            // check-box keys, "true" enables and checks, "false" disables and unchecks, and any
            // other value becomes the caption. Matching is exact and case-sensitive, so "True"
            // becomes caption text.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(()
                   =>
                {
                    SetControl(key, value);
                }));
            }
            else
            {
                // Unknown keys fall through without any effect.
                switch (key)
                {
                    case "cbSystemUpdate":
                        if (value == "true")
                        {
                            // Enabling and checking the system box runs its select-all, which
                            // reads SystemId.
                            cbSystemUpdate.Enabled = true;
                            cbSystemUpdate.Checked = true;
                        }
                        else if (value == "false")
                        {
                            // Enabled is set before Checked, so the handler that follows already
                            // sees the box disabled. If the box was checked, its uncheck cases
                            // then run.
                            cbSystemUpdate.Enabled = false;
                            cbSystemUpdate.Checked = false;
                        }
                        else
                        {
                            cbSystemUpdate.Text = value;
                        }
                        break;
                    case "cbRemoteUpdate":
                        if (value == "true")
                        {
                            cbRemoteUpdate.Enabled = true;
                            cbRemoteUpdate.Checked = true;
                        }
                        else if (value == "false")
                        {
                            // Clearing the remote runs its uncheck branch. When nothing else is
                            // selected and systemUpdateError is false, that branch re-checks it,
                            // so the box can end up checked while disabled.
                            cbRemoteUpdate.Enabled = false;
                            cbRemoteUpdate.Checked = false;
                        }
                        else
                        {
                            cbRemoteUpdate.Text = value;
                        }
                        break;
                    case "cbBase1Update":
                        if (value == "true")
                        {
                            cbBase1Update.Enabled = true;
                            cbBase1Update.Checked = true;
                        }
                        else if (value == "false")
                        {
                            // The base boxes follow the same sequence, including the possible
                            // re-check while disabled.
                            cbBase1Update.Enabled = false;
                            cbBase1Update.Checked = false;
                        }
                        else
                        {
                            cbBase1Update.Text = value;
                        }
                        break;
                    case "cbBase2Update":
                        if (value == "true")
                        {
                            cbBase2Update.Enabled = true;
                            cbBase2Update.Checked = true;
                        }
                        else if (value == "false")
                        {
                            cbBase2Update.Enabled = false;
                            cbBase2Update.Checked = false;
                        }
                        else
                        {
                            cbBase2Update.Text = value;
                        }
                        break;
                    case "lblSystemUpdate":
                        // Under the label keys, "true" and "false" toggle only the error icon; the
                        // label and the stored message stay as they are.
                        if (value == "true")
                        {
                            pbSystemUpdateError.Visible = true;
                        }
                        else if (value == "false")
                        {
                            pbSystemUpdateError.Visible = false;
                        }
                        else
                        {
                            // Any other value is the error message. Null or empty hides the label
                            // and icon and clears the stored message. Otherwise the label shows a
                            // fixed resource text, and the value itself is kept for UpdateUI and
                            // UpdateErrorInformation.
                            if (string.IsNullOrEmpty(value))
                            {
                                lblSystemUpdate.Visible = false;
                                this.systemUpdateErrorMessage = value;
                                pbSystemUpdateError.Visible = false;
                            }
                            else
                            {
                                lblSystemUpdate.Visible = true;
                                lblSystemUpdate.Text = Properties.Resources.FW_Update_ConfigSoftwareNotCompatible;
                                this.systemUpdateErrorMessage = value;
                                pbSystemUpdateError.Visible = true;
                            }
                        }
                        break;
                    case "lblRemoteUpdate":
                        if (value == "true")
                        {
                            pbRemoteUpdateError.Visible = true;
                        }
                        else if (value == "false")
                        {
                            pbRemoteUpdateError.Visible = false;
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(value))
                            {
                                lblRemoteUpdate.Visible = false;
                                this.remoteUpdateErrorMessage = value;
                                pbRemoteUpdateError.Visible = false;
                            }
                            else
                            {
                                lblRemoteUpdate.Visible = true;
                                lblRemoteUpdate.Text = Properties.Resources.FW_Update_RemoteNotCompatible;
                                this.remoteUpdateErrorMessage = value;
                                pbRemoteUpdateError.Visible = true;
                            }
                        }
                        break;
                    case "lblBase1Update":
                        if (value == "true")
                        {
                            pbBase1UpdateError.Visible = true;
                        }
                        else if (value == "false")
                        {
                            pbBase1UpdateError.Visible = false;
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(value))
                            {
                                lblBase1Update.Visible = false;
                                this.base1UpdateErrorMessage = value;
                                pbBase1UpdateError.Visible = false;
                            }
                            else
                            {
                                lblBase1Update.Visible = true;
                                // Both base labels share one resource text. UpdateErrorInformation
                                // tells the bases apart by heading and BLE address.
                                lblBase1Update.Text = Properties.Resources.FW_Update_BaseNotCompatible;
                                this.base1UpdateErrorMessage = value;
                                pbBase1UpdateError.Visible = true;
                            }
                        }
                        break;
                    case "lblBase2Update":
                        if (value == "true")
                        {
                            pbBase2UpdateError.Visible = true;
                        }
                        else if (value == "false")
                        {
                            pbBase2UpdateError.Visible = false;
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(value))
                            {
                                lblBase2Update.Visible = false;
                                this.base2UpdateErrorMessage = value;
                                pbBase2UpdateError.Visible = false;
                            }
                            else
                            {
                                lblBase2Update.Visible = true;
                                lblBase2Update.Text = Properties.Resources.FW_Update_BaseNotCompatible;
                                this.base2UpdateErrorMessage = value;
                                pbBase2UpdateError.Visible = true;
                            }
                        }
                        break;
                    // This key is accepted but ignored; the rich-text box is filled only by
                    // UpdateErrorInformation.
                    case "richTbErrorInformation":
                        break;
                }
            }
        }

        /// <summary>
        /// Set control value in worker thread with object as type
        /// </summary>
        /// <param name="obj"></param>
        public void SetControl(object obj)
        {
        }
    }
}
