/*
 * Adapts a DTM object to IRuntime. The interface getters return whatever was stored in the
 * settable properties. The parameter members cast Dtm to IisFdtParameterHandler4 on each call and
 * forward to it. When Dtm lacks that interface, the handle list is empty, handles are 0, values
 * are null and SetParameterValue does nothing. ErrorOutput goes to the container's IDtmEvents.
 */
namespace JaldeMex.DtmGuiLibrary
{
    using System.Collections.Generic;
    using ISFDTTEMPLATE4Lib;

    /// <summary>
    /// IRuntime over a DTM object: the parameter members are served through its
    /// IisFdtParameterHandler4.
    /// </summary>
    public class RuntimeWrapper : IRuntime
    {
        #region Properties

        public Jigfdt.Fdt100.IDtm Dtm { get; set; }

        public object FdtContainer { get; set; }

        public object FunctionCall { get; set; }

        public int InvokeId { get; set; }

        public bool SystemParameterForGuiEnabled { get; set; }

        private IisFdtParameterHandler4 ParameterHandler
        {
            // The cast runs on every access, so assigning a new Dtm takes effect at once.
            get { return Dtm as IisFdtParameterHandler4; }
        }

        #endregion

        #region IRuntime Members

        public Jigfdt.Fdt100.IDtm GetDtmInterface()
        {
            return Dtm;
        }

        public object GetFdtContainerInterface()
        {
            return FdtContainer;
        }

        public object GetFunctionCall()
        {
            return FunctionCall;
        }

        public int GetInvokeId()
        {
            return InvokeId;
        }

        /// <summary>
        /// Sends the message to the frame's message window.
        /// </summary>
        public void ErrorOutput(string message, string title, int buttons, int icon)
        {
            Jigfdt.Fdt100.IDtmEvents events = FdtContainer as Jigfdt.Fdt100.IDtmEvents;
            IisFdtBaseDTM core = Dtm as IisFdtBaseDTM;
            // The title is folded into the message text, and buttons and icon are not used; the
            // system tag is empty when Dtm is not an IisFdtBaseDTM.
            events.OnErrorMessage(core == null ? string.Empty : core.GetSystemTag(), title + ": " + message);
        }

        public IEnumerable<int> GetParameterHandleList()
        {
            if (ParameterHandler == null)
                return new int[0];
            // The handler's result is cast to int[], so any other array type throws
            // InvalidCastException.
            return (int[])ParameterHandler.GetParameterHandleList();
        }

        public void GetParameterHandle(string parameterId, out int handle)
        {
            handle = ParameterHandler == null ? 0 : ParameterHandler.GetParameterHandle(parameterId);
        }

        public void GetParameterValue(int handle, out object value)
        {
            // The text is converted with ParameterData.ToTypedValue: types outside its list stay
            // text, and text that does not parse throws.
            value = ParameterHandler == null ? null : ParameterData.ToTypedValue(ParameterHandler.GetParameterDataType(handle), ParameterHandler.GetParameterValue(handle));
        }

        public void SetParameterValue(int handle, string value)
        {
            // Any result other than 1 counts as a refusal; DataManagement.ApplyChanges catches the
            // exception and reports sendingSuccess false.
            if (ParameterHandler != null && ParameterHandler.SetParameterValue(handle, value) != 1)
                throw new System.InvalidOperationException("The DTM refused the value " + value + " of parameter " + handle);
        }

        public string GetParameterId(int handle)
        {
            return ParameterHandler.GetParameterId(handle);
        }

        public string GetParameterDataType(int handle)
        {
            return ParameterHandler.GetParameterDataType(handle);
        }

        public string GetParameterLabel(int handle)
        {
            return ParameterHandler.GetParameterLabel(handle);
        }

        public string[] GetParameterEnumeration(int handle)
        {
            // The as cast gives null for a non-string array, which callers read as no enumeration.
            return ParameterHandler.GetParameterEnumeration(handle) as string[];
        }

        #endregion
    }
}
