/*
 * Shows a firmware update's progress in rows for the system, the remote and two bases, each built
 * from a check box, a label, an icon and a progress bar (the system bar, progBarSystem, sits
 * outside the group box). The caller first records which parts are selected, through the four
 * properties or SetControl with a "cb…" key. It then calls WhatToUpdate to copy that choice into
 * check boxes the user cannot toggle, and UpdateUI to hide unselected rows and move the remaining
 * ones. During the update, SetControl drives bars, icons and texts through string key and value
 * pairs, once the maximum setters have sized the bars. The error-image flags are shared state:
 * SetControl raises them when an error icon or message is shown, and WhatToUpdate and UpdateUI
 * read them to keep those icons visible.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ionic.Zip;
using Syncfusion.ExcelToPdfConverter;
using Syncfusion.Pdf;
using Syncfusion.XlsIO;
using KinosGUI.Properties;
using File = System.IO.File;

namespace KinosGUI.Firmware_Update.Firmware_Update_User_Controls
{
    public partial class UpdateProgress : UserControl,IPage
    {
        /// <summary>
        /// Last message given to each row through SetControl's "lbl…" keys. An empty or null
        /// message is stored as given, and ClearTextLabel resets all four to empty.
        /// </summary>
        private string base1UpdateProgressErrorMessage;
        private string base2UpdateProgressErrorMessage;
        private string remoteUpdateProgressErrorMessage;
        private string systemUpdateProgressErrorMessage;
        /// <summary>
        /// True once a row shows an error icon. SetControl's "image" value or a non-empty "lbl…"
        /// message raises it, and only an empty or null "lbl…" message clears it. WhatToUpdate and
        /// UpdateUI keep a flagged row's icon visible, and WhatToUpdate also keeps an unselected
        /// flagged remote or base row's bar visible.
        /// </summary>
        private bool base1UpdateErrorImage;
        private bool base2UpdateErrorImage;
        private bool remoteUpdateErrorImage;
        private bool systemUpdateErrorImage;
        /// <summary>
        /// The error icons of the rows as the designer set them; "initialImage" replaces the
        /// icon, so "image" shows these.
        /// </summary>
        private readonly Image remoteUpdateErrorIcon;
        private readonly Image base1UpdateErrorIcon;
        private readonly Image base2UpdateErrorIcon;
        /// <summary>
        /// Selection per row, set through the properties below or through SetControl's "cb…" keys.
        /// Nothing on screen changes until WhatToUpdate copies these into the check boxes.
        /// </summary>
        private bool isSystemUpdateChecked;
        private bool isRemoteUpdateChecked;
        private bool isBase1UpdateChecked;
        private bool isBase2UpdateChecked;

        /// <summary>
        /// The icons are read after InitializeComponent, because that call creates the picture
        /// boxes and the resource manager loads their images there; before it the fields are still
        /// null.
        /// </summary>
        public UpdateProgress()
        {
            InitializeComponent();
            this.remoteUpdateErrorIcon = this.pboxRemoteUpdate.Image;
            this.base1UpdateErrorIcon = this.pBoxBase1Update.Image;
            this.base2UpdateErrorIcon = this.pBoxBase2Update.Image;
        }
        private void UpdateProgress_Load(object sender, EventArgs e)
        {
        }

        #region AccessToCBState

        /// <summary>
        /// Plain accessors over the selection fields. A write shows on screen only the next time
        /// WhatToUpdate runs, and CheckIfRemoteChecked reads the check box rather than this value.
        /// </summary>
        public bool SystemUpdateChecked
        {
            get { return isSystemUpdateChecked; }
            set { isSystemUpdateChecked = value; }
        }

        public bool RemoteUpdateChecked
        {
            get { return isRemoteUpdateChecked; }
            set { isRemoteUpdateChecked = value; }
        }

        public bool Base1UpdateChecked
        {
            get { return isBase1UpdateChecked; }
            set { isBase1UpdateChecked = value; }
        }

        public bool Base2UpdateChecked
        {
            get { return isBase2UpdateChecked; }
            set { isBase2UpdateChecked = value; }
        }
        #endregion

        #region MaxSetup

        /// <summary>
        /// The method that is used to set the max value of the progress bar remote update
        /// </summary>
        /// <param name="value"> the number that selects the maximum value </param>
        public void progBarRemoteUpdateMaxValue(int value)
        {
            // Off the UI thread the call is queued with BeginInvoke and this method returns at
            // once; the queued call re-enters here on the UI thread and takes the else branch.
            // Until one of these setters runs, the bar keeps the designer's Maximum of 1000.
            if (this.InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => { progBarRemoteUpdateMaxValue(value); }));
            }
            else
            {
                // The argument picks one of three ranges: 3 gives 10000, 2 gives 15000, and any
                // other number, such as 0, 1 or 4, gives 30000. These three numbers are also
                // values SetControl writes as absolute, so sending the chosen maximum fills the
                // bar.
                if (value == 3)
                {
                    progBarRemoteUpdate.Maximum = 10000;
                }
                else
                {
                    if (value == 2)
                    {
                        progBarRemoteUpdate.Maximum = 15000;
                    }
                    else
                    {
                        progBarRemoteUpdate.Maximum = 30000;
                    }
                }
            }
        }


        /// <summary>
        /// The method that is used to set the max value of the progress bar for base 1 update
        /// </summary>
        /// <param name="value"> the number that selects the maximum value </param>
        public void progBarBase1UpdateMaxValue(int value)
        {
            // Marshalled like the remote setter: queued with BeginInvoke off the UI thread and
            // applied on the UI thread.
            if (this.InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => { progBarBase1UpdateMaxValue(value); }));
            }
            else
            {
                // Same mapping as for the remote bar: 3 gives 10000, 2 gives 15000, anything else
                // 30000.
                if (value == 3)
                {
                    progBarBase1Update.Maximum = 10000;
                }
                else
                {
                    if (value == 2)
                    {
                        progBarBase1Update.Maximum = 15000;
                    }
                    else
                    {
                        progBarBase1Update.Maximum = 30000;
                    }
                }
            }
        }

        /// <summary>
        /// The method that is used to set the max value of the progress bar for base 2 update
        /// </summary>
        /// <param name="value"> the number that selects the maximum value </param>
        public void progBarBase2UpdateMaxValue(int value)
        {
            // Marshalled the same way as the other two setters.
            if (this.InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => { progBarBase2UpdateMaxValue(value); }));
            }
            else
            {
                // Same three-way mapping, applied to the base 2 bar.
                if (value == 3)
                {
                    progBarBase2Update.Maximum = 10000;
                }
                else
                {
                    if (value == 2)
                    {
                        progBarBase2Update.Maximum = 15000;
                    }
                    else
                    {
                        progBarBase2Update.Maximum = 30000;
                    }
                }
            }
        }

        #endregion

        #region Boolchecks

        /// <summary>
        /// The method that checks if the Base1 Text Label on the update progress tab is the same as the error that
        /// appears when the base1 is the same as the load firmware
        /// </summary>
        /// <returns></returns>
        public bool CheckIfBase1LabelnotNull()
        {
            if (!string.IsNullOrEmpty(base1UpdateProgressErrorMessage))
            {
                return base1UpdateProgressErrorMessage.Equals(Resources.FW_Update_BaseFWSame) ? true : true;
            }

            return true;
        }

        /// <summary>
        /// The method that is used to check if remote update is checked 
        /// </summary>
        /// <returns></returns>
        public bool CheckIfRemoteChecked()
        {
            // Reads the check box itself, so the answer reflects isRemoteUpdateChecked only after
            // WhatToUpdate has copied the selection into the box.
            if (cbRemoteUpdate.Checked)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region ErrorMessage

        /// <summary>
        /// The method  that is used to clear the possible error messages displayed on the update progress tab
        /// </summary>
        public void ClearTextLabel()
        {
            // Only the stored messages are reset. Label texts, their visibility and the
            // error-image flags stay as they are, so icons flagged earlier still count in
            // WhatToUpdate and UpdateUI.
            base1UpdateProgressErrorMessage = "";
            base2UpdateProgressErrorMessage = "";
            remoteUpdateProgressErrorMessage = "";
            systemUpdateProgressErrorMessage = "";
        }

        #endregion

        #region CheckedBoxes
        /// <summary>
        /// The method that is used to display which checkboxes needs to be shown and hidden by the user
        /// </summary>
        public void WhatToUpdate()
        {
            // Off the UI thread the whole method is queued with BeginInvoke and returns at once;
            // the queued call runs the else branch on the UI thread.
            if (this.InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(WhatToUpdate));
            }
            else
            {
                #region SystemUpdate

                // For the system row a selected update hides the icon, and an unselected one shows
                // the icon only when an error was flagged. progBarSystem is not touched here.
                if (isSystemUpdateChecked)
                {
                    cbSystemUpdate.Checked = true;
                    cbSystemUpdate.Enabled = true;
                    // AutoCheck is false on every branch, so clicking never toggles a box; Checked
                    // changes only when this method sets it. An unselected box is also disabled.
                    cbSystemUpdate.AutoCheck = false;
                    pBoxSystemUpdate.Visible = false;
                }
                else
                {
                    cbSystemUpdate.Checked = false;
                    cbSystemUpdate.Enabled = false;
                    cbSystemUpdate.AutoCheck = false;
                    if (!systemUpdateErrorImage)
                    {
                        pBoxSystemUpdate.Visible = false;
                    }
                    else
                    {
                        pBoxSystemUpdate.Visible = true;
                    }
                }

                #endregion

                #region RemoteUpdate

                // A selected remote row always shows its bar and its icon, whether or not an error
                // was flagged; the icon displays whatever image the picture box currently holds.
                if (isRemoteUpdateChecked)
                {
                    cbRemoteUpdate.Checked = true;
                    cbRemoteUpdate.Enabled = true; 
                    cbRemoteUpdate.AutoCheck = false;
                    progBarRemoteUpdate.Visible = true;
                    pboxRemoteUpdate.Visible = true;
                }
                else
                {
                    cbRemoteUpdate.Checked = false;
                    cbRemoteUpdate.Enabled = false;
                    cbRemoteUpdate.AutoCheck = false;
                    // An unselected row stays visible, bar included, when an error icon was
                    // flagged for it, so the error remains on screen; otherwise both the icon and
                    // the bar are hidden.
                    if (!remoteUpdateErrorImage)
                    {
                        pboxRemoteUpdate.Visible = false;
                        progBarRemoteUpdate.Visible = false;
                    }
                    else
                    {
                        pboxRemoteUpdate.Visible = true;
                        progBarRemoteUpdate.Visible = true;
                    }
                }
                #endregion

                #region Base1Update

                // Base 1 follows the same rules as the remote row.
                if (isBase1UpdateChecked)
                {
                    cbBase1Update.Checked = true;
                    cbBase1Update.Enabled = true;
                    cbBase1Update.AutoCheck = false;
                    progBarBase1Update.Visible = true;
                    pBoxBase1Update.Visible = true;
                }
                else
                {
                    cbBase1Update.Checked = false;
                    cbBase1Update.Enabled = false;
                    cbBase1Update.AutoCheck = false;
                    if (!base1UpdateErrorImage)
                    {
                        pBoxBase1Update.Visible = false;
                        progBarBase1Update.Visible = false;
                    }
                    else
                    {
                        pBoxBase1Update.Visible = true;
                        progBarBase1Update.Visible = true;
                    }
                }
                #endregion

                #region Base2Update

                // Base 2 follows the same rules as well.
                if (isBase2UpdateChecked)
                {
                    cbBase2Update.Checked = true;
                    cbBase2Update.Enabled = true;
                    cbBase2Update.AutoCheck = false;
                    progBarBase2Update.Visible = true;
                    pBoxBase2Update.Visible = true;
                }
                else
                {
                    cbBase2Update.Checked = false;
                    cbBase2Update.Enabled = false;
                    cbBase2Update.AutoCheck = false;
                    if (!base2UpdateErrorImage)
                    {
                        pBoxBase2Update.Visible = false;
                        progBarBase2Update.Visible = false;
                    }
                    else
                    {
                        pBoxBase2Update.Visible = true;
                        progBarBase2Update.Visible = true;
                    }
                }

                #endregion
            }
        }
        #endregion
        #region DynamicUIChange
        /// <summary>
        /// The method that is used to manage the process bar and position of the different button
        /// </summary> 
        /// <param name="base1BLEAddress"> BLE Address of the first base </param>
        /// <param name="base2BLEAddress"> BLE Address of the second base </param>
        public void UpdateUI(string base1BLEAddress,string base2BLEAddress)
        {
            // Queued with BeginInvoke off the UI thread; the lambda captures both addresses and
            // passes them on.
            if (this.InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => { UpdateUI(base1BLEAddress,base2BLEAddress);  }));
            }
            else
            {
                // The branch is chosen from the check boxes' Checked states, which only
                // WhatToUpdate sets, so WhatToUpdate must run first. Six of the eight combinations
                // have a branch; with all three checked or none checked, nothing is moved, hidden
                // or relabelled. Rows move by copying another row's Location and are never put
                // back, so each call starts from the positions left by earlier calls.
                if ((cbRemoteUpdate.Checked) && (!cbBase1Update.Checked) && (!cbBase2Update.Checked))
                {
                    // Remote alone: its four controls take base 1's positions, so the single row
                    // appears where base 1's row would be.
                    cbRemoteUpdate.Location = cbBase1Update.Location;
                    pboxRemoteUpdate.Location = pBoxBase1Update.Location;
                    progBarRemoteUpdate.Location = progBarBase1Update.Location;
                    lblRemoteUpdate.Location = lblBase1Update.Location;

                    cbBase1Update.Visible = false;
                    pBoxBase1Update.Visible = false;
                    progBarBase1Update.Visible = false;
                    lblBase1Update.Visible = false;


                    cbBase2Update.Visible = false;
                    pBoxBase2Update.Visible = false;
                    progBarBase2Update.Visible = false;
                    lblBase2Update.Visible = false;


                    cbRemoteUpdate.Visible = true;
                    // The remote icon shows only when an error was flagged for it; the bar and
                    // label show either way.
                    if(!remoteUpdateErrorImage)
                    {
                        pboxRemoteUpdate.Visible = false;
                    }
                    else
                    {
                        pboxRemoteUpdate.Visible = true;
                    }
                    progBarRemoteUpdate.Visible = true;
                    lblRemoteUpdate.Visible = true;
                }
                else if ((!cbRemoteUpdate.Checked) && (cbBase1Update.Checked) && (!cbBase2Update.Checked))
                {
                    // Base 1 alone: nothing moves, since base 1 already sits in its own place; the
                    // remote and base 2 rows are hidden.
                    cbRemoteUpdate.Visible = false;
                    pboxRemoteUpdate.Visible = false;
                    progBarRemoteUpdate.Visible = false;
                    lblRemoteUpdate.Visible = false;


                    cbBase2Update.Visible = false;
                    pBoxBase2Update.Visible = false;
                    progBarBase2Update.Visible = false;
                    lblBase2Update.Visible = false;


                    cbBase1Update.Visible = true;
                    if (!base1UpdateErrorImage)
                    {
                        pBoxBase1Update.Visible = false;
                    }
                    else
                    {
                        pBoxBase1Update.Visible = true;
                    }
                    progBarBase1Update.Visible = true;
                    lblBase1Update.Visible = true;
                    // The box text becomes the base 1 resource text followed by the address in
                    // square brackets, so an empty address gives empty brackets.
                    cbBase1Update.Text = Resources.FW_Update_Base1Update + "[" + base1BLEAddress + "]";
                }
                else if ((!cbRemoteUpdate.Checked) && (!cbBase1Update.Checked) && (cbBase2Update.Checked))
                {
                    // Base 2 alone: its four controls take base 1's positions, filling the gap
                    // left by the hidden base 1 row.
                    cbBase2Update.Location = cbBase1Update.Location;
                    pBoxBase2Update.Location = pBoxBase1Update.Location;
                    progBarBase2Update.Location = progBarBase1Update.Location;
                    lblBase2Update.Location = lblBase1Update.Location;

                    cbBase1Update.Visible = false;
                    pBoxBase1Update.Visible = false;
                    progBarBase1Update.Visible = false;
                    lblBase1Update.Visible = false;


                    cbBase2Update.Visible = true;
                    if (!base2UpdateErrorImage)
                    {
                        pBoxBase2Update.Visible = false;
                    }
                    else
                    {
                        pBoxBase2Update.Visible = true;
                    }
                    progBarBase2Update.Visible = true;
                    cbBase2Update.Text = Resources.FW_Update_Base2Update + "[" + base2BLEAddress + "]";
                    lblBase2Update.Visible = true;



                    cbRemoteUpdate.Visible = false;
                    pboxRemoteUpdate.Visible = false;
                    progBarRemoteUpdate.Visible = false;
                    lblRemoteUpdate.Visible = false;

                }
                else if ((cbRemoteUpdate.Checked) && (cbBase1Update.Checked) && (!cbBase2Update.Checked))
                {
                    // Remote with base 1: base 1 stays where it is, and remote takes base 2's
                    // positions, filling the gap left by the hidden base 2 row.
                    cbRemoteUpdate.Location = cbBase2Update.Location;
                    pboxRemoteUpdate.Location = pBoxBase2Update.Location;
                    progBarRemoteUpdate.Location = progBarBase2Update.Location;
                    lblRemoteUpdate.Location = lblBase2Update.Location;

                    cbBase1Update.Visible = true;
                    if (!base1UpdateErrorImage)
                    {
                        pBoxBase1Update.Visible = false;
                    }
                    else
                    {
                        pBoxBase1Update.Visible = true;
                    }
                    progBarBase1Update.Visible = true;
                    cbBase1Update.Text = Resources.FW_Update_Base1Update + "[" + base1BLEAddress + "]";
                    lblBase1Update.Visible = true;


                    cbBase2Update.Visible = false;
                    pBoxBase2Update.Visible = false;
                    progBarBase2Update.Visible = false;
                    lblBase2Update.Visible = false;

                    cbRemoteUpdate.Visible = true;
                    if (!remoteUpdateErrorImage)
                    {
                        pboxRemoteUpdate.Visible = false;
                    }
                    else
                    {
                        pboxRemoteUpdate.Visible = true;
                    }
                    progBarRemoteUpdate.Visible = true;
                    lblRemoteUpdate.Visible = true;
                }
                else if ((cbRemoteUpdate.Checked) && (!cbBase1Update.Checked) && (cbBase2Update.Checked))
                {
                    // Remote with base 2: remote reads base 2's positions before base 2 moves into
                    // base 1's. Swapping these two blocks would put both rows on base 1's
                    // positions.
                    cbRemoteUpdate.Location = cbBase2Update.Location;
                    pboxRemoteUpdate.Location = pBoxBase2Update.Location;
                    progBarRemoteUpdate.Location = progBarBase2Update.Location;
                    lblRemoteUpdate.Location = lblBase2Update.Location;

                    cbBase2Update.Location = cbBase1Update.Location;
                    pBoxBase2Update.Location = pBoxBase1Update.Location;
                    progBarBase2Update.Location = progBarBase1Update.Location;
                    cbBase2Update.Text = Resources.FW_Update_Base2Update + "[" + base2BLEAddress + "]";
                    lblBase2Update.Location = lblBase1Update.Location;


                    cbBase1Update.Visible = false;
                    pBoxBase1Update.Visible = false;
                    progBarBase1Update.Visible = false;
                    lblBase1Update.Visible = false;


                    cbBase2Update.Visible = true;
                    if (!base2UpdateErrorImage)
                    {
                        pBoxBase2Update.Visible = false;
                    }
                    else
                    {
                        pBoxBase2Update.Visible = true;
                    }
                    progBarBase2Update.Visible = true;
                    lblBase2Update.Visible = true;

                    cbRemoteUpdate.Visible = true;
                    if (!remoteUpdateErrorImage)
                    {
                        pboxRemoteUpdate.Visible = false;
                    }
                    else
                    {
                        pboxRemoteUpdate.Visible = true;
                    }
                    progBarRemoteUpdate.Visible = true;
                    lblRemoteUpdate.Visible = true;
                }
                else if ((!cbRemoteUpdate.Checked) && (cbBase1Update.Checked) && (cbBase2Update.Checked))
                {
                    
                    // Both bases: both rows stay in their own places, and their box texts are not
                    // rewritten with the addresses in this branch.
                    cbBase1Update.Visible = true;
                    if (!base1UpdateErrorImage)
                    {
                        pBoxBase1Update.Visible = false;
                    }
                    else
                    {
                        pBoxBase1Update.Visible = true;
                    }
                    progBarBase1Update.Visible = true;
                    lblBase1Update.Visible = true;

                    cbBase2Update.Visible = true;
                    if (!base2UpdateErrorImage)
                    {
                        pBoxBase2Update.Visible = false;
                    }
                    else
                    {
                        pBoxBase2Update.Visible = true;
                    }
                    progBarBase2Update.Visible = true;
                    lblBase2Update.Visible = true;


                    cbRemoteUpdate.Visible = false;
                    pboxRemoteUpdate.Visible = false;
                    progBarRemoteUpdate.Visible = false;
                    lblRemoteUpdate.Visible = false;
                }
            }
        }
        #endregion

        #region ProgressBarEtc
        /// <summary>
        /// The method that is used to set values for the progress bar and the label inside the update progress tab
        /// </summary>
        /// <param name="key"> Name of the control </param>
        /// <param name="value"> Value to set </param>
        public void SetControl(string key, string value)
        {
            // Off the UI thread the call is queued with BeginInvoke, so the change arrives later;
            // on the UI thread it is applied at once.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => SetControl(key, value)));
            }
            else
            {

                // Keys are control names, compared exactly, so an unknown or differently cased key
                // changes nothing. Each case first tests for the exact lowercase strings "true"
                // and "false", and any other value carries data for that key.
                switch (key)
                {
                    case "progBarRemoteUpdate":
                        
                        // For a bar, "true" and "false" set visibility, and null is ignored. Any
                        // other value must parse as an integer, or Convert.ToInt32 throws
                        // FormatException.
                        if (value == "true")
                        {
                            progBarRemoteUpdate.Visible = true;
                            
                        }
                        else if (value == "false")
                        {
                            progBarRemoteUpdate.Visible = false;
                        }
                        else if (value != null)
                        {
                            // 0, 10000, 15000 and 30000 are written as absolute values, matching a
                            // reset and the three maxima from the setters. A step that happens to
                            // equal one of these four numbers is therefore taken as absolute. Each
                            // result must stay within the bar's Minimum and Maximum, or
                            // ProgressBar throws ArgumentOutOfRangeException.
                            if (Convert.ToInt32(value) == 0)
                            {
                                progBarRemoteUpdate.Value = Convert.ToInt32(value);
                            }
                            else if (Convert.ToInt32(value) == 10000)
                            {
                                progBarRemoteUpdate.Value = Convert.ToInt32(value);
                            } 
                            else if (Convert.ToInt32(value) == 15000)
                            {
                                progBarRemoteUpdate.Value = Convert.ToInt32(value);
                            } 
                            else if (Convert.ToInt32(value) == 30000)
                            {
                                progBarRemoteUpdate.Value = Convert.ToInt32(value);
                            }
                            else
                            {
                                // Incremental step: with Value at 500 and a value of "250", the
                                // bar moves to 750; a negative number moves it back.
                                progBarRemoteUpdate.Value = progBarRemoteUpdate.Value + Convert.ToInt32(value);
                            }
                        }
                        break;

                    // The base 1 bar follows the same value rules as the remote bar.
                    case "progBarBase1Update":
                        if (value == "true")
                        {
                            progBarBase1Update.Visible = true;
                        }
                        else if (value == "false")
                        {
                            progBarBase1Update.Visible = false;
                        }
                        else if (value != null)
                        {
                            if (Convert.ToInt32(value) == 0)
                            {
                                progBarBase1Update.Value = Convert.ToInt32(value);
                            }
                            else if (Convert.ToInt32(value) == 10000)
                            {
                                progBarBase1Update.Value = Convert.ToInt32(value);
                            }
                            else if (Convert.ToInt32(value) == 15000)
                            {
                                progBarBase1Update.Value = Convert.ToInt32(value);
                            }
                            else if (Convert.ToInt32(value) == 30000)
                            {
                                progBarBase1Update.Value = Convert.ToInt32(value);
                            }
                            else
                            {
                                progBarBase1Update.Value = progBarBase1Update.Value + Convert.ToInt32(value);
                            }
                        }
                        break;

                    // The base 2 bar follows the same value rules.
                    case "progBarBase2Update":
                        if (value == "true")
                        {
                            progBarBase2Update.Visible = true;
                        }
                        else if (value == "false")
                        {
                            progBarBase2Update.Visible = false;
                        }
                        else if (value != null)
                        {
                            if (Convert.ToInt32(value) == 0)
                            {
                                progBarBase2Update.Value = Convert.ToInt32(value);
                            }
                            else if (Convert.ToInt32(value) == 10000)
                            {
                                progBarBase2Update.Value = Convert.ToInt32(value);
                            }
                            else if (Convert.ToInt32(value) == 15000)
                            {
                                progBarBase2Update.Value = Convert.ToInt32(value);
                            }
                            else if (Convert.ToInt32(value) == 30000)
                            {
                                progBarBase2Update.Value = Convert.ToInt32(value);
                            }
                            else
                            {
                                progBarBase2Update.Value = progBarBase2Update.Value + Convert.ToInt32(value);
                            }
                        }
                        break;
                    // For icons, "initialImage" switches to the picture box's InitialImage without
                    // touching the error flag. "image" restores the error icon captured in the
                    // constructor and raises the flag. Both show the box, and any other value,
                    // null included, does nothing.
                    case "pboxRemoteUpdate":
                        if (value == "true")
                        {
                            pboxRemoteUpdate.Visible = true;
                        } 
                        else if (value == "false")
                        {
                            pboxRemoteUpdate.Visible = false;
                        }
                        else if (value == "initialImage")
                        {
                            pboxRemoteUpdate.Image = pboxRemoteUpdate.InitialImage;
                            pboxRemoteUpdate.Visible = true;
                        } 
                        else if (value == "image")
                        {
                            // Raising the flag here keeps this icon visible when WhatToUpdate or
                            // UpdateUI runs later, and in WhatToUpdate it also keeps an unselected
                            // row's bar visible.
                            pboxRemoteUpdate.Image = remoteUpdateErrorIcon;
                            pboxRemoteUpdate.Visible = true;
                            remoteUpdateErrorImage = true;
                        }
                        break;
                    // The base 1 icon accepts the same values as the remote icon.
                    case "pBoxBase1Update":
                        if (value == "true")
                        {
                            pBoxBase1Update.Visible = true;
                        }
                        else if (value == "false")
                        {
                            pBoxBase1Update.Visible = false;
                        } 
                        else if (value == "initialImage")
                        {
                            pBoxBase1Update.Image = pBoxBase1Update.InitialImage;
                            pBoxBase1Update.Visible = true;
                        }
                        else if (value == "image")
                        {
                            pBoxBase1Update.Image = base1UpdateErrorIcon;
                            pBoxBase1Update.Visible = true;
                            base1UpdateErrorImage = true;
                        }
                        break;
                    // The base 2 icon accepts the same values.
                    case "pBoxBase2Update":
                        if (value == "true")
                        {
                            pBoxBase2Update.Visible = true;
                        }
                        else if (value == "false")
                        {
                            pBoxBase2Update.Visible = false;
                        } 
                        else if (value == "initialImage")
                        {
                            pBoxBase2Update.Image = pBoxBase2Update.InitialImage;
                            pBoxBase2Update.Visible = true;
                        }
                        else if (value == "image")
                        {
                            pBoxBase2Update.Image = base2UpdateErrorIcon;
                            pBoxBase2Update.Visible = true;
                            base2UpdateErrorImage = true;
                        }

                        break;
                    // Any value other than "true" or "false" becomes the label text and shows the
                    // label; a null value also lands in this branch.
                    case "lblDownloadUpdate":
                        if (value == "true")
                        {
                            lblDownloadUpdate.Visible = true;
                        } 
                        else if (value == "false")
                        {
                            lblDownloadUpdate.Visible = false;
                        } 
                        else
                        {
                            lblDownloadUpdate.Text = value;
                            lblDownloadUpdate.Visible = true;
                        }
                        break;
                    // Same rules as the other bars, except that the absolute values are 0, 60000
                    // (the designer's Maximum for this bar), 10000 and 15000. Here 30000 counts as
                    // a step: from Value 1000 it gives 31000.
                    case "progBarSystem":
                        if (value == "true")
                        {
                            progBarSystem.Visible = true;
                        }
                        else if (value == "false")
                        {
                            progBarSystem.Visible = false;
                        }
                        else if (value != null)
                        {
                            if (Convert.ToInt32(value) == 0)
                            {
                                progBarSystem.Value = Convert.ToInt32(value);
                            }
                            else if (Convert.ToInt32(value) == 60000)
                            {
                                progBarSystem.Value = Convert.ToInt32(value);
                            } 
                            else if (Convert.ToInt32(value) == 10000)
                            {
                                progBarSystem.Value = Convert.ToInt32(value);
                            }
                            else if (Convert.ToInt32(value) == 15000)
                            {
                                progBarSystem.Value = Convert.ToInt32(value);
                            }
                            else
                            {
                                progBarSystem.Value = progBarSystem.Value + Convert.ToInt32(value);
                            }
                        }
                        break;
                    // "true" and "false" enable or disable the box and record the selection, but
                    // leave Checked alone until WhatToUpdate applies it. Any other value, null
                    // included, replaces the box's text.
                    case "cbSystemUpdate":
                        if (value == "true")
                        {
                            cbSystemUpdate.Enabled = true;
                            isSystemUpdateChecked = true;
                        } 
                        else if (value == "false")
                        {
                            cbSystemUpdate.Enabled = false;
                            isSystemUpdateChecked = false;
                        } 
                        else
                        {
                            cbSystemUpdate.Text = value;
                        }
                        break;
                    // The remote check box uses the same rules.
                    case "cbRemoteUpdate":
                        if (value == "true")
                        {
                            cbRemoteUpdate.Enabled = true;
                            isRemoteUpdateChecked = true;
                        }
                        else if (value == "false")
                        {
                            cbRemoteUpdate.Enabled = false;
                            isRemoteUpdateChecked = false;
                        }
                        else
                        {
                            cbRemoteUpdate.Text = value;
                        }
                        break;
                    // The base 1 and base 2 check boxes below use the same rules as well.
                    case "cbBase1Update":
                        if (value == "true")
                        {
                            cbBase1Update.Enabled = true;
                            isBase1UpdateChecked = true;
                        }
                        else if (value == "false")
                        {
                            cbBase1Update.Enabled = false;
                            isBase1UpdateChecked = false;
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
                            isBase2UpdateChecked = true;
                        }
                        else if (value == "false")
                        {
                            cbBase2Update.Enabled = false;
                            isBase2UpdateChecked = false;
                        }
                        else
                        {
                            cbBase2Update.Text = value;
                        }
                        break;
                    // Any text other than "true" or "false" is written into the label, which is
                    // then made visible.
                    case "lbUpdateInterrupted":
                        if (value == "true")
                        {
                            lbUpdateInterrupted.Visible = true;
                        }
                        else if (value == "false")
                        {
                            lbUpdateInterrupted.Visible = false;
                        }
                        else
                        {
                            lbUpdateInterrupted.Text = value;
                            lbUpdateInterrupted.Visible = true;
                        }
                        break;
                    // For the "lbl…" keys, "true" and "false" enable or disable the row's picture
                    // box, not the label. Any other value is taken as the row's error message.
                    case "lblSystemUpdate":
                        if (value == "true")
                        {
                            pBoxSystemUpdate.Enabled = true;
                        }
                        else if (value == "false")
                        {
                            pBoxSystemUpdate.Enabled = false;
                        } 
                        else
                        {
                            // Null or empty hides the label and the icon and clears the row's
                            // error flag, leaving the old text in the hidden label. A non-empty
                            // message is shown with the icon and raises the flag, so WhatToUpdate
                            // and UpdateUI keep the icon visible.
                            if (string.IsNullOrEmpty(value))
                            {
                                lblSystemUpdate.Visible = false;
                                systemUpdateProgressErrorMessage = value;
                                pBoxSystemUpdate.Visible = false;
                                systemUpdateErrorImage = false;
                            }
                            else
                            {
                                lblSystemUpdate.Text = value;
                                lblSystemUpdate.Visible = true;
                                systemUpdateProgressErrorMessage = value;
                                pBoxSystemUpdate.Visible = true;
                                systemUpdateErrorImage = true;
                            }
                        }
                        break;
                    case "lblRemoteUpdate":
                        if (value == "true")
                        {
                            pboxRemoteUpdate.Enabled = true; 
                        }
                        else if (value == "false")
                        {
                            pboxRemoteUpdate.Enabled = false;
                        } 
                        else
                        {
                            if (string.IsNullOrEmpty(value))
                            {
                                // Unlike the other rows, the remote label's text is also emptied
                                // here, not only hidden.
                                lblRemoteUpdate.Text = "";
                                lblRemoteUpdate.Visible = false;
                                remoteUpdateProgressErrorMessage = value;
                                pboxRemoteUpdate.Visible = false;
                                remoteUpdateErrorImage = false;
                            }
                            else
                            {
                                lblRemoteUpdate.Text = value;
                                lblRemoteUpdate.Visible = true;
                                remoteUpdateProgressErrorMessage = value;
                                pboxRemoteUpdate.Visible = true;
                                remoteUpdateErrorImage = true;
                            }
                        }
                        break;
                    // The base 1 and base 2 messages follow the system row's rules.
                    case "lblBase1Update":
                        if (value == "true")
                        {
                            pBoxBase1Update.Enabled = true; 
                        }
                        else if (value == "false")
                        {
                            pBoxBase1Update.Enabled = false;
                        }
                        else 
                        {
                            if (string.IsNullOrEmpty(value))
                            {
                                lblBase1Update.Visible = false;
                                base1UpdateProgressErrorMessage = value;
                                pBoxBase1Update.Visible = false;
                                base1UpdateErrorImage = false;
                            }
                            else
                            {
                                lblBase1Update.Text = value;
                                lblBase1Update.Visible = true;
                                base1UpdateProgressErrorMessage = value;
                                pBoxBase1Update.Visible = true;
                                base1UpdateErrorImage = true;
                            }
                        }
                        break;
                    case "lblBase2Update":
                        if (value == "true")
                        {
                            pBoxBase2Update.Enabled = true; 
                        }
                        else if (value == "false")
                        {
                            pBoxBase2Update.Enabled = false;
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(value))
                            {
                                lblBase2Update.Visible = false;
                                base2UpdateProgressErrorMessage = value;
                                pBoxBase2Update.Visible = false;
                                base2UpdateErrorImage = false;
                            }
                            else
                            {
                                lblBase2Update.Text = value;
                                lblBase2Update.Visible = true;
                                base2UpdateProgressErrorMessage = value;
                                pBoxBase2Update.Visible = true;
                                base2UpdateErrorImage = true;
                            }
                        }

                        break;
                    // lbReason and lblProgress behave like lbUpdateInterrupted: "true" and "false"
                    // set visibility, and anything else becomes visible text.
                    case "lbReason":
                        if (value == "true")
                        {
                            lbReason.Visible = true;
                        }
                        else if (value == "false")
                        {
                            lbReason.Visible = false;
                        } 
                        else
                        {
                            lbReason.Text = value;
                            lbReason.Visible = true;
                        }
                        break;
                    case "lblProgress":
                        if (value == "true")
                        {
                            lblProgress.Visible = true;
                        }
                        else if (value == "false")
                        {
                            lblProgress.Visible = false;
                        } 
                        else
                        {
                            lblProgress.Text = value;
                            lblProgress.Visible = true;
                        }
                        break;
                        
                }
            }
        }
        #endregion

        /// <summary>
        /// The method that is used to set a value to an Object
        /// </summary>
        /// <param name="obj"> the Object you want to set a value to </param>
        public void SetControl(Object obj)
        {
            
        }
    }
}
