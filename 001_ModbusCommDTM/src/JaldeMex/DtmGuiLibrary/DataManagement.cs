namespace JaldeMex.DtmGuiLibrary
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>Maps parameter ids to handles.</summary>
    public interface IParameterInfo
    {
        void GetParameterHandle(string parameterId, out int handle);
    }

    /// <summary>Gives the current values of the parameters, boxed in their data types.</summary>
    public interface IParameterValue
    {
        void GetParameterValue(int handle, out object value);
    }

    /// <summary>
    /// The parameter store of a DTM GUI: one ParameterData per parameter of the DTM, and the
    /// live list of the changed ones.
    /// </summary>
    public class DataManagement : IParameterInfo, IParameterValue
    {
        #region Fields

        private IRuntime runtime;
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

        /// <summary>Maps parameter ids to handles.</summary>
        public IParameterInfo IParameterInfo
        {
            get { return this; }
        }

        /// <summary>Gives the current values of the parameters.</summary>
        public IParameterValue IParameterValue
        {
            get { return this; }
        }

        /// <summary>Changes kept outside the parameters (such as edited addresses) that Apply also writes.</summary>
        internal bool HasOtherChanges { get; set; }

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

        /// <summary>
        /// Finds a parameter by its handle: null and the parameter, or an ErrorItem and null.
        /// </summary>
        public ErrorItem GetParameterData(int handle, out ParameterData data)
        {
            data = parameters.Values.FirstOrDefault(p => p.ParameterHandle == handle);
            return data == null ? new ErrorItem("Unknown parameter handle " + handle) : null;
        }

        /// <summary>The handle of a parameter id; 0 when the id is unknown.</summary>
        public void GetParameterHandle(string parameterId, out int handle)
        {
            ParameterData data;
            GetParameterData(parameterId, out data);
            handle = data == null ? 0 : data.ParameterHandle;
        }

        /// <summary>The current (edited) value of a parameter, boxed in its data type; null when unknown.</summary>
        public void GetParameterValue(int handle, out object value)
        {
            ParameterData data;
            GetParameterData(handle, out data);
            value = data == null ? null : data.GetRawValue();
        }

        /// <summary>The edited values become the last values.</summary>
        public void ResetChangedParameterData()
        {
            foreach (ParameterData data in changedParameters.ToList())
            {
                data.Applied();
            }
        }

        /// <summary>Refreshes the controls bound to a parameter.</summary>
        public void UpdateDisplayControls(int handle)
        {
            ParameterData data;
            if (GetParameterData(handle, out data) == null)
                data.RefreshControls();
        }

        /// <summary>Works on another runtime; the refused values are dropped.</summary>
        internal void SetRuntime(IRuntime runtime)
        {
            this.runtime = runtime;
            foreach (ParameterData data in parameters.Values)
            {
                data.SetStatesOverride(null);
            }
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
            NotifyForm();
        }

        /// <summary>
        /// Tells the form whether the data set is modified (changed parameters, other pending
        /// changes or a refused value) and valid.
        /// </summary>
        internal void NotifyForm()
        {
            if (DtmFormControlObject != null)
                DtmFormControlObject.DataSetChanged(changedParameters.Count > 0 || HasOtherChanges || !IsValid, IsValid);
        }

        #endregion
    }
}
