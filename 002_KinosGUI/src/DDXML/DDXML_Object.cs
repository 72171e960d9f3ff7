#region Using directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

#endregion

namespace DDXML_V39
{
    /// <summary>
    /// The device description (DDXML) of the DTM: its parameters and, per KCF version, the tree
    /// of parameter groups the screens read. The file is plain XML:
    /// <code>
    /// &lt;DDXML&gt;
    ///   &lt;parameters&gt;
    ///     &lt;parameter uniqueID="P_x" label="..." dataType="UInt16" default="0" min="0" max="9"&gt;
    ///       &lt;enumEntry value="0" text="..." /&gt;
    ///     &lt;/parameter&gt;
    ///   &lt;/parameters&gt;
    ///   &lt;parameterGroupList kcfVersion="V1"&gt;
    ///     &lt;parameterGroup uniqueID="G_x" label="..."&gt;
    ///       &lt;parameterRef uniqueIDRef="P_x" /&gt;
    ///       &lt;parameterGroup ...&gt; (child groups) &lt;/parameterGroup&gt;
    ///     &lt;/parameterGroup&gt;
    ///   &lt;/parameterGroupList&gt;
    ///   &lt;parameterGroupList kcfVersion="V2"&gt; ... &lt;/parameterGroupList&gt;
    /// &lt;/DDXML&gt;
    /// </code>
    /// </summary>
    public class DDXML_Object
    {
        #region Fields

        /// <summary>
        /// Every parameter of the device, in file order.
        /// </summary>
        public List<parameter> parameterList = new List<parameter>();

        /// <summary>
        /// The group trees in file order: [0] is the KCF V1 layout, [1] the KCF V2 layout.
        /// </summary>
        public List<ParameterGroupListElement> parameterGroupListList = new List<ParameterGroupListElement>();

        private readonly Dictionary<string, parameter> parametersById = new Dictionary<string, parameter>();

        #endregion

        #region Constructor

        /// <summary>
        /// Reads the DDXML file. Throws when the file is missing or is no XML.
        /// </summary>
        /// <param name="fullPath">path of the DDXML file</param>
        public DDXML_Object(string fullPath)
        {
            XElement root = XDocument.Load(fullPath).Root;

            XElement parametersElement = root.Element("parameters");
            if (parametersElement != null)
            {
                foreach (XElement element in parametersElement.Elements("parameter"))
                {
                    parameter item = new parameter(element);
                    parametersById.Add(item.uniqueID, item);
                    parameterList.Add(item);
                }
            }

            foreach (XElement element in root.Elements("parameterGroupList"))
            {
                parameterGroupListList.Add(new ParameterGroupListElement(element));
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The parameter with this id, null when the DDXML does not declare it.
        /// </summary>
        public parameter GetParameter(string uniqueID)
        {
            parameter item;
            if (uniqueID != null && parametersById.TryGetValue(uniqueID, out item))
            {
                return item;
            }
            return null;
        }

        internal static string Attribute(XElement element, string name)
        {
            XAttribute attribute = element.Attribute(name);
            return attribute == null ? null : attribute.Value;
        }

        #endregion
    }

    /// <summary>
    /// One group tree of the DDXML (the layout of one KCF version).
    /// </summary>
    public class ParameterGroupListElement
    {
        /// <summary>The KCF version of the layout ("V1", "V2").</summary>
        public string kcfVersion;

        /// <summary>The top-level groups of the tree, in file order.</summary>
        public parameterGroup[] rootGroups;

        internal ParameterGroupListElement(XElement element)
        {
            kcfVersion = DDXML_Object.Attribute(element, "kcfVersion");
            rootGroups = element.Elements("parameterGroup").Select(e => new parameterGroup(e)).ToArray();
        }
    }

    /// <summary>
    /// A group of parameters: its references in file order and its child groups.
    /// </summary>
    public class parameterGroup
    {
        public string uniqueID;
        public string label;
        public parameterRef[] parameterRef;
        /// <summary>The child groups, in file order.</summary>
        public parameterGroup[] childGroups;

        internal parameterGroup(XElement element)
        {
            uniqueID = DDXML_Object.Attribute(element, "uniqueID");
            label = DDXML_Object.Attribute(element, "label") ?? uniqueID;
            parameterRef = element.Elements("parameterRef").Select(e => new parameterRef(e)).ToArray();
            childGroups = element.Elements("parameterGroup").Select(e => new parameterGroup(e)).ToArray();
        }
    }

    /// <summary>
    /// A reference from a group to a parameter.
    /// </summary>
    public class parameterRef
    {
        public string uniqueIDRef;

        internal parameterRef(XElement element)
        {
            uniqueIDRef = DDXML_Object.Attribute(element, "uniqueIDRef");
        }
    }

    /// <summary>
    /// One entry of the enumeration of a parameter.
    /// </summary>
    public class enumEntry
    {
        public string value;
        public string text;
    }

    /// <summary>
    /// One parameter of the device: id, English label, data type (String, Boolean, Int16, UInt16,
    /// Int32, UInt32, UInt64), default value (as text), and a range or an enumeration.
    /// </summary>
    public class parameter
    {
        #region Fields

        public string uniqueID;
        public string label;
        public string dataType;
        public string defaultValue;
        /// <summary>The smallest allowed value, null when the DDXML gives none.</summary>
        public string min;
        /// <summary>The largest allowed value, null when the DDXML gives none.</summary>
        public string max;
        /// <summary>The allowed values with their texts; empty when the parameter has none.</summary>
        public enumEntry[] enumeration;

        #endregion

        #region Constructor

        internal parameter(XElement element)
        {
            uniqueID = DDXML_Object.Attribute(element, "uniqueID");
            label = DDXML_Object.Attribute(element, "label") ?? uniqueID;
            dataType = DDXML_Object.Attribute(element, "dataType") ?? "String";
            defaultValue = DDXML_Object.Attribute(element, "default") ?? string.Empty;
            min = DDXML_Object.Attribute(element, "min");
            max = DDXML_Object.Attribute(element, "max");
            enumeration = element.Elements("enumEntry").Select(e => new enumEntry { value = DDXML_Object.Attribute(e, "value"), text = DDXML_Object.Attribute(e, "text") }).ToArray();
        }

        #endregion

        #region Methods

        /// <summary>
        /// True when the text is a value of the data type, inside min..max, and one of the
        /// enumeration values when there is an enumeration.
        /// </summary>
        public bool IsValidValue(string text)
        {
            if (text == null)
            {
                return false;
            }
            if (enumeration.Length > 0 && !enumeration.Any(e => e.value == text))
            {
                return false;
            }

            decimal lowest;
            decimal highest;
            switch (dataType)
            {
                case "String":
                    return true;
                case "Boolean":
                    bool boolValue;
                    return bool.TryParse(text, out boolValue);
                case "Int16":
                    lowest = short.MinValue;
                    highest = short.MaxValue;
                    break;
                case "UInt16":
                    lowest = ushort.MinValue;
                    highest = ushort.MaxValue;
                    break;
                case "Int32":
                    lowest = int.MinValue;
                    highest = int.MaxValue;
                    break;
                case "UInt32":
                    lowest = uint.MinValue;
                    highest = uint.MaxValue;
                    break;
                case "UInt64":
                    lowest = ulong.MinValue;
                    highest = ulong.MaxValue;
                    break;
                default:
                    return false;
            }

            decimal number;
            if (!decimal.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out number))
            {
                return false;
            }
            if (number < lowest || number > highest)
            {
                return false;
            }
            if (min != null && number < decimal.Parse(min, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture))
            {
                return false;
            }
            if (max != null && number > decimal.Parse(max, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture))
            {
                return false;
            }
            return true;
        }

        #endregion
    }
}
