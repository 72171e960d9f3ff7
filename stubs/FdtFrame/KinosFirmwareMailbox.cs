// Stand-in for the firmware-update side of the Kinos device: the mailbox registers 768 (update
// request), 773 (data frame), 778 (system ID) and 783 (failure code), and the units they update
// (the remote and up to two bases) with their versions and the update in progress.
using System;
using System.Collections.Generic;
using System.Globalization;
using KinosGUI.Firmware_Update.Firmware_Update_User_Controls;
using KinosGUI.Helpers;

namespace FdtFrame
{
    /// <summary>
    /// One unit of the system (the remote, base 1 or base 2) as the firmware update sees it.
    /// Versions with four parts go on the wire as six bytes: major, minor, build / 100,
    /// build % 100, revision / 100, revision % 100 (so 2.1.304.506 is 02 01 03 04 05 06).
    /// </summary>
    public class KinosUnit
    {
        /// <summary>
        /// Creates a present unit with valid firmware 2.0.0.0, hardware 1.2 and the given radio
        /// address.
        /// </summary>
        public KinosUnit(string bleAddress)
        {
            Present = true;
            FirmwareValid = true;
            HardwareVersion = new Version(1, 2);
            FirmwareVersion = new Version(2, 0, 0, 0);
            BleStackVersion = new Version(1, 2, 0, 0);
            LoaderVersion = new Version(1, 0, 0, 0);
            KcfVersion = new Version(1, 0, 0, 0);
            VendorId = new Version(1, 0);
            FunctionalLevel = new Version(0, 3, 5);
            BleAddress = bleAddress;
        }

        /// <summary>False for a base that is not part of the system (it never answers).</summary>
        public bool Present { get; set; }

        /// <summary>
        /// False while the flash holds no complete firmware: from the start of a firmware download
        /// until its end was accepted.
        /// </summary>
        public bool FirmwareValid { get; set; }

        /// <summary>True while the unit runs a RAM loader sent to it (it then takes firmware).</summary>
        public bool RamLoaderRunning { get; set; }

        /// <summary>
        /// A base with two microcontrollers: true once the first one runs its RAM loader (the
        /// second one may then be loaded).
        /// </summary>
        public bool FirstLoaderRunning { get; set; }

        /// <summary>Major and minor.</summary>
        public Version HardwareVersion { get; set; }

        /// <summary>The firmware in the flash (meaningful while FirmwareValid).</summary>
        public Version FirmwareVersion { get; set; }

        public Version BleStackVersion { get; set; }

        /// <summary>The main loader in the flash.</summary>
        public Version LoaderVersion { get; set; }

        /// <summary>The KCF version (reported by the remote only).</summary>
        public Version KcfVersion { get; set; }

        /// <summary>Major and minor.</summary>
        public Version VendorId { get; set; }

        /// <summary>Major, minor and a level of 0 to 255.</summary>
        public Version FunctionalLevel { get; set; }

        /// <summary>Six bytes as shown, most significant first: "C4 7F 51 00 00 11".</summary>
        public string BleAddress { get; set; }

        /// <summary>
        /// The state byte of a base in the system ID: 0 not responding (absent), 1 main firmware
        /// running, 2 only its boot loader (no valid firmware), 3 a RAM loader running.
        /// </summary>
        public byte BaseState
        {
            get
            {
                if (!Present)
                    return 0;
                if (RamLoaderRunning)
                    return 3;
                return FirmwareValid ? (byte)1 : (byte)2;
            }
        }

        /// <summary>The state byte of the remote: 1 firmware present, 0 none.</summary>
        public byte RemoteState
        {
            get { return FirmwareValid ? (byte)1 : (byte)0; }
        }

        /// <summary>
        /// Writes the unit's part of the system ID from offset: for a base 33 bytes (state,
        /// hardware, firmware, BLE stack, address, loader, vendor, functional level), for the remote
        /// 39 bytes (the same with the KCF version after the address).
        /// </summary>
        internal void WriteSystemId(byte[] id, int offset, bool remote)
        {
            id[offset] = remote ? RemoteState : BaseState;
            if (!remote && !Present)
                return;
            id[offset + 1] = (byte)HardwareVersion.Minor;
            id[offset + 2] = (byte)HardwareVersion.Major;
            WriteVersion(id, offset + 3, FirmwareValid ? FirmwareVersion : new Version(0, 0, 0, 0));
            WriteVersion(id, offset + 9, BleStackVersion);
            string[] address = BleAddress.Split(' ');
            for (int i = 0; i < 6; i++)
            {
                id[offset + 15 + i] = byte.Parse(address[5 - i], NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            int next = offset + 21;
            if (remote)
            {
                WriteVersion(id, next, KcfVersion);
                next += 6;
            }
            WriteVersion(id, next, LoaderVersion);
            id[next + 6] = (byte)VendorId.Minor;
            id[next + 7] = (byte)VendorId.Major;
            id[next + 8] = (byte)FunctionalLevel.Minor;
            id[next + 9] = (byte)FunctionalLevel.Major;
            id[next + 10] = (byte)FunctionalLevel.Build;
            id[next + 11] = 0;
        }

        /// <summary>The six bytes of a version with four parts.</summary>
        internal static void WriteVersion(byte[] bytes, int offset, Version version)
        {
            bytes[offset] = (byte)version.Major;
            bytes[offset + 1] = (byte)version.Minor;
            bytes[offset + 2] = (byte)(Math.Max(version.Build, 0) / 100);
            bytes[offset + 3] = (byte)(Math.Max(version.Build, 0) % 100);
            bytes[offset + 4] = (byte)(Math.Max(version.Revision, 0) / 100);
            bytes[offset + 5] = (byte)(Math.Max(version.Revision, 0) % 100);
        }

        /// <summary>The version of six bytes (see WriteVersion).</summary>
        internal static Version ReadVersion(byte[] bytes, int offset)
        {
            return new Version(bytes[offset], bytes[offset + 1], bytes[offset + 2] * 100 + bytes[offset + 3], bytes[offset + 4] * 100 + bytes[offset + 5]);
        }
    }

    /// <summary>
    /// The firmware-update mailbox of the Kinos device. Requests are answered by start address:
    /// <list type="bullet">
    /// <item>write at 768: an update request, the six bytes of FWUpdateRequest (action, image,
    /// size LE32);</item>
    /// <item>write at 773: a data frame: frame index (3 bytes LE, from 0), the number of hex
    /// records, then the records, each 0x3A followed by the record in binary (length, address,
    /// type, data, checksum), at most 240 bytes;</item>
    /// <item>read at 778 (55 registers): the system ID, built from the units (110 bytes: base 1 from
    /// byte 3, base 2 from byte 37, the remote from byte 71);</item>
    /// <item>read at 783 (1 register): the GetFailureReason code of the last refused request, 0
    /// after an accepted one.</item>
    /// </list>
    /// A refused request gets Modbus exception 4 (6 when busy) and its code at 783. The session:
    /// Start/System opens it (again: accepted), the remote RAM loader follows; then, with the remote
    /// RAM loader running, the system ID may be read and a base loaded (its RAM loader, or the
    /// loaders of its two microcontrollers, then its firmware) and the remote firmware; End/System
    /// closes the session (if one is open) and restarts the units. Each image is Start (its size),
    /// its frames in order, End (its size or 0); a start drops an image not ended. The device
    /// checks the order, the frame length, every record (length, checksum), the record count of
    /// each frame, the total size and the end-of-file record. Errors of base images have the
    /// BaseUpdateError codes. The version of a firmware image is its first six data bytes; a
    /// firmware download erases the unit's firmware until its end is accepted. After an accepted
    /// image end the device writes its flash and answers busy to the next BusyAnswersAfterImage
    /// requests.
    /// </summary>
    public partial class KinosDevice
    {
        #region Constants

        /// <summary>The register of the update requests.</summary>
        public const ushort FirmwareRequestRegister = 768;

        /// <summary>The register of the data frames.</summary>
        public const ushort FirmwareFrameRegister = 773;

        /// <summary>The register of the system ID.</summary>
        public const ushort SystemIdRegister = 778;

        /// <summary>The register of the failure code.</summary>
        public const ushort FailureCodeRegister = 783;

        /// <summary>The registers of the system ID.</summary>
        public const int SystemIdRegisterCount = 55;

        /// <summary>The most bytes of hex records a frame may carry.</summary>
        public const int MaxFramePayload = 240;

        /// <summary>Modbus exception 4: the device refused the request.</summary>
        public const byte ServerDeviceFailure = 4;

        /// <summary>Modbus exception 6: the device is busy.</summary>
        public const byte ServerDeviceBusy = 6;

        #endregion

        #region Fields

        private readonly object firmwareLock = new object();
        private readonly KinosUnit remote = new KinosUnit("C4 7F 51 00 00 10");
        private readonly KinosUnit base1 = new KinosUnit("C4 7F 51 00 00 11");
        private readonly KinosUnit base2 = new KinosUnit("C4 7F 51 00 00 12") { Present = false };
        private bool remoteRamLoaderRunning;
        private FWDeviceType? image;
        private int imageSize;
        private int imageReceived;
        private int imageFrames;
        private bool imageEnded;
        private Version imageVersion;
        private int busyAnswersLeft;
        private int busyFrame = -1;
        private readonly List<string> firmwareEvents = new List<string>();

        #endregion

        #region Properties

        /// <summary>The remote (always present).</summary>
        public KinosUnit Remote
        {
            get { return remote; }
        }

        /// <summary>Base 1.</summary>
        public KinosUnit Base1
        {
            get { return base1; }
        }

        /// <summary>Base 2; present only in a tandem system (absent at start).</summary>
        public KinosUnit Base2
        {
            get { return base2; }
        }

        /// <summary>True between an accepted Start/System and End/System.</summary>
        public bool FirmwareSessionOpen { get; private set; }

        /// <summary>The code at register 783 (a GetFailureReason value, 0 for none).</summary>
        public int FailureCode { get; private set; }

        /// <summary>True makes the device refuse to open an update session (code Battery).</summary>
        public bool BatteryLow { get; set; }

        /// <summary>How many requests are answered busy after an image was written (1 at start).</summary>
        public int BusyAnswersAfterImage { get; set; } = 1;

        /// <summary>True makes the device answer busy once to each data frame of a base RAM loader.</summary>
        public bool BaseLoaderFramesBusy { get; set; }

        /// <summary>
        /// True makes the device answer a read of the failure code of a refused request (not of a
        /// busy answer) with Modbus exception 4.
        /// </summary>
        public bool FailureCodeUnreadable { get; set; }

        /// <summary>
        /// The 110 bytes of the system ID (register 778 on), built from the units: byte 0 0xBA (the
        /// command), base 1 from byte 3, base 2 from byte 37, the remote from byte 71.
        /// </summary>
        public byte[] SystemId
        {
            get
            {
                byte[] id = new byte[2 * SystemIdRegisterCount];
                id[0] = 0xBA;
                base1.WriteSystemId(id, 3, false);
                base2.WriteSystemId(id, 37, false);
                remote.WriteSystemId(id, 71, true);
                return id;
            }
        }

        /// <summary>
        /// What the firmware update did, oldest first: the requests accepted ("Start System",
        /// "End FWBase1 640 bytes in 3 frames", ...) and refused ("refused Start FWBase1:
        /// BaseUpdateErrorBaseCannotSwitchToFWUpdateMode").
        /// </summary>
        public List<string> FirmwareEvents
        {
            get { return firmwareEvents; }
        }

        #endregion

        #region Mailbox

        /// <summary>
        /// True when a request at start is one of the mailbox's: writes at 768 and 773, reads at 778
        /// and 783.
        /// </summary>
        private static bool IsFirmwareMailbox(ushort start, bool write)
        {
            return write ? start == FirmwareRequestRegister || start == FirmwareFrameRegister : start == SystemIdRegister || start == FailureCodeRegister;
        }

        /// <summary>
        /// Reads at 778 (the system ID, up to 55 registers) or 783 (the failure code).
        /// </summary>
        private byte ReadFirmwareMailbox(ushort start, ushort quantity, out ushort[] values)
        {
            lock (firmwareLock)
            {
                values = null;
                if (start == FailureCodeRegister)
                {
                    if (FailureCodeUnreadable && FailureCode != (int)GetFailureReason.ServerDeviceBusy)
                        return ServerDeviceFailure;
                    values = new ushort[quantity];
                    values[0] = (ushort)FailureCode;
                    return 0;
                }
                if (Busy("Read system ID"))
                    return ServerDeviceBusy;
                if (!remoteRamLoaderRunning)
                    return Refuse("Read system ID", GetFailureReason.InconsistentData);
                byte[] id = SystemId;
                values = new ushort[quantity];
                for (int i = 0; i < quantity && i < SystemIdRegisterCount; i++)
                {
                    values[i] = (ushort)((id[2 * i] << 8) | id[2 * i + 1]);
                }
                return Accept(null);
            }
        }

        /// <summary>
        /// Writes at 768 (an update request) or 773 (a data frame).
        /// </summary>
        private byte WriteFirmwareMailbox(ushort start, byte[] data)
        {
            lock (firmwareLock)
            {
                if (start == FirmwareFrameRegister)
                {
                    if (BaseLoaderFramesBusy && image != null && UnitOf(image.Value) != remote && !IsFirmware(image.Value) && busyFrame != imageFrames)
                    {
                        busyFrame = imageFrames;
                        busyAnswersLeft = 1;
                    }
                    return Busy("Frame") ? ServerDeviceBusy : TakeFrame(data);
                }
                // A request: the action, the session or image, and the image size as a 32-bit
                // number, least significant byte first.
                if (data.Length != 6 || !Enum.IsDefined(typeof(ActionField), data[0]) || !Enum.IsDefined(typeof(FWDeviceType), data[1]))
                {
                    return Refuse("Request " + BitConverter.ToString(data), GetFailureReason.InconsistentData);
                }
                ActionField action = (ActionField)data[0];
                FWDeviceType type = (FWDeviceType)data[1];
                int size = BitConverter.ToInt32(data, 2);
                string request = action + " " + type;
                if (Busy(request))
                    return ServerDeviceBusy;
                if (type == FWDeviceType.System)
                    return action == ActionField.Start ? OpenSession(request) : CloseSession(request);
                if (!FirmwareSessionOpen)
                    return Refuse(request, GetFailureReason.InconsistentData);
                return action == ActionField.Start ? StartImage(request, type, size) : EndImage(request, type, size);
            }
        }

        private byte OpenSession(string request)
        {
            if (BatteryLow)
                return Refuse(request, GetFailureReason.Battery);
            FirmwareSessionOpen = true;
            return Accept(request);
        }

        /// <summary>
        /// Ends the session (accepted also when none is open): an image not ended is dropped and
        /// every unit leaves its RAM loader (the remote takes up the firmware version it now has).
        /// </summary>
        private byte CloseSession(string request)
        {
            FirmwareSessionOpen = false;
            image = null;
            remoteRamLoaderRunning = false;
            foreach (KinosUnit unit in new[] { base1, base2 })
            {
                unit.RamLoaderRunning = false;
                unit.FirstLoaderRunning = false;
            }
            if (remote.FirmwareValid)
                RemoteFirmwareVersion = string.Format(CultureInfo.InvariantCulture, "{0:D3}.{1:D3}", remote.FirmwareVersion.Major, remote.FirmwareVersion.Minor);
            return Accept(request);
        }

        private byte StartImage(string request, FWDeviceType type, int size)
        {
            KinosUnit unit = UnitOf(type);
            if (size <= 0)
                return Refuse(request, GetFailureReason.InconsistentData);
            if (type != FWDeviceType.RAMLoaderRemote && !remoteRamLoaderRunning)
                return Refuse(request, GetFailureReason.UnableToSwitchToFWUpdateMode);
            if (unit != remote)
            {
                if (!unit.Present)
                    return Refuse(request, GetFailureReason.BaseUpdateErrorRemoteBaseCommunicationLinkFailure);
                if (IsSecondLoader(type) && !unit.FirstLoaderRunning)
                    return Refuse(request, GetFailureReason.BaseUpdateErrorUC2NotResponding);
                if (IsFirmware(type) && !unit.RamLoaderRunning)
                    return Refuse(request, GetFailureReason.BaseUpdateErrorBaseCannotSwitchToFWUpdateMode);
            }
            if (IsFirmware(type))
                unit.FirmwareValid = false;
            image = type;
            imageSize = size;
            imageReceived = 0;
            imageFrames = 0;
            imageEnded = false;
            imageVersion = null;
            busyFrame = -1;
            return Accept(request + " " + size + " bytes");
        }

        private byte EndImage(string request, FWDeviceType type, int size)
        {
            if (image != type)
                return Refuse(request, GetFailureReason.InconsistentData);
            if ((size != 0 && size != imageSize) || imageReceived != imageSize)
                return Refuse(request, SizeError(type));
            if (!imageEnded)
                return Refuse(request, CrcError(type));
            KinosUnit unit = UnitOf(type);
            if (type == FWDeviceType.RAMLoaderRemote)
            {
                remoteRamLoaderRunning = true;
            }
            else if (IsFirmware(type))
            {
                unit.FirmwareVersion = imageVersion ?? unit.FirmwareVersion;
                unit.FirmwareValid = true;
                unit.RamLoaderRunning = false;
                unit.FirstLoaderRunning = false;
            }
            else if (IsFirstLoader(type))
            {
                unit.FirstLoaderRunning = true;
            }
            else
            {
                unit.RamLoaderRunning = true;
            }
            image = null;
            busyAnswersLeft = BusyAnswersAfterImage;
            return Accept(request + " " + imageReceived + " bytes in " + imageFrames + " frames" + (IsFirmware(type) ? ", version " + unit.FirmwareVersion : string.Empty));
        }

        /// <summary>
        /// Checks a data frame and adds it to the image in progress.
        /// </summary>
        private byte TakeFrame(byte[] data)
        {
            string request = "Frame";
            if (image == null)
                return Refuse(request, GetFailureReason.InconsistentData);
            FWDeviceType type = image.Value;
            bool isBase = UnitOf(type) != remote;
            int index = data.Length < 4 ? -1 : data[0] | (data[1] << 8) | (data[2] << 16);
            request = "Frame " + index + " of " + type;
            int payload = data.Length - 4;
            if (payload < 1 || payload > MaxFramePayload)
                return Refuse(request, isBase ? GetFailureReason.BaseUpdateErrorFrameLengthIsNotCorrect : GetFailureReason.InconsistentData);
            if (index != imageFrames)
                return Refuse(request, isBase ? GetFailureReason.BaseUpdateErrorIncorrectSequenceNumber : GetFailureReason.IncorrectSequenceNumber);
            if (imageReceived + payload > imageSize)
                return Refuse(request, SizeError(type));

            int records = 0;
            bool ended = imageEnded;
            Version version = imageVersion;
            for (int at = 4; at < data.Length; records++)
            {
                if (data[at] != 0x3A || at + 5 >= data.Length || at + 5 + data[at + 1] >= data.Length)
                    return Refuse(request, isBase ? GetFailureReason.BaseUpdateErrorHexLineLengthError : GetFailureReason.InconsistentData);
                int length = data[at + 1];
                int sum = 0;
                for (int i = at + 1; i <= at + 5 + length; i++)
                {
                    sum += data[i];
                }
                if ((sum & 0xFF) != 0)
                    return Refuse(request, isBase ? GetFailureReason.BaseUpdateErrorHexLineChecksumError : GetFailureReason.InconsistentData);
                byte recordType = data[at + 4];
                if (ended)
                    return Refuse(request, isBase ? GetFailureReason.BaseUpdateErrorConsistencyOfTheFrameReceivedByTheBase : GetFailureReason.InconsistentData);
                if (recordType == 0x01)
                    ended = true;
                else if (recordType == 0x00 && version == null && length >= 6)
                    version = KinosUnit.ReadVersion(data, at + 5);
                at += 6 + length;
            }
            if (records != data[3])
                return Refuse(request, isBase ? GetFailureReason.BaseUpdateErrorConsistencyOfTheFrameReceivedByTheBase : GetFailureReason.InconsistentData);

            imageFrames++;
            imageReceived += payload;
            imageEnded = ended;
            imageVersion = version;
            FailureCode = 0;
            return 0;
        }

        #endregion

        #region Helpers

        private KinosUnit UnitOf(FWDeviceType type)
        {
            switch (type)
            {
                case FWDeviceType.RAMLoaderBase1:
                case FWDeviceType.RAMLoaderBase1µc1:
                case FWDeviceType.RAMLoaderBase1µc2:
                case FWDeviceType.FWBase1:
                    return base1;
                case FWDeviceType.RAMLoaderBase2:
                case FWDeviceType.RAMLoaderBase2µc1:
                case FWDeviceType.RAMLoaderBase2µc2:
                case FWDeviceType.FWBase2:
                    return base2;
                default:
                    return remote;
            }
        }

        private static bool IsFirmware(FWDeviceType type)
        {
            return type == FWDeviceType.FWBase1 || type == FWDeviceType.FWBase2 || type == FWDeviceType.FWRemote;
        }

        private static bool IsFirstLoader(FWDeviceType type)
        {
            return type == FWDeviceType.RAMLoaderBase1µc1 || type == FWDeviceType.RAMLoaderBase2µc1;
        }

        private static bool IsSecondLoader(FWDeviceType type)
        {
            return type == FWDeviceType.RAMLoaderBase1µc2 || type == FWDeviceType.RAMLoaderBase2µc2;
        }

        private GetFailureReason SizeError(FWDeviceType type)
        {
            if (UnitOf(type) != remote)
                return GetFailureReason.BaseUpdateErrorIncorrectFileSize;
            return IsFirmware(type) ? GetFailureReason.IncorrectFWCRCOrLength : GetFailureReason.IncorrectRAMLoaderCRCOrLength;
        }

        private GetFailureReason CrcError(FWDeviceType type)
        {
            if (UnitOf(type) != remote)
                return GetFailureReason.BaseUpdateErrorIncorrectFileCRC;
            return IsFirmware(type) ? GetFailureReason.IncorrectFWCRCOrLength : GetFailureReason.IncorrectRAMLoaderCRCOrLength;
        }

        /// <summary>
        /// True (and code ServerDeviceBusy) while the device still writes its flash.
        /// </summary>
        private bool Busy(string request)
        {
            if (busyAnswersLeft <= 0)
                return false;
            busyAnswersLeft--;
            FailureCode = (int)GetFailureReason.ServerDeviceBusy;
            FirmwareEvent("busy: " + request);
            return true;
        }

        private byte Refuse(string request, GetFailureReason reason)
        {
            FailureCode = (int)reason;
            FirmwareEvent("refused " + request + ": " + reason);
            return ServerDeviceFailure;
        }

        private byte Accept(string request)
        {
            FailureCode = 0;
            if (request != null)
                FirmwareEvent(request);
            return 0;
        }

        private void FirmwareEvent(string text)
        {
            firmwareEvents.Add(text);
            if (firmwareEvents.Count > MaxRequests)
                firmwareEvents.RemoveAt(0);
            Console.WriteLine("Firmware " + text);
        }

        #endregion
    }
}
