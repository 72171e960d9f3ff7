namespace JaldeMex.DtmGuiLibrary
{
    using System.Collections.Generic;

    /// <summary>
    /// What the DTM core hands to its GUI: the DTM object and the access to its parameters.
    /// </summary>
    public interface IRuntime : IErrorOutput
    {
        Jigfdt.Fdt100.IDtm GetDtmInterface();

        object GetFdtContainerInterface();

        object GetFunctionCall();

        int GetInvokeId();

        bool SystemParameterForGuiEnabled { get; }

        /// <summary>The handles of all parameters of the DTM.</summary>
        IEnumerable<int> GetParameterHandleList();

        /// <summary>The handle of a parameter id; 0 when the id is unknown.</summary>
        void GetParameterHandle(string parameterId, out int handle);

        /// <summary>The current value of a parameter, boxed in its data type.</summary>
        void GetParameterValue(int handle, out object value);

        void SetParameterValue(int handle, string value);

        string GetParameterId(int handle);

        string GetParameterDataType(int handle);

        string GetParameterLabel(int handle);

        /// <summary>The enumeration of a parameter as "value=text" entries, null when it has none.</summary>
        string[] GetParameterEnumeration(int handle);
    }

    /// <summary>
    /// A message to the user, shown through the frame.
    /// </summary>
    public interface IErrorOutput
    {
        /// <summary>Shows a message; buttons and icon are the MB_ values (0 = OK, 48 = warning).</summary>
        void ErrorOutput(string message, string title, int buttons, int icon);
    }

    /// <summary>
    /// Implemented by GUIs that can switch their language while they are shown.
    /// </summary>
    public interface IOnTheFlyLocalization
    {
        bool UpdateLanguage();
    }
}
