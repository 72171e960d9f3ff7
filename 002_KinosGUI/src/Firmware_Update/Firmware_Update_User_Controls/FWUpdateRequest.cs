using System;
using System.Text;

namespace KinosGUI.Firmware_Update.Firmware_Update_User_Controls
{
    /// <summary>
    /// The firmware update request that is written to the mailbox at holding register 768
    /// (zero-based) as three registers. Layout of the six bytes:
    /// byte 0 = <see cref="ActionField"/>, byte 1 = <see cref="FWDeviceType"/>,
    /// bytes 2 to 5 = size as an unsigned 32-bit number, least significant byte first (the order
    /// of the frame index in the data frames at register 773).
    /// The size is the number of bytes of the image as it is sent in data frames; the requests of
    /// the whole system carry 0.
    /// </summary>
    public class FWUpdateRequest
    {
        #region Layout

        /// <summary>
        /// Number of bytes of a request.
        /// </summary>
        public const int Length = 6;

        /// <summary>
        /// Index of the action byte.
        /// </summary>
        public const int ActionIndex = 0;

        /// <summary>
        /// Index of the device type byte.
        /// </summary>
        public const int DeviceTypeIndex = 1;

        /// <summary>
        /// Index of the least significant byte of the size.
        /// </summary>
        public const int SizeIndex = 2;

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds the six bytes of a request.
        /// </summary>
        /// <param name="action">Start or End</param>
        /// <param name="deviceType">The session or the image the request is about</param>
        /// <param name="size">Size of the image in bytes, 0 or more</param>
        /// <returns>The request bytes</returns>
        public byte[] GetBytes(ActionField action, FWDeviceType deviceType, int size)
        {
            if (size < 0)
            {
                throw new ArgumentOutOfRangeException("size", size, "The size of an image cannot be negative.");
            }

            byte[] request = new byte[Length];
            request[ActionIndex] = (byte)action;
            request[DeviceTypeIndex] = (byte)deviceType;
            request[SizeIndex] = (byte)(size & 0xFF);
            request[SizeIndex + 1] = (byte)((size >> 8) & 0xFF);
            request[SizeIndex + 2] = (byte)((size >> 16) & 0xFF);
            request[SizeIndex + 3] = (byte)((size >> 24) & 0xFF);
            return request;
        }

        /// <summary>
        /// Writes bytes as the register string that the Modbus service takes: two uppercase hex
        /// digits per byte, no separators, e.g. {0x01, 0x0A} gives "010A".
        /// </summary>
        /// <param name="request">The bytes to write</param>
        /// <returns>The hex string</returns>
        public string GetStringFromByte(byte[] request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            StringBuilder hex = new StringBuilder(request.Length * 2);
            foreach (byte b in request)
            {
                hex.Append(b.ToString("X2"));
            }
            return hex.ToString();
        }

        /// <summary>
        /// Reads a request from the bytes written to the mailbox (the receiving side of GetBytes).
        /// </summary>
        /// <param name="request">The bytes received</param>
        /// <param name="action">The action, when the request is valid</param>
        /// <param name="deviceType">The session or image, when the request is valid</param>
        /// <param name="size">The size, when the request is valid</param>
        /// <returns>True when the bytes are a request with a known action and device type</returns>
        public static bool TryParse(byte[] request, out ActionField action, out FWDeviceType deviceType, out int size)
        {
            action = 0;
            deviceType = 0;
            size = 0;

            if (request == null || request.Length != Length)
            {
                return false;
            }

            if (!Enum.IsDefined(typeof(ActionField), request[ActionIndex]) ||
                !Enum.IsDefined(typeof(FWDeviceType), request[DeviceTypeIndex]))
            {
                return false;
            }

            uint rawSize = (uint)(request[SizeIndex]
                | (request[SizeIndex + 1] << 8)
                | (request[SizeIndex + 2] << 16)
                | (request[SizeIndex + 3] << 24));
            if (rawSize > int.MaxValue)
            {
                return false;
            }

            action = (ActionField)request[ActionIndex];
            deviceType = (FWDeviceType)request[DeviceTypeIndex];
            size = (int)rawSize;
            return true;
        }

        #endregion
    }
}
