// Stand-in for the Kinos DTM core (a COM object behind KINOSDTMLib and ISFDTTEMPLATE4Lib): its
// parameters read from the DDXML that ships with KinosGUI, the IKinos members, and one connection
// whose Modbus service reaches the Kinos device stand-in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ISFDTTEMPLATE4Lib;
using KINOSDTMLib;

namespace FdtFrame
{
    /// <summary>
    /// The Kinos DTM core: the DDXML parameters with id, handle, data type, label, enumeration and a
    /// text value; the IKinos members with their state; one connection (index 0) to the device.
    /// </summary>
    public class KinosCore : ParameterStore, Jigfdt.Fdt100.IDtm, IKinos, IisFdtBaseDTM, IisFdtConnectionManagement
    {
        #region Constants

        /// <summary>The file name of the DDXML, in DdxmlFolder.</summary>
        public const string DdxmlFileName = "Kinos.ddxml";

        /// <summary>
        /// The identification cards of KCF V2: the remote's and each base's. The fields of a card
        /// are the parameters of the V2 DDXML group ExtId_{card}_ID, in card order; its CRC is the
        /// parameter P_ExtId_{card}_Card_CRC_ID.
        /// </summary>
        public static readonly string[] IdentityCards = { "Remote", "Base1", "Base2" };

        /// <summary>The bytes a card CRC covers: the card's fields, then zeros.</summary>
        public const int IdentityCardBytes = 168;

        /// <summary>
        /// The example values of the card fields (by the field's id without P_ExtId_{card}_):
        /// versions, radio ids, CRCs, brand label and signatures as a device holds them.
        /// </summary>
        private static readonly Dictionary<string, ulong> IdentityCardExample = new Dictionary<string, ulong>
        {
            { "HW_Version_ID", 0x0012 },
            { "FW_Version_ID", 0x00000201 },
            { "FW_Version_2_ID", 0x000C },
            { "BLEID_ID", 0x2A5B7C10 },
            { "BLEID_2_ID", 0xE4D1 },
            { "FWCRC_ID", 0x5A3C96E1D2B48710 },
            { "MainLoaderVersion_ID", 0x00000100 },
            { "MainLoaderVersion_2_ID", 0x0003 },
            { "MainLoaderCRC_ID", 0x1F2E3D4C5B6A7980 },
            { "RadioStack_Version_ID", 0x00000500 },
            { "RadioStack_Version_2_ID", 0x0001 },
            { "BRANDLABEL_ID", 0x0001 },
            { "DATASIG_ID", 0x3A70 },
            { "HEADERSIG_ID", 0x1C20 },
            { "PROJECTSIG_ID", 0x0450 }
        };

        #endregion

        #region Fields

        private readonly object fdtContainer;
        private readonly string systemTag;
        private readonly KinosModbusService connection;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the core with the DDXML's parameters at their defaults, P_DdXmlFileName =
        /// DdxmlFileName and P_DeviceName = the device's model. The data set is locked (see
        /// DataSetLocked) and the connection is closed.
        /// </summary>
        /// <param name="fdtContainer">The frame that hosts the core</param>
        /// <param name="device">The device behind the core's connection</param>
        /// <param name="ddxmlFolder">The folder of the DDXML; null gives DefaultDdxmlFolder</param>
        /// <param name="systemTag">The system tag the frame gave the core</param>
        public KinosCore(object fdtContainer, KinosDevice device, string ddxmlFolder = null, string systemTag = "Kinos_1")
        {
            if (device == null)
                throw new ArgumentNullException("device");
            this.fdtContainer = fdtContainer;
            this.systemTag = systemTag;
            Device = device;
            DdxmlFolder = ddxmlFolder ?? DefaultDdxmlFolder;
            Ddxml = new DDXML_V39.DDXML_Object(Path.Combine(DdxmlFolder, DdxmlFileName));
            foreach (DDXML_V39.parameter definition in Ddxml.parameterList)
            {
                Parameter parameter = new Parameter();
                parameter.Id = definition.uniqueID;
                parameter.DataType = definition.dataType;
                parameter.Label = definition.label;
                parameter.Enumeration = definition.enumeration.Length == 0 ? null : definition.enumeration.Select(e => e.value + "=" + e.text).ToArray();
                parameter.Value = definition.defaultValue;
                parameter.Accepts = definition.IsValidValue;
                parameters.Add(parameter);
            }
            Find("P_DdXmlFileName").Value = DdxmlFileName;
            Find("P_DeviceName").Value = device.Model;

            DataSetLocked = true;
            FirmwarePackagePasswords = new List<string> { "Kinos-FW-2", "Kinos-FW-1" };
            connection = new KinosModbusService(device, systemTag + "_Connection_0");
        }

        #endregion

        #region Properties

        /// <summary>
        /// The DDXML folder beside KinosGUI.dll.
        /// </summary>
        public static string DefaultDdxmlFolder
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(JaldeMex.DtmGuiLibrary.StandardGUI).Assembly.Location), "DDXML"); }
        }

        /// <summary>
        /// The folder the parameters were read from. The frame announces it to the GUI as the
        /// registry value DDXMLPath; null makes the frame remove that value.
        /// </summary>
        public string DdxmlFolder { get; set; }

        /// <summary>The DDXML the parameters were read from.</summary>
        public DDXML_V39.DDXML_Object Ddxml { get; private set; }

        /// <summary>The device behind the connection.</summary>
        public KinosDevice Device { get; private set; }

        /// <summary>The connection (index 0) and its Modbus service.</summary>
        public KinosModbusService Connection
        {
            get { return connection; }
        }

        /// <summary>True while the DTM is online (set by SetOnline).</summary>
        public bool IsOnline { get; private set; }

        /// <summary>
        /// What CheckIfDataSetIsLocked gives ("true"/"false"). The GUI disables itself on a user
        /// level change unless the data set is locked, so true (the start value) keeps it usable.
        /// </summary>
        public bool DataSetLocked { get; set; }

        /// <summary>
        /// The state of the core's state thread: true after FirmwareUpdateStopThread(1), false
        /// again after FirmwareUpdateStopThread(0).
        /// </summary>
        public bool StateThreadStopped { get; private set; }

        /// <summary>
        /// The passwords GetFirmwarePackageInfo gives, by index: the zip password of the current
        /// firmware packages ("Kinos-FW-2"), then that of the packages before ("Kinos-FW-1").
        /// </summary>
        public List<string> FirmwarePackagePasswords { get; set; }

        /// <summary>How often NotifyFrameAboutDisconnection was called.</summary>
        public int DisconnectionNotifications { get; private set; }

        /// <summary>
        /// When not null, KCFVersionChanged refuses every change with this error text.
        /// </summary>
        public string KcfVersionChangeRefusal { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// The core goes online (opens its connection) or offline (closes it).
        /// </summary>
        public void SetOnline(bool online)
        {
            IsOnline = online;
            connection.IsOpen = online;
        }

        /// <summary>
        /// Removes a parameter (to set up a core that lacks it); later handles move down by one.
        /// </summary>
        /// <returns>True when the parameter existed</returns>
        public bool RemoveParameter(string parameterId)
        {
            return parameters.RemoveAll(p => p.Id == parameterId) > 0;
        }

        /// <summary>
        /// Fills the identification cards as the device reports them: each field of a card gets an
        /// example value (a base card's Card_Size its size in bytes; the values of one card differ
        /// from the other cards' by the card's index in IdentityCards), and the card's CRC parameter
        /// the card's IdentityCardCrc.
        /// </summary>
        /// <param name="wrongCrcCard">The card (one of IdentityCards) whose stored CRC is made not
        /// to match (its bits inverted); null for none</param>
        public void FillIdentityCards(string wrongCrcCard = null)
        {
            for (int card = 0; card < IdentityCards.Length; card++)
            {
                string prefix = "P_ExtId_" + IdentityCards[card] + "_";
                List<Parameter> fields = CardFields(IdentityCards[card]);
                foreach (Parameter field in fields)
                {
                    string name = field.Id.Substring(prefix.Length);
                    ulong value = name == "Card_Size_ID" ? (ulong)fields.Sum(f => BitSize(f) / 8) : IdentityCardExample[name] + (ulong)card;
                    field.Value = value.ToString(CultureInfo.InvariantCulture);
                }
                ushort crc = IdentityCardCrc(IdentityCards[card]);
                if (IdentityCards[card] == wrongCrcCard)
                    crc ^= 0xFFFF;
                Find(prefix + "Card_CRC_ID").Value = crc.ToString(CultureInfo.InvariantCulture);
            }
            Console.WriteLine("Identity cards filled" + (wrongCrcCard == null ? string.Empty : ", " + wrongCrcCard + " CRC wrong"));
        }

        /// <summary>
        /// The CRC-16/MODBUS (start 0xFFFF, reflected polynomial 0xA001) of a card as the device
        /// computes it, over IdentityCardBytes bytes: the card's fields in card order, each as its
        /// 16-bit words from the lowest one, high byte first (2, 4 or 8 bytes by the data type),
        /// then zeros.
        /// </summary>
        /// <param name="card">One of IdentityCards</param>
        public ushort IdentityCardCrc(string card)
        {
            byte[] bytes = new byte[IdentityCardBytes];
            int index = 0;
            foreach (Parameter field in CardFields(card))
            {
                ulong value = ulong.Parse(field.Value, CultureInfo.InvariantCulture);
                for (int word = 0; word < BitSize(field) / 16; word++)
                {
                    bytes[index++] = (byte)(value >> (16 * word + 8));
                    bytes[index++] = (byte)(value >> (16 * word));
                }
            }
            ushort crc = 0xFFFF;
            foreach (byte b in bytes)
            {
                crc ^= b;
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return crc;
        }

        #endregion

        #region IKinos Members

        public void FirmwareUpdateStopThread(int stop)
        {
            StateThreadStopped = stop != 0;
            Console.WriteLine("FirmwareUpdateStopThread " + stop + ": state thread " + (StateThreadStopped ? "stopped" : "running"));
        }

        public void CheckIfDataSetIsLocked(ref string isLocked)
        {
            isLocked = DataSetLocked ? "true" : "false";
            Console.WriteLine("CheckIfDataSetIsLocked " + isLocked);
        }

        /// <summary>
        /// Stores a KCF version of the DDXML's P_KCFVersion_ID (error null); an unknown version, or
        /// any version while KcfVersionChangeRefusal is set, is refused with an error text.
        /// </summary>
        public void KCFVersionChanged(string newKcfVersion, out string error)
        {
            Parameter parameter = Find("P_KCFVersion_ID");
            if (KcfVersionChangeRefusal != null)
            {
                error = KcfVersionChangeRefusal;
            }
            else if (parameter == null || !parameter.Accepts(newKcfVersion))
            {
                string[] known = parameter == null ? new string[0] : parameter.Enumeration.Select(e => e.Split('=')[0]).ToArray();
                error = "Unknown KCF version '" + newKcfVersion + "' (known: " + string.Join(", ", known) + ")";
            }
            else
            {
                error = null;
                SetParameterValue(parameters.IndexOf(parameter) + 1, newKcfVersion);
            }
            Console.WriteLine("KCFVersionChanged " + newKcfVersion + (error == null ? string.Empty : " refused: " + error));
        }

        /// <summary>
        /// Gives FirmwarePackagePasswords[index]; an empty password when the index is outside the
        /// list.
        /// </summary>
        public void GetFirmwarePackageInfo(ref int index, ref string password)
        {
            password = index >= 0 && index < FirmwarePackagePasswords.Count ? FirmwarePackagePasswords[index] : string.Empty;
            Console.WriteLine("GetFirmwarePackageInfo " + index);
        }

        /// <summary>
        /// Counts the call and tells the frame that the device left the connection (it restarts
        /// after a firmware update).
        /// </summary>
        public void NotifyFrameAboutDisconnection()
        {
            DisconnectionNotifications++;
            Console.WriteLine("NotifyFrameAboutDisconnection");
            Jigfdt.Fdt100.IDtmEvents events = fdtContainer as Jigfdt.Fdt100.IDtmEvents;
            if (events != null)
                events.OnErrorMessage(systemTag, "The device was disconnected for its firmware update");
        }

        #endregion

        #region IisFdtBaseDTM Members

        public string GetSystemTag()
        {
            return systemTag;
        }

        #endregion

        #region IisFdtConnectionManagement Members

        public int GetConnectionCount()
        {
            return 1;
        }

        /// <summary>
        /// The Modbus service of connection 0 (a KinosModbusService).
        /// </summary>
        public object GetConnectionByIndex(int index)
        {
            if (index != 0)
                throw new ArgumentOutOfRangeException("index", index, "The Kinos core has one connection");
            return connection;
        }

        /// <summary>
        /// The ids of the open connections (object[] of string).
        /// </summary>
        public object GetOnlineConnections()
        {
            return connection.IsOpen ? new object[] { connection.ConnectionId } : new object[0];
        }

        public void CloseConnectionByID(string connectionId)
        {
            if (connectionId == connection.ConnectionId)
                connection.IsOpen = false;
            Console.WriteLine("CloseConnectionByID " + connectionId + (connectionId == connection.ConnectionId ? ": closed" : ": unknown"));
        }

        #endregion

        #region Helpers

        /// <summary>
        /// The fields of an identification card: the parameters of its V2 DDXML group, in order.
        /// </summary>
        private List<Parameter> CardFields(string card)
        {
            DDXML_V39.ParameterGroupListElement v2 = Ddxml.parameterGroupListList.Single(list => list.kcfVersion == "V2");
            DDXML_V39.parameterGroup group = v2.rootGroups.Single(g => g.uniqueID == "ExtId_" + card + "_ID");
            return group.parameterRef.Select(reference => Find(reference.uniqueIDRef)).ToList();
        }

        /// <summary>The width in bits of a card field's integer data type.</summary>
        private static int BitSize(Parameter field)
        {
            switch (field.DataType)
            {
                case "UInt16":
                    return 16;
                case "UInt32":
                    return 32;
                case "UInt64":
                    return 64;
                default:
                    throw new NotSupportedException("A card field of type " + field.DataType + ": " + field.Id);
            }
        }

        #endregion
    }
}
