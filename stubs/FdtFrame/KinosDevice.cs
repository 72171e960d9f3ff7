// Stand-in for the Kinos device (the remote of the wireless machine-safety system) and for the
// Modbus service of the connection that reaches it (ISFDTTEMPLATE4Lib's
// IisFdtModbusSerialServiceInterface2): the holding registers and the device identification
// objects (function 43/14), answered from the device's own state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using ISFDTTEMPLATE4Lib;

namespace FdtFrame
{
    /// <summary>
    /// The Kinos device. Its state is public so that a test can set up a case.
    /// <para>Holding registers (zero-based addresses, 0 .. RegisterCount-1, read with function 3,
    /// written with function 16):</para>
    /// <list type="bullet">
    /// <item>9 and 10: the KCF transfer password, one hex digit per nibble, first digit in the
    /// lowest nibble of register 9 (see TransferPassword).</item>
    /// <item>the firmware-update mailbox: writes at 768 and 773, reads at 778 and 783 (see
    /// KinosFirmwareMailbox.cs).</item>
    /// <item>any other register: plain storage, 0 at start.</item>
    /// </list>
    /// <para>Device identification objects (function 43/14): 0 vendor name, 1 product code (the
    /// model), 2 major-minor revision (the remote firmware version as "MMM.mmm"), 3 vendor URL,
    /// 4 product name, 5 model name, 6 user application name.</para>
    /// <para>Every request goes through ReadHoldingRegisters or WriteMultipleRegisters, which see
    /// the start address, the quantity and (for writes) the bytes as written, an odd count
    /// included: the place where command mailboxes that answer by start address (such as the
    /// firmware-update registers 768, 773, 778 and 783) hook in.</para>
    /// </summary>
    public partial class KinosDevice
    {
        #region Constants

        /// <summary>The device models.</summary>
        public static readonly string[] Models = { "XART8L", "XART8D", "XART12D" };

        /// <summary>The model of a device made without one.</summary>
        public const string DefaultModel = "XART12D";

        /// <summary>The number of holding registers (addresses 0 .. RegisterCount-1).</summary>
        public const int RegisterCount = 2048;

        /// <summary>The most registers one read (function 3) may ask for.</summary>
        public const int MaxReadQuantity = 125;

        /// <summary>The most registers one write (function 16) may carry.</summary>
        public const int MaxWriteQuantity = 123;

        /// <summary>The register with the first four digits of the KCF transfer password.</summary>
        public const ushort TransferPasswordLowRegister = 9;

        /// <summary>The register with the last four digits of the KCF transfer password.</summary>
        public const ushort TransferPasswordHighRegister = 10;

        /// <summary>Modbus exception 1: the function is not supported.</summary>
        public const byte IllegalFunction = 1;

        /// <summary>Modbus exception 2: the address (or object id) does not exist.</summary>
        public const byte IllegalDataAddress = 2;

        /// <summary>Modbus exception 3: a value of the request is not allowed.</summary>
        public const byte IllegalDataValue = 3;

        public const byte VendorNameObject = 0;
        public const byte ProductCodeObject = 1;
        public const byte MajorMinorRevisionObject = 2;
        public const byte VendorUrlObject = 3;
        public const byte ProductNameObject = 4;
        public const byte ModelNameObject = 5;
        public const byte UserApplicationNameObject = 6;

        /// <summary>The conformity level: regular identification, stream and individual access.</summary>
        public const byte ConformityLevel = 0x82;

        /// <summary>How many requests Requests keeps.</summary>
        public const int MaxRequests = 1000;

        #endregion

        #region Fields

        private readonly ushort[] holdingRegisters = new ushort[RegisterCount];
        private readonly SortedDictionary<byte, string> identification = new SortedDictionary<byte, string>();
        private readonly List<string> requests = new List<string>();
        private string model;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a responding device of the model with firmware 002.000 and no transfer password.
        /// </summary>
        /// <param name="model">One of Models; null gives DefaultModel</param>
        public KinosDevice(string model = null)
        {
            Responding = true;
            VendorName = "Manufacturer";
            VendorUrl = "https://www.example.com";
            UserApplicationName = "Kinos remote";
            RemoteFirmwareVersion = "002.000";
            Model = model ?? DefaultModel;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The model (one of Models). Setting it also sets the product code, the model name and the
        /// product name.
        /// </summary>
        public string Model
        {
            get { return model; }
            set
            {
                if (!IsKnownModel(value))
                    throw new ArgumentException("Unknown Kinos model: " + value + " (known: " + string.Join(", ", Models) + ")");
                model = value;
                ProductCode = value;
                ModelName = value;
                ProductName = "Kinos " + value;
            }
        }

        /// <summary>False makes the device silent: its connection then reports a lost packet.</summary>
        public bool Responding { get; set; }

        /// <summary>
        /// The requests received, oldest first, each as "FC03 start quantity", "FC16 start hex" or
        /// "FC43 code objectId", followed by " -> OK" or " -> exception n".
        /// </summary>
        public List<string> Requests
        {
            get { return requests; }
        }

        /// <summary>Identification object 0.</summary>
        public string VendorName
        {
            get { return GetIdentificationObject(VendorNameObject); }
            set { SetIdentificationObject(VendorNameObject, value); }
        }

        /// <summary>Identification object 1 (the model unless set otherwise).</summary>
        public string ProductCode
        {
            get { return GetIdentificationObject(ProductCodeObject); }
            set { SetIdentificationObject(ProductCodeObject, value); }
        }

        /// <summary>
        /// Identification object 2: the firmware version of the remote as text, "MMM.mmm" (for
        /// example "002.000"); "5A5.5A5" is the remote without firmware that the GUI lets through.
        /// </summary>
        public string RemoteFirmwareVersion
        {
            get { return GetIdentificationObject(MajorMinorRevisionObject); }
            set { SetIdentificationObject(MajorMinorRevisionObject, value); }
        }

        /// <summary>Identification object 3.</summary>
        public string VendorUrl
        {
            get { return GetIdentificationObject(VendorUrlObject); }
            set { SetIdentificationObject(VendorUrlObject, value); }
        }

        /// <summary>Identification object 4.</summary>
        public string ProductName
        {
            get { return GetIdentificationObject(ProductNameObject); }
            set { SetIdentificationObject(ProductNameObject, value); }
        }

        /// <summary>Identification object 5 (the model unless set otherwise).</summary>
        public string ModelName
        {
            get { return GetIdentificationObject(ModelNameObject); }
            set { SetIdentificationObject(ModelNameObject, value); }
        }

        /// <summary>Identification object 6.</summary>
        public string UserApplicationName
        {
            get { return GetIdentificationObject(UserApplicationNameObject); }
            set { SetIdentificationObject(UserApplicationNameObject, value); }
        }

        /// <summary>
        /// The KCF transfer password in registers 9 and 10: up to eight hex digits, the first digit
        /// in the lowest nibble of register 9, the fifth in the lowest nibble of register 10; unused
        /// nibbles are 0. "1234" gives register 9 = 0x4321 and register 10 = 0. Reading gives the
        /// digits without the zeros at either end (as the GUI reads them); empty when no password
        /// is set.
        /// </summary>
        public string TransferPassword
        {
            get
            {
                string digits = holdingRegisters[TransferPasswordHighRegister].ToString("X4") + holdingRegisters[TransferPasswordLowRegister].ToString("X4");
                char[] reversed = digits.ToCharArray();
                Array.Reverse(reversed);
                return new string(reversed).Trim('0');
            }
            set
            {
                string password = value ?? string.Empty;
                if (password.Length > 8)
                    throw new ArgumentException("The transfer password has more than 8 digits: " + password);
                foreach (char digit in password)
                {
                    if (!Uri.IsHexDigit(digit))
                        throw new ArgumentException("The transfer password has a digit that is no hex digit: " + password);
                }
                char[] reversed = password.ToUpperInvariant().ToCharArray();
                Array.Reverse(reversed);
                string digits = new string(reversed).PadLeft(8, '0');
                holdingRegisters[TransferPasswordHighRegister] = ushort.Parse(digits.Substring(0, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                holdingRegisters[TransferPasswordLowRegister] = ushort.Parse(digits.Substring(4, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// True when the text names a model (see Models).
        /// </summary>
        public static bool IsKnownModel(string model)
        {
            return model != null && Array.IndexOf(Models, model) >= 0;
        }

        /// <summary>
        /// The text of an identification object; null when the device has no such object.
        /// </summary>
        public string GetIdentificationObject(byte objectId)
        {
            string text;
            return identification.TryGetValue(objectId, out text) ? text : null;
        }

        /// <summary>
        /// Sets the text of an identification object; null removes it.
        /// </summary>
        public void SetIdentificationObject(byte objectId, string text)
        {
            if (text == null)
                identification.Remove(objectId);
            else
                identification[objectId] = text;
        }

        /// <summary>
        /// Function 3: reads quantity holding registers from start.
        /// </summary>
        /// <param name="start">The zero-based address of the first register</param>
        /// <param name="quantity">The number of registers, 1 .. MaxReadQuantity</param>
        /// <param name="values">The register values, null on an exception</param>
        /// <returns>0, or the Modbus exception code</returns>
        public byte ReadHoldingRegisters(ushort start, ushort quantity, out ushort[] values)
        {
            values = null;
            byte exception = CheckRange(start, quantity, MaxReadQuantity);
            if (exception == 0 && IsFirmwareMailbox(start, false))
                return Log("FC03 " + start + " " + quantity, ReadFirmwareMailbox(start, quantity, out values));
            if (exception == 0)
            {
                values = new ushort[quantity];
                Array.Copy(holdingRegisters, start, values, 0, quantity);
            }
            return Log("FC03 " + start + " " + quantity, exception);
        }

        /// <summary>
        /// Function 16: writes the bytes into the registers from start, two bytes a register, high
        /// byte first. An odd count is allowed: the low byte of the last register is then 0.
        /// </summary>
        /// <param name="start">The zero-based address of the first register</param>
        /// <param name="data">The bytes, 1 .. 2 * MaxWriteQuantity</param>
        /// <returns>0, or the Modbus exception code</returns>
        public byte WriteMultipleRegisters(ushort start, byte[] data)
        {
            int quantity = data == null ? 0 : (data.Length + 1) / 2;
            byte exception = CheckRange(start, quantity, MaxWriteQuantity);
            if (exception == 0 && IsFirmwareMailbox(start, true))
                return Log("FC16 " + start + " " + BitConverter.ToString(data).Replace("-", string.Empty), WriteFirmwareMailbox(start, data));
            if (exception == 0)
            {
                for (int i = 0; i < quantity; i++)
                {
                    int low = 2 * i + 1 < data.Length ? data[2 * i + 1] : 0;
                    holdingRegisters[start + i] = (ushort)((data[2 * i] << 8) | low);
                }
            }
            return Log("FC16 " + start + " " + (data == null ? string.Empty : BitConverter.ToString(data).Replace("-", string.Empty)), exception);
        }

        /// <summary>
        /// Function 43/14: reads device identification objects. Codes 1 (basic, objects 0-2),
        /// 2 (regular, up to 0x7F) and 3 (extended, up to 0xFF) give every object of the device from
        /// objectId to the end of the code's range, restarting at object 0 when objectId is no object
        /// of that range; code 4 gives the one object objectId.
        /// </summary>
        /// <param name="readDeviceIdCode">1, 2, 3 or 4</param>
        /// <param name="objectId">The first object (the only one for code 4)</param>
        /// <param name="conformityLevel">ConformityLevel</param>
        /// <param name="objects">The objects with their ids, in id order; null on an exception</param>
        /// <returns>0, or the Modbus exception code</returns>
        public byte ReadDeviceIdentification(byte readDeviceIdCode, byte objectId, out byte conformityLevel, out List<KeyValuePair<byte, string>> objects)
        {
            conformityLevel = ConformityLevel;
            objects = null;
            string request = "FC43 " + readDeviceIdCode + " " + objectId;
            if (readDeviceIdCode == 4)
            {
                if (!identification.ContainsKey(objectId))
                    return Log(request, IllegalDataAddress);
                objects = new List<KeyValuePair<byte, string>>();
                objects.Add(new KeyValuePair<byte, string>(objectId, identification[objectId]));
                return Log(request, 0);
            }

            int last;
            switch (readDeviceIdCode)
            {
                case 1:
                    last = MajorMinorRevisionObject;
                    break;
                case 2:
                    last = 0x7F;
                    break;
                case 3:
                    last = 0xFF;
                    break;
                default:
                    return Log(request, IllegalDataValue);
            }
            int first = objectId <= last && identification.ContainsKey(objectId) ? objectId : 0;
            objects = new List<KeyValuePair<byte, string>>();
            foreach (KeyValuePair<byte, string> item in identification)
            {
                if (item.Key >= first && item.Key <= last)
                    objects.Add(item);
            }
            return Log(request, 0);
        }

        #endregion

        #region Helpers

        private static byte CheckRange(int start, int quantity, int maxQuantity)
        {
            if (quantity < 1 || quantity > maxQuantity)
                return IllegalDataValue;
            if (start + quantity > RegisterCount)
                return IllegalDataAddress;
            return 0;
        }

        private byte Log(string request, byte exception)
        {
            requests.Add(request + (exception == 0 ? " -> OK" : " -> exception " + exception));
            if (requests.Count > MaxRequests)
                requests.RemoveAt(0);
            return exception;
        }

        #endregion
    }

    /// <summary>
    /// The Modbus service of the connection to a KinosDevice, in the formats the GUI parses:
    /// <list type="bullet">
    /// <item>each call returns null when it succeeded, otherwise "0x" + an 8-digit code + ": " + a
    /// text: 0x8000FFFF = the device answered with a Modbus exception, 0x80004005 = the device did
    /// not answer (a lost packet; the GUI retries it), 0x80004004 = the connection is not open,
    /// 0x80070057 = the request could not be sent (bad register text). GetLastError gives the
    /// details of the last failed call, the code without "0x".</item>
    /// <item>register values travel as text: four upper-case hex digits a register, no
    /// separators ("0005002A" = 5, 42). A write takes two hex digits a byte, high byte of each
    /// register first; an odd number of bytes is allowed.</item>
    /// <item>ReadDeviceIdentification gives a string[] with one item per object returned, each the
    /// object's bytes (UTF-8 text) as hex digits: "3030322E303030" = "002.000".
    /// ReadBasic/RegularDeviceIdentification give the texts themselves.</item>
    /// </list>
    /// </summary>
    public class KinosModbusService : IisFdtModbusSerialServiceInterface2
    {
        #region Constants

        /// <summary>The code of a Modbus exception answer.</summary>
        public const string ModbusExceptionCode = "8000FFFF";

        /// <summary>The code of a request the device did not answer.</summary>
        public const string NoAnswerCode = "80004005";

        /// <summary>The code of a request on a connection that is not open.</summary>
        public const string NotOpenCode = "80004004";

        /// <summary>The code of a request that could not be sent.</summary>
        public const string BadRequestCode = "80070057";

        #endregion

        #region Fields

        private string lastError = string.Empty;
        private string lastErrorCode = string.Empty;
        private string lastDescriptor = string.Empty;
        private byte lastModbusException;
        private int lastServiceType;
        private bool lastIsCommunicationError;
        private bool lastIsModbusException;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the service of a connection, not yet open.
        /// </summary>
        /// <param name="device">The device behind the connection</param>
        /// <param name="connectionId">The id of the connection</param>
        public KinosModbusService(KinosDevice device, string connectionId)
        {
            if (device == null)
                throw new ArgumentNullException("device");
            Device = device;
            ConnectionId = connectionId;
        }

        #endregion

        #region Properties

        /// <summary>The device behind the connection.</summary>
        public KinosDevice Device { get; private set; }

        /// <summary>The id of the connection.</summary>
        public string ConnectionId { get; private set; }

        /// <summary>True while the connection is open; requests fail with 0x80004004 otherwise.</summary>
        public bool IsOpen { get; set; }

        #endregion

        #region IisFdtModbusSerialServiceInterface2 Members

        public string ReadHoldingRegisters(ushort startAddress, ushort quantity, out string values)
        {
            values = string.Empty;
            string status = CheckConnection(3);
            if (status != null)
                return status;
            ushort[] registers;
            byte exception = Device.ReadHoldingRegisters(startAddress, quantity, out registers);
            if (exception != 0)
                return ModbusException(3, exception);
            StringBuilder text = new StringBuilder(registers.Length * 4);
            foreach (ushort register in registers)
            {
                text.Append(register.ToString("X4"));
            }
            values = text.ToString();
            return Succeeded();
        }

        /// <summary>
        /// The device has no input registers: exception 1.
        /// </summary>
        public string ReadInputRegisters(ushort startAddress, ushort quantity, out string values)
        {
            values = string.Empty;
            string status = CheckConnection(4);
            if (status != null)
                return status;
            return ModbusException(4, KinosDevice.IllegalFunction);
        }

        public string WriteMultipleRegisters(ushort startAddress, string values)
        {
            string status = CheckConnection(16);
            if (status != null)
                return status;
            byte[] data = ParseHex(values);
            if (data == null)
                return Fail(16, BadRequestCode, "The register values are no hex text: " + values, false, 0);
            byte exception = Device.WriteMultipleRegisters(startAddress, data);
            if (exception != 0)
                return ModbusException(16, exception);
            return Succeeded();
        }

        public string ReadBasicDeviceIdentification(out string vendorName, out string productCode, out string revision)
        {
            Dictionary<byte, string> objects;
            string status = ReadObjects(1, out objects);
            vendorName = Text(objects, KinosDevice.VendorNameObject);
            productCode = Text(objects, KinosDevice.ProductCodeObject);
            revision = Text(objects, KinosDevice.MajorMinorRevisionObject);
            return status;
        }

        public string ReadRegularDeviceIdentification(out string vendorUrl, out string productName, out string modelName, out string userApplicationName)
        {
            Dictionary<byte, string> objects;
            string status = ReadObjects(2, out objects);
            vendorUrl = Text(objects, KinosDevice.VendorUrlObject);
            productName = Text(objects, KinosDevice.ProductNameObject);
            modelName = Text(objects, KinosDevice.ModelNameObject);
            userApplicationName = Text(objects, KinosDevice.UserApplicationNameObject);
            return status;
        }

        public string ReadDeviceIdentification(byte readDeviceIdCode, byte objectId, out byte conformityLevel, out Array objects)
        {
            conformityLevel = 0;
            objects = null;
            string status = CheckConnection(43);
            if (status != null)
                return status;
            List<KeyValuePair<byte, string>> items;
            byte exception = Device.ReadDeviceIdentification(readDeviceIdCode, objectId, out conformityLevel, out items);
            if (exception != 0)
                return ModbusException(43, exception);
            string[] hex = new string[items.Count];
            for (int i = 0; i < hex.Length; i++)
            {
                hex[i] = BitConverter.ToString(Encoding.UTF8.GetBytes(items[i].Value)).Replace("-", string.Empty);
            }
            objects = hex;
            return Succeeded();
        }

        /// <summary>
        /// The device has no private function (70): exception 1.
        /// </summary>
        public string PrivateModbus(string request, out string response)
        {
            response = string.Empty;
            string status = CheckConnection(70);
            if (status != null)
                return status;
            return ModbusException(70, KinosDevice.IllegalFunction);
        }

        /// <summary>
        /// The details of the last failed call (empty texts, 0 and false after a call that
        /// succeeded); true when the last call failed.
        /// </summary>
        public bool GetLastError(out string communicationError, out string errorCode, out string descriptor, out byte modbusException, out int serviceType, out bool isCommunicationError, out bool isModbusException)
        {
            communicationError = lastError;
            errorCode = lastErrorCode;
            descriptor = lastDescriptor;
            modbusException = lastModbusException;
            serviceType = lastServiceType;
            isCommunicationError = lastIsCommunicationError;
            isModbusException = lastIsModbusException;
            return lastError.Length > 0;
        }

        #endregion

        #region Helpers

        private string ReadObjects(byte readDeviceIdCode, out Dictionary<byte, string> objects)
        {
            objects = new Dictionary<byte, string>();
            string status = CheckConnection(43);
            if (status != null)
                return status;
            byte conformityLevel;
            List<KeyValuePair<byte, string>> items;
            byte exception = Device.ReadDeviceIdentification(readDeviceIdCode, 0, out conformityLevel, out items);
            if (exception != 0)
                return ModbusException(43, exception);
            foreach (KeyValuePair<byte, string> item in items)
            {
                objects[item.Key] = item.Value;
            }
            return Succeeded();
        }

        private static string Text(Dictionary<byte, string> objects, byte objectId)
        {
            string text;
            return objects.TryGetValue(objectId, out text) ? text : string.Empty;
        }

        /// <summary>
        /// Two hex digits a byte; null when the text is empty, has an odd number of digits or a
        /// character that is no hex digit.
        /// </summary>
        private static byte[] ParseHex(string values)
        {
            if (string.IsNullOrEmpty(values) || values.Length % 2 != 0)
                return null;
            byte[] data = new byte[values.Length / 2];
            for (int i = 0; i < data.Length; i++)
            {
                if (!byte.TryParse(values.Substring(2 * i, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out data[i]))
                    return null;
            }
            return data;
        }

        private string CheckConnection(int function)
        {
            if (!IsOpen)
                return Fail(function, NotOpenCode, "The connection " + ConnectionId + " is not open", true, 0);
            if (!Device.Responding)
                return Fail(function, NoAnswerCode, "The device does not answer", true, 0);
            return null;
        }

        private string ModbusException(int function, byte exception)
        {
            string name;
            switch (exception)
            {
                case KinosDevice.IllegalFunction:
                    name = "illegal function";
                    break;
                case KinosDevice.IllegalDataAddress:
                    name = "illegal data address";
                    break;
                case KinosDevice.IllegalDataValue:
                    name = "illegal data value";
                    break;
                default:
                    name = "device failure";
                    break;
            }
            return Fail(function, ModbusExceptionCode, string.Format(CultureInfo.InvariantCulture, "Modbus exception {0:D2} ({1}) to function {2}", exception, name, function), false, exception);
        }

        private string Fail(int function, string code, string text, bool communication, byte exception)
        {
            lastError = "0x" + code + ": " + text;
            lastErrorCode = code;
            lastDescriptor = text;
            lastModbusException = exception;
            lastServiceType = function;
            lastIsCommunicationError = communication;
            lastIsModbusException = exception != 0;
            return lastError;
        }

        private string Succeeded()
        {
            lastError = string.Empty;
            lastErrorCode = string.Empty;
            lastDescriptor = string.Empty;
            lastModbusException = 0;
            lastServiceType = 0;
            lastIsCommunicationError = false;
            lastIsModbusException = false;
            return null;
        }

        #endregion
    }
}
