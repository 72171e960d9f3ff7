namespace JaldeMex.DtmGuiLibrary
{
    /// <summary>State of a bound control, shown by its status icon.</summary>
    public enum ControlState
    {
        NONE,
        VALIDATED,
        INVALID,
        Invalid = INVALID
    }

    /// <summary>State of an edited value.</summary>
    public enum ValueState
    {
        NONE,
        Invalid
    }

    /// <summary>State of the tooltip of a status icon.</summary>
    public enum ToolTipState
    {
        NONE,
        Invalid
    }

    /// <summary>Whether the parameter behind a control exists.</summary>
    public enum ParameterDataState
    {
        NONE,
        Exist
    }

    /// <summary>
    /// Overrides the states of a parameter and its controls: a non-null override marks the
    /// edited value invalid, which blocks Apply.
    /// </summary>
    public class StatesOverride
    {
        public StatesOverride(ControlState controlState, ValueState valueState, ToolTipState toolTipState, ParameterDataState parameterDataState, string message)
        {
            ControlState = controlState;
            ValueState = valueState;
            ToolTipState = toolTipState;
            ParameterDataState = parameterDataState;
            Message = message;
        }

        public ControlState ControlState { get; private set; }

        public ValueState ValueState { get; private set; }

        public ToolTipState ToolTipState { get; private set; }

        public ParameterDataState ParameterDataState { get; private set; }

        public string Message { get; private set; }
    }

    /// <summary>
    /// An error of a parameter access, for example an unknown parameter id.
    /// </summary>
    public class ErrorItem
    {
        public ErrorItem(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }

    /// <summary>
    /// The event argument of a bound control: an edit of the user (IsUpdateValue) with its text.
    /// </summary>
    public class DtmEventArg : System.EventArgs
    {
        private readonly bool isUpdateValue;

        public DtmEventArg(bool isUpdateValue, string value)
        {
            this.isUpdateValue = isUpdateValue;
            Value = value;
        }

        public string Value { get; private set; }

        public bool IsUpdateValue()
        {
            return isUpdateValue;
        }
    }

    /// <summary>
    /// Handler of the edits of a bound control; a non-null result refuses the value.
    /// </summary>
    public delegate StatesOverride DtmControlEventHandler(object sender, System.EventArgs e);
}
