/*
 * Computes a Modbus RTU style CRC-16 over the current values of a list of parameters, packed into
 * a fixed 168-byte buffer. GetCRCDataModel reads each parameter's value through
 * DataManager.IParameterValue, converts it to 2, 4 or 8 bytes according to its bit size using the
 * Uint*DataType helpers, and passes the whole buffer to ModRTU_CRC. The static helpers split a
 * 16-bit code into bytes or decode a hex string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JaldeMex.DtmGuiLibrary;

namespace KinosGUI.Helpers
{
    public class ExtendedIDCardCRC : DtmControl
    {
        /// <summary>
        /// The list order is the byte order in the CRC buffer; null entries are skipped.
        /// </summary>
        public List<ParameterData> ParameterData = new List<ParameterData>();

        /// <summary>
        /// 0x1234 gives 0x34, and GetMostSignificantByte gives 0x12.
        /// </summary>
        public static byte GetLeastSignificantByte(ushort code)
        {
            return (byte)(code & 0xff);
        }

        public static byte GetMostSignificantByte(ushort code)
        {
            byte result = (byte)(code >> 8);
            return (byte)(result & 0xff);
        }

        /// <summary>
        /// Starts at 0xFFFF, XORs in each byte and shifts right eight times, XORing 0xA001 whenever
        /// a 1 bit drops out. Only the first len bytes count, and a len beyond buf.Length throws.
        /// </summary>
        public ushort ModRTU_CRC(byte[] buf, int len)
        {
            ushort crc = 0xFFFF;

            for (int pos = 0; pos < len; pos++)
            {
                crc ^= buf[pos];

                for (int i = 8; i != 0; i--)
                {
                    if ((crc & 0x0001) != 0)
                    {
                        crc >>= 1;
                        crc ^= 0xA001;
                    }
                    else
                    {
                        crc >>= 1;
                    }
                }
            }

            return crc;
        }

        public ushort GetFactoryValue(string FactoryValue)
        {
            return Convert.ToUInt16(FactoryValue, 16);
        }

        /// <summary>
        /// An empty or null Value falls back to the factory string. Both are read as base 16, so
        /// "1A" gives 26, and anything above FFFF overflows.
        /// </summary>
        public ushort GetValue(string Value, string FactoryValue)
        {
            return Convert.ToUInt16(string.IsNullOrEmpty(Value) ? FactoryValue : Value, 16);
        }

        /// <summary>
        /// The buffer is zero-filled and the CRC always covers all 168 bytes, so unused space at
        /// the end counts as zeros. Parameters totalling more than 168 bytes make Array.Copy throw.
        /// </summary>
        public ushort GetCRCDataModel()
        {
            byte[] hexArray = new byte[168];
            int index = 0;
            byte[] bytesArray = new byte[2];
            foreach (var data in ParameterData)
            {
                if (data != null)
                {
                    object value;
                    DataManager.IParameterValue.GetParameterValue(data.ParameterHandle, out value);
                    if (data.Dtd.BitSize == 16)
                    {
                        bytesArray = new byte[2];
                        bytesArray = Uint16DataType(value);
                    }
                    else if (data.Dtd.BitSize == 32)
                    {
                        bytesArray = new byte[4];
                        bytesArray = Uint32DataType(value);
                    }
                    else if (data.Dtd.BitSize == 64)
                    {
                        bytesArray = new byte[8];
                        bytesArray = Uint64DataType(value);
                    }
                    Array.Copy(bytesArray, 0, hexArray, index, bytesArray.Length);
                    index += bytesArray.Length;
                }
            }
            if (hexArray != null)
            {
                return ModRTU_CRC(hexArray, hexArray.Length);
            }
            return 0;
        }

        /// <summary>
        /// Uses the same pair-wise decoding as HexLineExtensions, and odd lengths throw.
        /// </summary>
        public static byte[] ConvertHexStringToByteArray(string hex)
        {
            return Enumerable.Range(0, hex.Length)
            .Where(x => x % 2 == 0)
            .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
            .ToArray();
        }

        /// <summary>
        /// On a little-endian machine the bytes come out low byte first: 0x1234 gives 0x34, 0x12.
        /// </summary>
        public byte[] Uint16CRC(object value)
        {
            var bytesArray = new byte[2];
            // BitConvert.GetBytes return the versa order
            var copyArray = BitConverter.GetBytes(Convert.ToUInt16(value));
            bytesArray[0] = copyArray[0];
            bytesArray[1] = copyArray[1];
            return bytesArray;
        }

        /// <summary>
        /// Swaps to big-endian: 0x1234 gives 0x12, 0x34.
        /// </summary>
        public byte[] Uint16DataType(object value)
        {
            var bytesArray = new byte[2];
            // BitConvert.GetBytes return the versa order
            var copyArray = BitConverter.GetBytes(Convert.ToUInt16(value));
            bytesArray[0] = copyArray[1];
            bytesArray[1] = copyArray[0];
            return bytesArray;
        }

        /// <summary>
        /// Each 16-bit half is big-endian, but the low half comes first: 0x11223344 gives 0x33,
        /// 0x44, 0x11, 0x22.
        /// </summary>
        public byte[] Uint32DataType(object value)
        {
            var bytesArray = new byte[4];
            //BitConverter.GetBytes return the versa order
            var copyArray = BitConverter.GetBytes(Convert.ToUInt32(value));
            bytesArray[0] = copyArray[1];
            bytesArray[1] = copyArray[0];
            bytesArray[2] = copyArray[3];
            bytesArray[3] = copyArray[2];
            return bytesArray;
        }

        /// <summary>
        /// Follows the same rule for each 16-bit word, with the least significant word first.
        /// </summary>
        public byte[] Uint64DataType(object value)
        {
            var bytesArray = new byte[8];
            //BitConverter.GetBytes return the versa order
            var copyArray = BitConverter.GetBytes(Convert.ToUInt64(value));
            bytesArray[0] = copyArray[1];
            bytesArray[1] = copyArray[0];
            bytesArray[2] = copyArray[3];
            bytesArray[3] = copyArray[2];
            bytesArray[4] = copyArray[5];
            bytesArray[5] = copyArray[4];
            bytesArray[6] = copyArray[7];
            bytesArray[7] = copyArray[6];
            return bytesArray;
        }
    }
}
