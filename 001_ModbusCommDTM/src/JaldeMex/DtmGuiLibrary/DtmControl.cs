namespace JaldeMex.DtmGuiLibrary
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Base of the screens of a DTM GUI: gives each screen the DataManagement of its form, or of
    /// the form being built or shown when the screen has no parent form.
    /// </summary>
    public class DtmControl : UserControl
    {
        protected ParameterData parameterData;
        private string parameterId;

        /// <summary>The id of the parameter the control shows.</summary>
        public string ParameterId
        {
            get { return parameterId; }
            set
            {
                parameterId = value;
                OnParameterIdChanged();
            }
        }

        /// <summary>Cyclic refresh period while online; zero for none.</summary>
        public TimeSpan MonitoringRefreshTime { get; set; }

        public DataManagement DataManager
        {
            get
            {
                for (Control control = Parent; control != null; control = control.Parent)
                {
                    StdDtmFormControl form = control as StdDtmFormControl;
                    if (form != null)
                        return form.DataManager;
                }
                return DataManagement.Current;
            }
        }

        protected virtual void OnParameterIdChanged()
        {
        }
    }

    /// <summary>
    /// Wraps one shared ToolTip.
    /// </summary>
    public class ToolTipHelper
    {
        private readonly ToolTip toolTip = new ToolTip();

        /// <summary>Sets or replaces the tooltip text of a control.</summary>
        public void AddToolTip(Control control, string text)
        {
            toolTip.SetToolTip(control, text);
        }
    }
}
