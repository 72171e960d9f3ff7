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
            byte[] request = new byte[6];
            request[0] = (byte)action;
            request[1] = (byte)deviceType;
            request[2] = (byte)(size & 0xFF);
            request[3] = (byte)((size >> 8) & 0xFF);
            request[4] = (byte)((size >> 16) & 0xFF);
            request[5] = (byte)((size >> 24) & 0xFF);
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
            StringBuilder hex = new StringBuilder(request.Length * 2);
            foreach (byte b in request)
            {
                hex.Append(b.ToString("X2"));
            }
            return hex.ToString();
        }

        #endregion
    }
}
