namespace JaldeMex.DtmGuiLibrary
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    /// <summary>
    /// One parameter of the DTM: its last value (read from or applied to the DTM) and the value
    /// edited in the GUI, as text.
    /// </summary>
    public class ParameterData
    {
        #region Fields

        private readonly DataManagement manager;
        private readonly string dataType;
        private readonly string label;
        private readonly string[] enumeration;
        private string lastValue;
        private string controlValue;
        private readonly List<dc> controls = new List<dc>();

        #endregion

        #region Constructor

        internal ParameterData(DataManagement manager, int handle, string parameterId, string dataType, string label, string[] enumeration, string value)
        {
            this.manager = manager;
            ParameterHandle = handle;
            ParameterID = parameterId;
            this.dataType = dataType;
            Dtd = new Dtd(dataType);
            this.label = label;
            this.enumeration = enumeration;
            lastValue = value;
            controlValue = value;
        }

        #endregion

        #region Properties

        public int ParameterHandle { get; private set; }

        public string ParameterID { get; private set; }

        /// <summary>The data type of the parameter.</summary>
        public Dtd Dtd { get; private set; }

        /// <summary>The override that marks the edited value invalid, null when it is valid.</summary>
        public StatesOverride StatesOverride { get; private set; }

        /// <summary>The enumeration as "value=text" entries, null when the parameter has none.</summary>
        internal string[] Enumeration
        {
            get { return enumeration; }
        }

        internal bool IsChanged
        {
            get { return controlValue != lastValue; }
        }

        #endregion

        #region Methods

        /// <summary>The edited value; an unchanged parameter gives the value the DTM holds now.</summary>
        public string GetControlString()
        {
            if (!IsChanged)
                lastValue = controlValue = manager.ReadValue(ParameterHandle);
            return controlValue;
        }

        public string GetLastValueString()
        {
            return lastValue;
        }

        public string GetLabel()
        {
            return label;
        }

        /// <summary>
        /// Stores the edited value, marks the parameter changed (or unchanged when it equals the
        /// last value), refreshes the bound controls and tells the form.
        /// </summary>
        public void SetControlString(string value)
        {
            controlValue = value;
            manager.ParameterChanged(this);
            RefreshControls();
        }

        public void SetStatesOverride(StatesOverride statesOverride)
        {
            StatesOverride = statesOverride;
            manager.ParameterChanged(this);
        }

        /// <summary>
        /// Reads the value of the DTM again; an edited value is kept.
        /// </summary>
        public void UpdateValueImage()
        {
            string value = manager.ReadValue(ParameterHandle);
            if (!IsChanged)
            {
                controlValue = value;
            }
            lastValue = value;
            manager.ParameterChanged(this);
            RefreshControls();
        }

        /// <summary>
        /// Reads the value again, as UpdateValueImage; the parameters of a DTM here have no
        /// dependants.
        /// </summary>
        public void UpdateValueImageDeep()
        {
            UpdateValueImage();
        }

        /// <summary>The value of GetControlString boxed in the data type; the text when it does not convert.</summary>
        public object GetRawValue()
        {
            string value = GetControlString();
            try
            {
                return ToTypedValue(dataType, value);
            }
            catch (Exception)
            {
                return value;
            }
        }

        /// <summary>
        /// True when the text converts into the data type of the parameter.
        /// </summary>
        internal bool IsValidText(string text)
        {
            if (enumeration != null)
                return Array.Exists(enumeration, entry => entry.Split('=')[0] == text);
            try
            {
                ToTypedValue(dataType, text);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal void Applied()
        {
            lastValue = controlValue;
            manager.ParameterChanged(this);
        }

        internal void AddControl(dc control)
        {
            if (!controls.Contains(control))
                controls.Add(control);
        }

        internal void RefreshControls()
        {
            foreach (dc control in controls.ToArray())
            {
                control.UpdateValue();
            }
        }

        /// <summary>
        /// Converts a value text into its data type: Boolean, Int16, UInt16, Int32, UInt32,
        /// UInt64 or, for any other type, the text itself.
        /// </summary>
        public static object ToTypedValue(string dataType, string text)
        {
            switch (dataType)
            {
                case "Boolean":
                    return bool.Parse(text);
                case "Int16":
                    return short.Parse(text, CultureInfo.InvariantCulture);
                case "UInt16":
                    return ushort.Parse(text, CultureInfo.InvariantCulture);
                case "Int32":
                    return int.Parse(text, CultureInfo.InvariantCulture);
                case "UInt32":
                    return uint.Parse(text, CultureInfo.InvariantCulture);
                case "UInt64":
                    return ulong.Parse(text, CultureInfo.InvariantCulture);
                default:
                    return text;
            }
        }

        #endregion
    }

    /// <summary>
    /// The data type of a parameter.
    /// </summary>
    public class Dtd
    {
        public Dtd(string dataType)
        {
            switch (dataType)
            {
                case "Int16":
                case "UInt16":
                    BitSize = 16;
                    break;
                case "Int32":
                case "UInt32":
                    BitSize = 32;
                    break;
                case "UInt64":
                    BitSize = 64;
                    break;
            }
        }

        /// <summary>The width of an integer type in bits; 0 for other types.</summary>
        public int BitSize { get; private set; }
    }
}
