namespace JaldeMex.DtmGuiLibrary
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// A bound text box for a dotted IPv4 address; any other text is refused.
    /// </summary>
    public class dcIPAddress : dcTextBox
    {
        public dcIPAddress()
        {
            OnControlEvent += new DtmControlEventHandler(dcIPAddress_OnControlEvent);
        }

        /// <summary>True for four numbers 0..255 separated by dots.</summary>
        public static bool IsIPAddress(string text)
        {
            string[] parts = text.Split('.');
            return parts.Length == 4 && Array.TrueForAll(parts, part => part.Length > 0 && part.Length <= 3 && Array.TrueForAll(part.ToCharArray(), char.IsDigit) && int.Parse(part) <= 255);
        }

        private StatesOverride dcIPAddress_OnControlEvent(object sender, EventArgs e)
        {
            DtmEventArg arg = e as DtmEventArg;
            if (arg != null && arg.IsUpdateValue() && !IsIPAddress(arg.Value))
                return new StatesOverride(ControlState.INVALID, ValueState.Invalid, ToolTipState.Invalid, ParameterDataState.Exist, "Invalid IP address: " + arg.Value);
            return null;
        }
    }
}
