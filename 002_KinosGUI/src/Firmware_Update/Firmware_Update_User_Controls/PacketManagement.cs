using System;
using System.Globalization;

namespace KinosGUI.Firmware_Update.Firmware_Update_User_Controls
{
    class PacketManagement
    {
        /// <summary>
        /// Keeps the low eight bits, e.g. 0x1234 gives 0x34.
        /// </summary>
        public static byte GetLeastSignificantByte(ushort code)
        {
            byte lsb = (byte)(code & 0xFF);
            return lsb;
        }

        /// <summary>
        /// Shifts out the low byte, e.g. 0x1234 gives 0x12.
        /// </summary>
        public static byte GetMostSignificantByte(ushort code)
        {
            byte lsb = (byte)(code >> 8);
            byte msb = (byte)(lsb & 0xFF);
            return msb;
        }

        public object GetStringFromByte(byte[] outBuffer)
        {
            // Hex pairs have no separators, e.g. {0x0A, 0x1B} gives "0A1B". An empty array gives
            // "".
            string str=BitConverter.ToString(outBuffer).Replace("-", "");
            return str;
        }

        public static byte[] ConvertHexStringToByteArray(string hexString)
        {
            if (hexString != null)
            {
                // Each byte needs two digits, read pairwise from the start.
                if (hexString.Length % 2 != 0)
                {
                    throw new ArgumentException(String.Format(CultureInfo.InvariantCulture,
                                                              "The binary key cannot have an odd number of digits: {0}", hexString));
                }

                byte[] data = new byte[hexString.Length / 2];
                for (int index = 0; index < data.Length; index++)
                {
                    string byteValue = hexString.Substring(index * 2, 2);
                    data[index] = byte.Parse(byteValue, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                }
                return data;
            }
            else
            {
                // A null input yields two zero bytes instead of an exception.
                byte[] data = new byte[2];
                return data;
            }
        }
    }
}
