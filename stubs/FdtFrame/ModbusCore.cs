// Stand-in for the Modbus TCP communication DTM core (a COM object behind MBTCP_InterfacesLib and
// ISFDTTEMPLATE4Lib): holds its parameters in memory and hands out its channel and its frame.
using System;
using System.Collections.Generic;
using System.IO;
using ISFDTTEMPLATE4Lib;
using MBTCP_InterfacesLib;

namespace FdtFrame
{
    /// <summary>
    /// The Modbus TCP DTM core: parameters with id, handle, data type, label, enumeration and a
    /// text value; the communication channel; the frame that hosts it.
    /// </summary>
    public class ModbusCore : ParameterStore, Jigfdt.Fdt100.IDtm, IMBTCP_Core, IisFdtBaseDTM
    {
        #region Fields

        private readonly object fdtContainer;
        private readonly ModbusChannel channel;
        private readonly string systemTag;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the core with its default parameters.
        /// </summary>
        /// <param name="fdtContainer">The frame that hosts the core</param>
        /// <param name="channel">The communication channel of the core</param>
        /// <param name="systemTag">The system tag the frame gave the core</param>
        public ModbusCore(object fdtContainer, ModbusChannel channel, string systemTag = "MBTCP_1")
        {
            this.fdtContainer = fdtContainer;
            this.channel = channel;
            this.systemTag = systemTag;
            PrivateDialogEnabled = 1;
            GuiFunctionEnabled = true;

            string installPath = Path.GetDirectoryName(typeof(ModbusCore).Assembly.Location) + "/";
            string logFile = Path.Combine(Path.GetTempPath(), "ModbusTCP.log");

            Add("P_InstallPath_ID", "String", "Installation path", null, installPath);
            Add("P_FlagSilentMode_ID", "Boolean", "Silent mode", null, "False");
            Add("P_FlagScanTab_ID", "Boolean", "Scan range tab", null, "True");
            Add("P_Timeout_ID", "UInt16", "Timeout [ms]", null, "1000");
            Add("P_RetryNb_ID", "Enum", "Number of retries", new string[] { "0=0", "1=1", "2=2", "3=3", "4=4", "5=5" }, "3");
            Add("P_LogFile_ID", "String", "Log file", null, logFile);
            Add("P_LogMode_ID", "Enum", "Logging mode", new string[] { "0=Off", "1=Errors", "2=All messages" }, "0");
            Add("P_AddressTable_ID", "String", "Address table", null, string.Empty);
            Add("P_TargetNetwork_ID", "String", "Target network", null, "192.168.1.0");
            Add("P_ScanConfiguration_ID", "String", "Scan range", null, "R;1;10;");
        }

        #endregion

        #region Properties

        /// <summary>
        /// What IsPrivateDialogEnabled returns: 1 lets the GUI open its own message boxes.
        /// </summary>
        public int PrivateDialogEnabled { get; set; }

        /// <summary>
        /// The last value given to EnableGUIFunction; true while no GUI holds it off.
        /// </summary>
        public bool GuiFunctionEnabled { get; private set; }

        /// <summary>
        /// The communication channel of the core.
        /// </summary>
        public ModbusChannel Channel
        {
            get { return channel; }
        }

        #endregion

        #region IMBTCP_Core Members

        public int IsPrivateDialogEnabled()
        {
            return PrivateDialogEnabled;
        }

        public void EnableGUIFunction(bool enable)
        {
            GuiFunctionEnabled = enable;
            Console.WriteLine("EnableGUIFunction " + enable);
        }

        public string GetDTMVersion()
        {
            return "Modbus TCP DTM 1.0.0 (stand-in)";
        }

        public object GetFDTContainer()
        {
            return fdtContainer;
        }

        public object GetCommChannel()
        {
            return channel;
        }

        #endregion

        #region IisFdtBaseDTM Members

        public string GetSystemTag()
        {
            return systemTag;
        }

        #endregion

        #region IisFdtParameterHandler4 Members

        /// <summary>
        /// The value as text. The address table is built from the channel's devices on every read.
        /// </summary>
        public override string GetParameterValue(int handle)
        {
            Parameter parameter = Get(handle);
            if (parameter.Id == "P_AddressTable_ID")
                return channel.GetAddressTableXml();
            return parameter.Value;
        }

        #endregion

        #region Helpers

        private void Add(string id, string dataType, string label, string[] enumeration, string value)
        {
            Parameter parameter = new Parameter();
            parameter.Id = id;
            parameter.DataType = dataType;
            parameter.Label = label;
            parameter.Enumeration = enumeration;
            parameter.Value = value;
            parameters.Add(parameter);
        }

        #endregion
    }
}
