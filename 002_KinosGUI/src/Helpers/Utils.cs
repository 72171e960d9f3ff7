using System;
using System.Text;

namespace KinosGUI.Helpers
{
    public class Utils
    {
        /// <summary>
        /// This method converts an UInt16 value to a hexstring.
        /// For example: converting 500 to '0x01F4'.
        /// </summary>
        /// <param name="value">The UInt16 value to be converted</param>
        /// <returns>A hexstring representing value</returns>
        public static string GetHexStringFromValue(UInt16 value)
        {
            return "0x" + value.ToString("X4");
        }

        /// <summary>
        /// This method converts an UInt64 value to a hexstring,
        /// swapping the two bytes of each 16-bit word.
        /// For example: converting 500 to '0x01F4000000000000'.
        /// </summary>
        /// <param name="value">The UInt64 value to be converted</param>
        /// <returns>A hexstring representing value</returns>
        public static string GetHexStringFromValue(UInt64 value)
        {
            // BitConverter gives the host's little-endian order, so b[0] is the low byte. The
            // swaps below then put each word's high byte first.
            byte[] b = BitConverter.GetBytes(value);
            byte[] b1 = new byte[8];
            b1[0] = b[1];
            b1[1] = b[0];
            b1[2] = b[3];
            b1[3] = b[2];
            b1[4] = b[5];
            b1[5] = b[4];
            b1[6] = b[7];
            b1[7] = b[6];
            return "0x" + String.Format("{0:X2}{1:X2}{2:X2}{3:X2}{4:X2}{5:X2}{6:X2}{7:X2}", b1[0], b1[1], b1[2], b1[3], b1[4], b1[5], b1[6], b1[7]);
        }

        /// <summary>
        /// Prints six of the eight bytes. For example, value 0x44332211 and value1 0xAABB give "33
        /// : AA : BB : 22 : 11 : 44". Convert throws if value is negative or value1 exceeds 65535.
        /// </summary>
        public static string GetHexStringFrom8Byte(Object value, Object value1)
        {
            byte[] value1Bytes = BitConverter.GetBytes(Convert.ToUInt16(value1));
            byte[] valueBytes = BitConverter.GetBytes(Convert.ToUInt64(value));

            byte[] data = new byte[8];

            data[0] = valueBytes[2];
            data[1] = value1Bytes[1];
            data[2] = value1Bytes[0];
            data[3] = valueBytes[1];
            data[4] = valueBytes[0];
            data[5] = valueBytes[3];
            data[6] = valueBytes[7];
            data[7] = valueBytes[6];

            return string.Format("{0:X2} : {1:X2} : {2:X2} : {3:X2} : {4:X2} : {5:X2}", data[0], data[1], data[2], data[3], data[4], data[5] );
        }

        /// <summary>
        /// For example, value 0x01020304 and value1 0x0506 give "03.04.0102.0506". D2 pads to two
        /// digits, but a byte over 99 prints three.
        /// </summary>
        public static string GetVersionStringFrom6Bytes(UInt32 value, UInt16 value1)
        {
            byte[] valueBytes = BitConverter.GetBytes(value);
            byte[] value1Bytes = BitConverter.GetBytes(value1);

            return string.Format("{0:D2}.{1:D2}.{2:D2}{3:D2}.{4:D2}{5:D2}", valueBytes[1], valueBytes[0], valueBytes[3], valueBytes[2], value1Bytes[1], value1Bytes[0]);
        }
        /// <summary>
        /// This method converts an UInt16 value to a version string.
        /// For example: converting 0x0102 to '1.2'.
        /// </summary>
        /// <param name="value">The UInt16 value to be converted</param>
        /// <returns>A version string representing value</returns>
        public static string GetVersionStringFrom2Byte(UInt16 value)
        {
            byte[] number = BitConverter.GetBytes(value);
            // No padding is applied, so 0x0A0B gives "10.11".
            return string.Format("{0}.{1}", number[1], number[0]);
        }
    }
}
