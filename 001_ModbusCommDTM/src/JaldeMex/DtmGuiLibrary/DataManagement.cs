namespace JaldeMex.DtmGuiLibrary
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The parameter store of a DTM GUI: one ParameterData per parameter of the DTM, and the
    /// live list of the changed ones.
    /// </summary>
    public class DataManagement
    {
        #region Fields

        private readonly IRuntime runtime;
        private readonly Dictionary<string, ParameterData> parameters = new Dictionary<string, ParameterData>();
        private readonly List<ParameterData> changedParameters = new List<ParameterData>();

        #endregion

        #region Constructor

        public DataManagement(IRuntime runtime, StdDtmFormControl form)
        {
            this.runtime = runtime;
            DtmFormControlObject = form;
            Current = this;
            if (runtime == null)
                return;
            foreach (int handle in runtime.GetParameterHandleList())
            {
                string id = runtime.GetParameterId(handle);
                parameters[id] = new ParameterData(this, handle, id, runtime.GetParameterDataType(handle), runtime.GetParameterLabel(handle), runtime.GetParameterEnumeration(handle), ReadValue(handle));
            }
        }

        #endregion

        #region Properties

        /// <summary>The DataManagement of the form built or shown last.</summary>
        internal static DataManagement Current { get; set; }

        /// <summary>The form that owns this store.</summary>
        public StdDtmFormControl DtmFormControlObject { get; private set; }

        /// <summary>False when an edited value is refused.</summary>
        public bool IsValid
        {
            get { return parameters.Values.All(p => p.StatesOverride == null); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Finds a parameter by its id: null and the parameter, or an ErrorItem and null.
        /// </summary>
        public ErrorItem GetParameterData(string parameterId, out ParameterData data)
        {
            if (parameterId != null && parameters.TryGetValue(parameterId, out data))
                return null;
            data = null;
            return new ErrorItem("Unknown parameter " + parameterId);
        }

        /// <summary>The live list of the parameters whose edited value differs from the last value.</summary>
        public List<ParameterData> GetChangedParameterData()
        {
            return changedParameters;
        }

        /// <summary>
        /// Writes the parameters to the DTM; each written value becomes the last value.
        /// </summary>
        public void ApplyChanges(List<ParameterData> list, out bool sendingSuccess)
        {
            sendingSuccess = true;
            foreach (ParameterData data in list.ToList())
            {
                try
                {
                    runtime.SetParameterValue(data.ParameterHandle, data.GetControlString());
                    data.Applied();
                }
                catch (System.Exception)
                {
                    sendingSuccess = false;
                }
            }
        }

        /// <summary>
        /// Restores every edited or refused value to its last value.
        /// </summary>
        internal void CancelChanges()
        {
            foreach (ParameterData data in parameters.Values.Where(p => p.IsChanged || p.StatesOverride != null).ToList())
            {
                data.SetStatesOverride(null);
                data.SetControlString(data.GetLastValueString());
            }
        }

        internal string ReadValue(int handle)
        {
            object value;
            runtime.GetParameterValue(handle, out value);
            return value == null ? string.Empty : value.ToString();
        }

        internal void ParameterChanged(ParameterData data)
        {
            if (data.IsChanged && !changedParameters.Contains(data))
                changedParameters.Add(data);
            if (!data.IsChanged)
                changedParameters.Remove(data);
            if (DtmFormControlObject != null)
                DtmFormControlObject.DataSetChanged(changedParameters.Count > 0 || !IsValid, IsValid);
        }

        #endregion
    }
}
