/*
 * Splits 16-bit codes into their two bytes and converts between byte arrays and unbroken hex
 * strings, so that the output of GetStringFromByte can be read back by
 * ConvertHexStringToByteArray.
 */
using System;
using System.Globalization;

namespace KinosGUI.Firmware_Update.Firmware_Update_User_Controls
{
    class PacketManagement
    {
        public static byte GetLeastSignificantByte(ushort code)
        {
            return (byte)(code & 0xFF);
        }

        public static byte GetMostSignificantByte(ushort code)
        {
            // Shift, then mask: 0x1234 gives 0x12.
            return (byte)((code >> 8) & 0xFF);
        }

        public string GetStringFromByte(byte[] outBuffer)
        {
            // BitConverter yields "0A-1B", and removing the dashes gives "0A1B".
            return BitConverter.ToString(outBuffer).Replace("-", "");
        }

        public static byte[] ConvertHexStringToByteArray(string hexString)
        {
            if (hexString != null)
            {
                // Each byte needs exactly two hex digits.
                if (hexString.Length % 2 != 0)
                {
                    throw new ArgumentException(String.Format(CultureInfo.InvariantCulture,
                                                              "The binary key cannot have an odd number of digits: {0}", hexString));
                }

                byte[] data = new byte[hexString.Length / 2];
                for (int index = 0; index < data.Length; index++)
                {
                    // Reads two characters per byte, so "0A1B" gives 0x0A and 0x1B; a non-hex
                    // digit makes byte.Parse throw.
                    data[index] = byte.Parse(hexString.Substring(index * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                }
                return data;
            }
            else
            {
                // Null input returns two zero bytes instead of throwing.
                return new byte[2];
            }
        }
    }
}
