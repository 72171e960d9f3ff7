/*
 * Shows and edits a relay selector setting. The setting is stored as one packed integer parameter,
 * with the button number also kept in a parameter of its own, and both are reached through
 * DataManager. GetSelectorParameters decodes the stored word into the controls, and
 * SetSelectorParameters encodes the controls back into it. The enable and change-in-run checkboxes
 * call SetSelectorParameters whenever their Checked state changes, so loading values can itself
 * write the parameter. The KCF version parameter decides whether change-in-run is editable: the
 * value "V1" keeps that checkbox disabled.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Globalization;

using JaldeMex.DtmGuiLibrary;
using System.Runtime.CompilerServices;

#endregion

namespace KinosGUI.View
{
    public class RelayAssignmentSelector : DtmControl
    {
        #region Fields

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox chChangeInRun;
        private System.Windows.Forms.CheckBox chSelector_Enable;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown ncNoPositions;
        private System.Windows.Forms.NumericUpDown ncButtonNo;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// nPrevButtonNo is updated by ValueChanged, by Click and by GetSelectorParameters;
        /// nStorePrevButtonNo keeps the value nPrevButtonNo had before the latest load.
        /// </summary>
        private int nPrevButtonNo;
        private int nStorePrevButtonNo;

        private  bool chChangeInRunState = true;
        #endregion
        #region Parameter IDs
        /// <summary>
        /// P_Selector_ID holds the packed word, and P_Selector_Button_No repeats the button number
        /// on its own.
        /// </summary>
        private const string parIdSelectorButtonNo = "P_Selector_Button_No";
        private const string parIdSelectorId = "P_Selector_ID";
        private const string parIdKCFVersionId = "P_KCFVersion_ID";
        #endregion

        #region Events

        public event EventHandler EnableSelectorChanged;

        public event EventHandler NumberPositionChanged;

        public event EventHandler ButtonNumberChanged;

        public event EventHandler ChangeInRunChecked;

        public event EventHandler ButtonNumberClicked;
        #endregion

        #region Public Properties

        public bool SelectorEnable
        {
            get
            {
                return chSelector_Enable.Checked;
            }
            set
            {
                chSelector_Enable.Checked = value;
            }
        }

        public bool SelectorCheckboxEnable
        {
            get
            {
                return chSelector_Enable.Enabled;
            }
            set
            {
                // The positions box follows the checkbox's Checked state, not the value assigned
                // here.
                chSelector_Enable.Enabled = value;
                ncNoPositions.Enabled = chSelector_Enable.Checked; 
            }
        }

        public string NumberPosition
        {
            get
            {
                // Invariant culture keeps the text parseable the same way on any locale;
                // SetSelectorParameters parses ButtonNumber back with Int16.Parse.
                return ncNoPositions.Value.ToString(CultureInfo.InvariantCulture);
            }

        }

        public string ButtonNumber
        {
            get
            {
                return ncButtonNo.Value.ToString(CultureInfo.InvariantCulture);
            }
        }

        public decimal ButtonNumberMaximum
        {
            get
            {
                return ncButtonNo.Maximum;
            }
            set
            {
                // The packed word gives the button number eight bits, so a maximum above 255
                // cannot round-trip.
                ncButtonNo.Maximum = value;
            }
        }
        #endregion

        #region Constructors
        public RelayAssignmentSelector()
        {
            InitializeComponent();
             
            //To Disable Context menu in Numeric Up Down Control.
            ncButtonNo.ContextMenu = new ContextMenu();
          
        }
        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Positions are limited to 2–3 (default 3) and the button number to 10–11 (default 10);
        /// assigning a Value outside these limits throws.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RelayAssignmentSelector));
            this.chChangeInRun = new System.Windows.Forms.CheckBox();
            this.chSelector_Enable = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ncNoPositions = new System.Windows.Forms.NumericUpDown();
            this.ncButtonNo = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.ncNoPositions.BeginInit();
            this.ncButtonNo.BeginInit();
            this.SuspendLayout();
            // 
            // chChangeInRun
            // 
            resources.ApplyResources(this.chChangeInRun, "chChangeInRun");
            this.chChangeInRun.Name = "chChangeInRun";
            this.chChangeInRun.UseVisualStyleBackColor = true;
            this.chChangeInRun.CheckedChanged += new System.EventHandler(this.chChangeInRun_CheckedChanged_1);
            // 
            // chSelector_Enable
            // 
            resources.ApplyResources(this.chSelector_Enable, "chSelector_Enable");
            this.chSelector_Enable.Name = "chSelector_Enable";
            this.chSelector_Enable.UseVisualStyleBackColor = true;
            this.chSelector_Enable.CheckedChanged += new System.EventHandler(this.chSelector_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ncNoPositions
            // 
            resources.ApplyResources(this.ncNoPositions, "ncNoPositions");
            this.ncNoPositions.Maximum = 3;
            this.ncNoPositions.Minimum = 2;
            this.ncNoPositions.Name = "ncNoPositions";
            this.ncNoPositions.Value = 3;
            this.ncNoPositions.ValueChanged += new System.EventHandler(this.ncNoPositions_ValueChanged);
            this.ncNoPositions.Leave += new System.EventHandler(this.ncNoPositions_Leave);
            // 
            // ncButtonNo
            // 
            resources.ApplyResources(this.ncButtonNo, "ncButtonNo");
            this.ncButtonNo.Maximum = 11;
            this.ncButtonNo.Minimum = 10;
            this.ncButtonNo.Name = "ncButtonNo";
            this.ncButtonNo.Value = 10;
            this.ncButtonNo.ValueChanged += new System.EventHandler(this.ncButtonNo_ValueChanged);
            this.ncButtonNo.Click += new System.EventHandler(this.ncButtonNo_Click);
            this.ncButtonNo.Leave += new System.EventHandler(this.ncButtonNo_Leave);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // RelayAssignmentSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chChangeInRun);
            this.Controls.Add(this.chSelector_Enable);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ncNoPositions);
            this.Controls.Add(this.ncButtonNo);
            this.Controls.Add(this.label1);
            this.Name = "RelayAssignmentSelector";
            this.ncNoPositions.EndInit();
            this.ncButtonNo.EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Change In Run State
        /// </summary>
        public void ChangeRelayAssignmentSelector(string kcfVersion)
        {
            
                // SetChangeInRunState may enable change-in-run, so it is greyed out again
                // afterwards while the selector is off.
                SetChangeInRunState(chChangeInRun.Checked);
                
                if (chSelector_Enable.Checked == false)
                {
                    chChangeInRun.Enabled = false;
                }
        }
        /// <summary>
        /// Sets the Change In run state based on the parameter and KCFVersion (V1 or later)
        /// </summary>
        /// <param name="enabled">Value of Change in run parameter</param>
        private void SetChangeInRunState(bool enabled)
        {
            ParameterData kcfVersion;
            string kcfVersionString = string.Empty;
            // A missing KCF parameter leaves the string empty, which counts as a version other
            // than V1.
            DataManager.GetParameterData(parIdKCFVersionId, out kcfVersion);
            if (kcfVersion != null) kcfVersionString = kcfVersion.GetControlString();

            if (kcfVersionString.Equals("V1"))
            {
                // For V1 the checkbox is disabled, but its Checked value is kept.
                chChangeInRun.Enabled = false;

                
            }
            else
            {
                chChangeInRun.Enabled = true;
                // Assigning a different Checked value raises CheckedChanged, which saves the
                // packed parameter.
                chChangeInRun.Checked = enabled;

            }
        }

        /// <summary>
        /// Get values of Selector parameters.
        /// </summary>
        public void GetSelectorParameters()
        {
            int packedValue;
            string paramString;

            // Any exception, such as a stored value outside a numeric box's range, ends the load
            // silently and leaves the controls partly updated.
            try
            {
                ParameterData selectorData;
                DataManager.GetParameterData(parIdSelectorId, out selectorData);
                if ((selectorData != null) && !string.IsNullOrEmpty(selectorData.GetControlString()))
                {
                    paramString = selectorData.GetControlString();
                    if (int.TryParse(paramString, out packedValue))
                    {
                        // Base-2 text puts the most significant bit first, so after padding index
                        // 0 is bit 31 and index 31 is bit 0. Example: 50987011 becomes 00000011
                        // 00001010 00000000 00000011, which decodes to 3 positions, button 10,
                        // change-in-run on and enable on.
                        paramString = Convert.ToString(packedValue, 2).PadLeft(32, '0');
                        if (paramString.Length == 32)
                        {
                            // Only indices 4–7, the low four bits of the top byte, are read for
                            // the position count.
                            int numPositions = Convert.ToInt32(paramString.Substring(4, 4), 2);

                            int buttonNo = Convert.ToInt32(paramString.Substring(8, 8), 2);

                            //To store previous value of Button number.
                            this.nStorePrevButtonNo = 0;
                            this.nStorePrevButtonNo = this.nPrevButtonNo;
                            this.nPrevButtonNo = buttonNo;

                            // Setting Value raises ValueChanged, so ButtonNumberChanged and
                            // NumberPositionChanged also fire during a load.
                            this.ncButtonNo.Value = (decimal)buttonNo;
                            this.ncNoPositions.Value = (decimal)numPositions;

                            // If this changes Checked, chSelector_CheckedChanged saves the word
                            // from the controls before change-in-run is updated on the next line.
                            this.chSelector_Enable.Checked = paramString.Substring(31, 1).Equals("1");

                            this.chChangeInRun.Checked = paramString.Substring(30, 1).Equals("1");

                            if (!this.chSelector_Enable.Checked)
                            {
                                this.ncNoPositions.Enabled = false;
                                this.ncButtonNo.Enabled = false;
                                this.SetChangeInRunState(chChangeInRun.Checked);
                                // SetChangeInRunState can enable change-in-run for versions other
                                // than V1, so it is disabled again after that call.
                                this.chChangeInRun.Enabled = false;
                            }
                            else
                            {
                                this.ncNoPositions.Enabled = true;
                                this.ncButtonNo.Enabled = true;
                                this.SetChangeInRunState(chChangeInRun.Checked);
                                chChangeInRunState = chChangeInRun.Checked;
                            }
                        }
                    }
                }
                                
                ParameterData kcfVersion;
                DataManager.GetParameterData(parIdKCFVersionId, out kcfVersion);
                // Runs only when the KCF parameter exists.
                if (kcfVersion != null) ChangeRelayAssignmentSelector(kcfVersion.GetControlString());
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region Eventhandlers

        private void ncNoPositions_ValueChanged(object sender, EventArgs e)
        {
            if (NumberPositionChanged != null)
            {
                NumberPositionChanged(sender, e);
            }
        }

        private void ncButtonNo_ValueChanged(object sender, EventArgs e)
        {
            //Store current value as previous value in variable
            this.nPrevButtonNo = (int)this.ncButtonNo.Value;
            if (ButtonNumberChanged != null)
            {
                ButtonNumberChanged(sender, e);
            }
        }

        private void chSelector_CheckedChanged(object sender, EventArgs e)
        {
            
            // Turning the selector off disables every dependent control. Turning it on applies the
            // same V1 rule as SetChangeInRunState but leaves Checked untouched.
            if (chSelector_Enable.Checked == false)
            {
                ncNoPositions.Enabled = false;
                ncButtonNo.Enabled = false;
                chChangeInRun.Enabled = false;
            }
            else
                {
                    ncNoPositions.Enabled = true;
                    ncButtonNo.Enabled = true;
                    ParameterData kcfVersion;
                    string kcfVersionString = string.Empty;
                    DataManager.GetParameterData(parIdKCFVersionId, out kcfVersion);
                    if (kcfVersion != null) kcfVersionString = kcfVersion.GetControlString();
                    if (kcfVersionString.Equals("V1"))
                    {
                        chChangeInRun.Enabled = false;
                    }
                    else
                    {
                        chChangeInRun.Enabled = true;
                    }

                }
            

            // Subscribers are notified before the new state is saved.
            if (EnableSelectorChanged != null)
            {
                EnableSelectorChanged(sender, e);
            }

           //To save the selector parameter set in modbus settings
            SetSelectorParameters();
        }
        
        private void ncNoPositions_Leave(object sender, EventArgs e)
        {
            // Rewrites the displayed text from the committed Value, so the box shows what
            // NumberPosition returns.
            ncNoPositions.Text = ncNoPositions.Value.ToString(CultureInfo.InvariantCulture);
        }

        private void ncButtonNo_Leave(object sender, EventArgs e)
        {
            ncButtonNo.Text = ncButtonNo.Value.ToString(CultureInfo.InvariantCulture);
        }


        private void ncButtonNo_Click(object sender, EventArgs e)
        {
            //Store current value as previous value in variable
            this.nPrevButtonNo = (int)this.ncButtonNo.Value;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// To Save values of Selector parameters
        /// </summary>
        public void SetSelectorParameters()
        {
            String KCFVersion = string.Empty;

            ParameterData kcfVersion;
            DataManager.GetParameterData(parIdKCFVersionId, out kcfVersion);
            if (kcfVersion != null) KCFVersion = kcfVersion.GetControlString();

            //Button no
            short buttonNo = Int16.Parse(this.ButtonNumber);
            // Builds the word from the top down: eight bits of positions, eight bits of button
            // number, fourteen zeros, then change-in-run and enable. Example: 3 positions, button
            // 10, both boxes ticked gives 00000011 00001010 00000000 00000011 = 50987011.
            string paramString = Convert.ToString(buttonNo, 2).PadLeft(8, '0');

            //NumberOfPosition
            short numberPos = (short)this.ncNoPositions.Value;
            paramString = Convert.ToString(numberPos, 2).PadLeft(8, '0') + paramString;

            //selector 
            string selector = (this.chSelector_Enable.Checked) ? "1" : "0";
            selector = (this.chChangeInRun.Checked ? "1" : "0") + selector;
            // selector holds two digits, so PadLeft adds fourteen zeros and the string is 32
            // digits long. Both numbers must be below 256, or the string grows longer and
            // Convert.ToUInt32 throws.
            paramString += selector.PadLeft(16, '0');

            uint number = Convert.ToUInt32(paramString, 2);
            int selectorHandle;
            DataManager.IParameterInfo.GetParameterHandle(RelayAssignmentSelector.parIdSelectorId, out selectorHandle);
            DataManager.GetParameterData(RelayAssignmentSelector.parIdSelectorId, out parameterData);
            // Stored as decimal text in invariant culture, the form that GetSelectorParameters
            // parses with int.TryParse.
            parameterData.SetControlString(number.ToString(CultureInfo.InvariantCulture));
            parameterData.GetRawValue();

            //Set the parameter for button no separately.
            DataManager.GetParameterData(RelayAssignmentSelector.parIdSelectorButtonNo, out parameterData);
            parameterData.SetControlString(this.ButtonNumber);
        }
        internal void SingleSettings()
        {
            // Unlocks the checkbox that TandemSettings locks; the positions box stays editable
            // only while the checkbox is ticked.
            this.chSelector_Enable.Enabled = true;
            ncNoPositions.Enabled = chSelector_Enable.Checked;
        }

        internal void TandemSettings()
        {
            // If the selector was off, this runs chSelector_CheckedChanged, which enables the
            // boxes and saves. Positions are then fixed at 3 and the box is locked.
            this.chSelector_Enable.Checked = true;
            this.chSelector_Enable.Enabled = false;
            this.ncNoPositions.Value = 3; 
            this.ncNoPositions.Enabled = false;
        }
        #endregion

        private void chChangeInRun_CheckedChanged_1(object sender, EventArgs e)
        {
            // Every Checked change saves the packed parameter, including changes made by code
            // during a load.
            SetSelectorParameters();
        }

    }

}
