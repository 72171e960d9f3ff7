namespace JaldeMex.DtmGuiLibrary
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Base of the controls bound to a parameter: resolves ParameterId, shows the value, the
    /// label and the status icon, and commits the edits of the user.
    /// </summary>
    public class dc : DtmControl
    {
        #region Fields

        protected ToolTipHelper toolTipHelper = new ToolTipHelper();
        private dci iconStatus;
        private string prefix;
        private string postfix;
        private string tooltipText;

        #endregion

        #region Properties

        /// <summary>The status icon of the control.</summary>
        protected dci IconStatus
        {
            get
            {
                if (iconStatus == null)
                    IconStatus = FindIcon(this) ?? new dci();
                return iconStatus;
            }
            set
            {
                iconStatus = value;
                iconStatus.StateChanged += IconStatus_StateChanged;
            }
        }

        /// <summary>An optional filter of the values; none is used.</summary>
        public object CustomFilter { get; set; }

        public string Prefix
        {
            get { return prefix; }
            set
            {
                prefix = value;
                SetLabelText(LabelText);
            }
        }

        public string Postfix
        {
            get { return postfix; }
            set
            {
                postfix = value;
                SetLabelText(LabelText);
            }
        }

        /// <summary>Prefix, label of the parameter and postfix.</summary>
        protected string LabelText
        {
            get { return parameterData == null ? string.Empty : prefix + parameterData.GetLabel() + postfix; }
        }

        #endregion

        #region Events

        /// <summary>Raised with a DtmEventArg for each edit; a non-null result refuses the value.</summary>
        public event DtmControlEventHandler OnControlEvent;

        #endregion

        #region Methods

        /// <summary>False for a missing parameter.</summary>
        public static bool CalculateEnableForAccess(ParameterData data)
        {
            return data != null;
        }

        /// <summary>Shows the state of the parameter on the status icon.</summary>
        public virtual bool UpdateValue()
        {
            IconStatus.ErrorItem = parameterData == null ? new ErrorItem("Unknown parameter " + ParameterId) : null;
            IconStatus.ParameterDataState = parameterData == null ? ParameterDataState.NONE : ParameterDataState.Exist;
            if (parameterData != null && parameterData.StatesOverride == null)
                IconStatus.SetState(ControlState.VALIDATED, tooltipText);
            return true;
        }

        /// <summary>Shows the label and the access of the parameter.</summary>
        public virtual void UpdateLanguage()
        {
            Enabled = CalculateEnableForAccess(parameterData);
            SetLabelText(LabelText);
        }

        public virtual void SetTooltipText(string tooltipText)
        {
            this.tooltipText = tooltipText;
            toolTipHelper.AddToolTip(this, tooltipText);
            foreach (Control control in Controls)
            {
                toolTipHelper.AddToolTip(control, tooltipText);
            }
            if (IconStatus.ControlState != ControlState.INVALID)
                IconStatus.SetState(IconStatus.ControlState, tooltipText);
        }

        /// <summary>Shows the label text; controls with a label override this.</summary>
        protected virtual void SetLabelText(string text)
        {
        }

        protected override void OnParameterIdChanged()
        {
            DataManagement manager = DataManager;
            parameterData = null;
            if (manager != null)
                manager.GetParameterData(ParameterId, out parameterData);
            if (parameterData != null)
                parameterData.AddControl(this);
            UpdateLanguage();
            UpdateValue();
        }

        /// <summary>
        /// Commits an edit of the user: stores it in the parameter, or shows why it is refused
        /// and marks the parameter invalid.
        /// </summary>
        protected bool CommitValue(string text)
        {
            if (parameterData == null)
                return false;
            StatesOverride statesOverride = null;
            if (OnControlEvent != null)
                statesOverride = OnControlEvent(this, new DtmEventArg(true, text));
            if (statesOverride == null && !parameterData.IsValidText(text))
                statesOverride = new StatesOverride(ControlState.INVALID, ValueState.Invalid, ToolTipState.Invalid, ParameterDataState.Exist, "Invalid value: " + text);
            parameterData.SetStatesOverride(statesOverride);
            if (statesOverride != null)
            {
                IconStatus.SetState(statesOverride.ControlState, statesOverride.Message);
                return false;
            }
            parameterData.SetControlString(text);
            IconStatus.SetState(ControlState.VALIDATED, tooltipText);
            return true;
        }

        /// <summary>
        /// A control that marks its icon invalid itself marks its parameter invalid, which blocks
        /// Apply; a valid icon clears that mark again.
        /// </summary>
        private void IconStatus_StateChanged(object sender, EventArgs e)
        {
            bool invalid = iconStatus.ControlState == ControlState.INVALID;
            if (parameterData != null && invalid != (parameterData.StatesOverride != null))
                parameterData.SetStatesOverride(invalid ? new StatesOverride(ControlState.INVALID, ValueState.Invalid, ToolTipState.Invalid, ParameterDataState.Exist, iconStatus.Message) : null);
        }

        private static dci FindIcon(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                dci icon = control as dci ?? FindIcon(control);
                if (icon != null)
                    return icon;
            }
            return null;
        }

        #endregion
    }

    /// <summary>
    /// The status icon of a bound control: red for a refused value, with the reason as tooltip.
    /// </summary>
    public class dci : PictureBox
    {
        private readonly ToolTip toolTip = new ToolTip();
        private ControlState controlState;

        public ControlState ControlState
        {
            get { return controlState; }
            set
            {
                controlState = value;
                Invalidate();
                if (StateChanged != null)
                    StateChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>Raised each time the state is set.</summary>
        internal event EventHandler StateChanged;

        public ErrorItem ErrorItem { get; set; }

        public ParameterDataState ParameterDataState { get; set; }

        public ToolTipState ToolTipState { get; set; }

        /// <summary>The text the icon shows as tooltip.</summary>
        public string Message { get; private set; }

        internal void SetState(ControlState state, string message)
        {
            ControlState = state;
            ToolTipState = state == ControlState.INVALID ? ToolTipState.Invalid : ToolTipState.NONE;
            Message = message;
            toolTip.SetToolTip(this, message);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            if (controlState == ControlState.INVALID)
            {
                int size = Math.Min(Math.Min(Width, Height), 16) - 2;
                pe.Graphics.FillEllipse(Brushes.Red, 1, 1, size, size);
                pe.Graphics.DrawString("!", Font, Brushes.White, size / 2 - 2, 0);
            }
        }
    }
}
