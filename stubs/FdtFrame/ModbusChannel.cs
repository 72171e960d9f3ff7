// Stand-in for the communication channel of the Modbus TCP DTM core (MBTCP_Channel of
// MBTCP_InterfacesLib): the child devices with their addresses, user-defined blocks and process
// channels, the message counters, the log file and the debug flag.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using MBTCP_InterfacesLib;

namespace FdtFrame
{
    /// <summary>
    /// The Modbus TCP channel with its child devices.
    /// </summary>
    public class ModbusChannel : MBTCP_Channel
    {
        #region Nested types

        /// <summary>
        /// A child device below the channel.
        /// </summary>
        public class ChildDevice
        {
            public string SystemTag { get; set; }
            public string Name { get; set; }
            public string Vendor { get; set; }
            public string Address { get; set; }
            /// <summary>The user-defined block (XML) of the device.</summary>
            public string UserDefinedBlock { get; set; }
            /// <summary>The data XML of each process channel; channel n is item n-1.</summary>
            public List<string> ChannelData { get; private set; }

            public ChildDevice()
            {
                ChannelData = new List<string>();
            }
        }

        #endregion

        #region Fields

        private const string DefaultVendor = "Generic Modbus TCP";
        private readonly List<ChildDevice> devices = new List<ChildDevice>();
        private bool addressTableInitialized;
        private bool debugMode;
        private StreamWriter logWriter;
        private string logFile;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the channel with three child devices.
        /// </summary>
        public ModbusChannel()
        {
            AddDevice("DEV_1", "Pump station", "192.168.1.11");
            AddDevice("DEV_2", "Valve block", "192.168.1.12");
            AddDevice("DEV_3", "Energy meter", "192.168.1.13");
        }

        #endregion

        #region Properties

        public int Sent { get; private set; }
        public int Received { get; private set; }
        public int Exceptions { get; private set; }
        public int Timeouts { get; private set; }
        public int Connections { get; private set; }

        /// <summary>
        /// The child devices in their order below the channel.
        /// </summary>
        public IList<ChildDevice> Devices
        {
            get { return devices.AsReadOnly(); }
        }


        #endregion

        #region Devices (called by the frame)

        /// <summary>
        /// Adds a child device with a user-defined block and three process channels.
        /// </summary>
        /// <param name="systemTag">The tag; empty gives the next free "DEV_n"</param>
        /// <returns>The system tag of the new device</returns>
        public string AddDevice(string systemTag, string name, string address)
        {
            if (string.IsNullOrEmpty(systemTag))
            {
                int n = devices.Count + 1;
                while (Find("DEV_" + n) != null)
                    n++;
                systemTag = "DEV_" + n;
            }
            if (Find(systemTag) != null)
                throw new ArgumentException("The system tag " + systemTag + " exists already");

            ChildDevice device = new ChildDevice();
            device.SystemTag = systemTag;
            device.Name = name;
            device.Vendor = DefaultVendor;
            device.Address = address;
            device.UserDefinedBlock =
                "<UserDefinedBlock systemTag=\"" + Escape(systemTag) + "\">"
                + "<Block name=\"Inputs\" modbusDataTypes=\"inputRegister\" address=\"0\" quantity=\"2\" />"
                + "<Block name=\"Outputs\" modbusDataTypes=\"holdingRegister\" address=\"100\" quantity=\"1\" />"
                + "</UserDefinedBlock>";
            device.ChannelData.Add(ChannelXml(systemTag, 1, "IN1", "Input register 1", "unsigned", "analog", "WORD",
                "modbusDataTypes=\"inputRegister\" address=\"0\" quantity=\"1\""));
            device.ChannelData.Add(ChannelXml(systemTag, 2, "OUT1", null, "unsigned", "analog", "WORD",
                "modbusDataTypes=\"holdingRegister\" address=\"100\" quantity=\"1\""));
            device.ChannelData.Add(ChannelXml(systemTag, 3, "DI1", "Status bit 3", "bitEnumerator", "discrete", "BOOL",
                "modbusDataTypes=\"inputRegister\" address=\"1\" quantity=\"1\" fdt:bitPosition=\"3\" fdt:bitLength=\"1\""));
            devices.Add(device);
            Console.WriteLine("Channel: device added " + systemTag + " (" + name + ", " + address + ")");
            return systemTag;
        }

        /// <summary>
        /// Gives a child device a new name.
        /// </summary>
        /// <returns>The system tag of the device</returns>
        public string RenameDevice(string systemTag, string newName)
        {
            ChildDevice device = Get(systemTag);
            device.Name = newName;
            Console.WriteLine("Channel: device renamed " + systemTag + " = " + newName);
            return systemTag;
        }

        /// <summary>
        /// Removes a child device.
        /// </summary>
        /// <returns>The system tag of the removed device</returns>
        public string RemoveDevice(string systemTag)
        {
            ChildDevice device = Get(systemTag);
            devices.Remove(device);
            Console.WriteLine("Channel: device removed " + systemTag);
            return systemTag;
        }

        /// <summary>
        /// The address table as the core's P_AddressTable_ID gives it.
        /// </summary>
        public string GetAddressTableXml()
        {
            StringBuilder sb = new StringBuilder("<DeviceList>");
            foreach (ChildDevice device in devices)
            {
                sb.Append("<Device>");
                sb.Append("<Name>").Append(Escape(device.Name)).Append("</Name>");
                sb.Append("<Address>").Append(Escape(device.Address)).Append("</Address>");
                sb.Append("<Systemtag>").Append(Escape(device.SystemTag)).Append("</Systemtag>");
                sb.Append("<Vendor>").Append(Escape(device.Vendor)).Append("</Vendor>");
                sb.Append("</Device>");
            }
            sb.Append("</DeviceList>");
            return sb.ToString();
        }

        #endregion

        #region Counters (called by the frame)

        /// <summary>
        /// Adds to the message counters.
        /// </summary>
        public void BumpCounters(int sent, int received, int exceptions, int timeouts)
        {
            Sent += sent;
            Received += received;
            Exceptions += exceptions;
            Timeouts += timeouts;
            Log("Counters " + GetConnectionCounters());
        }

        /// <summary>
        /// Counts one more accepted connection.
        /// </summary>
        /// <returns>The number of connections</returns>
        public int BumpConnection()
        {
            Connections++;
            Log("Connection accepted, connections " + Connections);
            return Connections;
        }

        #endregion

        #region MBTCP_Channel Members

        public bool IsAddressTableInitialized()
        {
            return addressTableInitialized;
        }

        public bool GetFlagDebugMode()
        {
            return debugMode;
        }

        public void SetFlagDebugMode(bool debugMode)
        {
            this.debugMode = debugMode;
            Console.WriteLine("Channel: debug mode " + debugMode);
        }

        /// <summary>
        /// Writes the address of a child device; an unknown tag throws.
        /// </summary>
        public void SetChildDeviceAddress(string systemTag, string address)
        {
            ChildDevice device = Get(systemTag);
            device.Address = address;
            Console.WriteLine("Channel: SetChildDeviceAddress " + systemTag + " = " + address);
            Log("Address " + systemTag + " = " + address);
        }

        /// <summary>
        /// Takes over the addresses of a DeviceList XML for the devices it names by system tag.
        /// The table counts as initialized once such an XML has been read.
        /// </summary>
        public void InitAddressTable(string addressTable)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.LoadXml(addressTable);
            }
            catch (XmlException exc)
            {
                Console.WriteLine("Channel: InitAddressTable refused: " + exc.Message);
                return;
            }
            foreach (XmlNode node in doc.SelectNodes("/DeviceList/Device"))
            {
                XmlNode tagNode = node.SelectSingleNode("Systemtag");
                XmlNode addressNode = node.SelectSingleNode("Address");
                ChildDevice device = tagNode == null ? null : Find(tagNode.InnerText);
                if (device != null && addressNode != null)
                    device.Address = addressNode.InnerText;
            }
            addressTableInitialized = true;
            Console.WriteLine("Channel: InitAddressTable " + addressTable);
        }

        public int GetLogStatus()
        {
            return logWriter == null ? 0 : 1;
        }

        public string GetConnectionCounters()
        {
            return "M:" + Sent + ":" + Received + ":" + Exceptions + ":" + Timeouts + ":" + Connections;
        }

        /// <summary>
        /// Mode above 0 opens the file (a new file overwrites; the open file stays open) and logs
        /// into it; mode 0 closes it. Returns 1, or 0 when the file cannot be opened.
        /// </summary>
        public int SetLogging(string logFile, short logMode)
        {
            Console.WriteLine("Channel: SetLogging " + logFile + " mode " + logMode);
            if (logMode <= 0)
            {
                CloseLog();
                return 1;
            }
            if (logWriter != null && string.Equals(Path.GetFullPath(logFile), Path.GetFullPath(this.logFile), StringComparison.Ordinal))
            {
                Log("Logging mode " + logMode);
                return 1;
            }
            CloseLog();
            try
            {
                logWriter = new StreamWriter(logFile, false);
                logWriter.AutoFlush = true;
            }
            catch (Exception exc)
            {
                logWriter = null;
                Console.WriteLine("Channel: log file could not be opened: " + exc.Message);
                return 0;
            }
            this.logFile = logFile;
            logWriter.WriteLine("Modbus TCP channel log, mode " + logMode + ", started " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            return 1;
        }

        public void ResetCounters()
        {
            Sent = 0;
            Received = 0;
            Exceptions = 0;
            Timeouts = 0;
            Console.WriteLine("Channel: ResetCounters");
            Log("Counters reset " + GetConnectionCounters());
        }

        /// <summary>
        /// The user-defined block (XML) of a child device.
        /// </summary>
        public string GetParameter(string systemTag)
        {
            return Get(systemTag).UserDefinedBlock;
        }

        public int GetChannels(string systemTag)
        {
            return Get(systemTag).ChannelData.Count;
        }

        /// <summary>
        /// The data XML of process channel channelNumber (1-based) of a child device.
        /// </summary>
        public string GetChannelData(string systemTag, int channelNumber)
        {
            List<string> channels = Get(systemTag).ChannelData;
            if (channelNumber < 1 || channelNumber > channels.Count)
                throw new ArgumentOutOfRangeException("channelNumber", channelNumber, "Unknown process channel");
            return channels[channelNumber - 1];
        }

        #endregion

        #region Helpers

        private ChildDevice Find(string systemTag)
        {
            return devices.Find(d => d.SystemTag == systemTag);
        }

        private ChildDevice Get(string systemTag)
        {
            ChildDevice device = Find(systemTag);
            if (device == null)
                throw new ArgumentException("Unknown system tag " + systemTag);
            return device;
        }

        /// <summary>
        /// The data XML of one process channel: an FDTChannel with its ModbusAccessData.
        /// </summary>
        private static string ChannelXml(string systemTag, int number, string name, string descriptor, string dataType, string signalType, string iecDataType, string accessAttributes)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<FDTChannel xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\"");
            sb.Append(" fdt:tag=\"").Append(Escape(systemTag + "_" + name)).Append("\"");
            sb.Append(" fdt:id=\"").Append(Escape(systemTag + "_CH" + number)).Append("\"");
            if (descriptor != null)
                sb.Append(" fdt:descriptor=\"").Append(Escape(descriptor)).Append("\"");
            sb.Append(" fdt:dataType=\"").Append(dataType).Append("\"");
            sb.Append(" fdt:signalType=\"").Append(signalType).Append("\"");
            sb.Append(" iecDataType=\"").Append(iecDataType).Append("\">");
            sb.Append("<ModbusAccessData ").Append(accessAttributes).Append(" />");
            sb.Append("</FDTChannel>");
            return sb.ToString();
        }

        private static string Escape(string text)
        {
            return System.Security.SecurityElement.Escape(text ?? string.Empty);
        }

        private void Log(string line)
        {
            if (logWriter != null)
                logWriter.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + line);
        }

        private void CloseLog()
        {
            if (logWriter != null)
            {
                logWriter.WriteLine("Logging stopped " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                logWriter.Dispose();
                logWriter = null;
            }
        }

        #endregion
    }
}
