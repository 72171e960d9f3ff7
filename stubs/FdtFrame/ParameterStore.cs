// Part of the DTM core stand-ins (the COM objects behind ISFDTTEMPLATE4Lib): the parameters of a
// core, served to the GUI through IisFdtParameterHandler4.
using System;
using System.Collections.Generic;
using ISFDTTEMPLATE4Lib;

namespace FdtFrame
{
    /// <summary>
    /// The parameters of a core stand-in: id, data type, label, enumeration and a text value. The
    /// handle of a parameter is its 1-based position in the list.
    /// </summary>
    public abstract class ParameterStore : IisFdtParameterHandler4
    {
        #region Nested types

        /// <summary>
        /// One parameter of the core.
        /// </summary>
        protected class Parameter
        {
            public string Id;
            public string DataType;
            public string Label;
            public string[] Enumeration;
            public string Value;
            /// <summary>The check of a value to be written; null takes every value.</summary>
            public Func<string, bool> Accepts;
        }

        #endregion

        #region Fields

        protected readonly List<Parameter> parameters = new List<Parameter>();

        #endregion

        #region IisFdtParameterHandler4 Members

        public object GetParameterHandleList()
        {
            int[] handles = new int[parameters.Count];
            for (int i = 0; i < handles.Length; i++)
            {
                handles[i] = i + 1;
            }
            return handles;
        }

        /// <summary>
        /// The handle of a parameter id; 0 when the id is unknown.
        /// </summary>
        public int GetParameterHandle(string parameterId)
        {
            int index = parameters.FindIndex(p => p.Id == parameterId);
            return index + 1;
        }

        public string GetParameterId(int handle)
        {
            return Get(handle).Id;
        }

        public string GetParameterDataType(int handle)
        {
            return Get(handle).DataType;
        }

        public string GetParameterLabel(int handle)
        {
            return Get(handle).Label;
        }

        public object GetParameterEnumeration(int handle)
        {
            string[] enumeration = Get(handle).Enumeration;
            return enumeration == null ? null : (string[])enumeration.Clone();
        }

        public virtual string GetParameterValue(int handle)
        {
            return Get(handle).Value;
        }

        /// <summary>
        /// Stores the value; returns 1 when written, 0 for an unknown handle or a value the
        /// parameter does not accept.
        /// </summary>
        public int SetParameterValue(int handle, string value)
        {
            if (handle < 1 || handle > parameters.Count)
            {
                Console.WriteLine("SetParameterValue unknown handle " + handle);
                return 0;
            }
            Parameter parameter = parameters[handle - 1];
            if (parameter.Accepts != null && !parameter.Accepts(value))
            {
                Console.WriteLine("SetParameterValue " + parameter.Id + " = " + value + " refused");
                return 0;
            }
            parameter.Value = value;
            Console.WriteLine("SetParameterValue " + parameter.Id + " = " + value);
            return 1;
        }

        #endregion

        #region Helpers

        protected Parameter Get(int handle)
        {
            if (handle < 1 || handle > parameters.Count)
                throw new ArgumentOutOfRangeException("handle", handle, "Unknown parameter handle");
            return parameters[handle - 1];
        }

        protected Parameter Find(string parameterId)
        {
            return parameters.Find(p => p.Id == parameterId);
        }

        #endregion
    }
}
