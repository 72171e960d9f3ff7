/*
 * Holds one named parameter whose factory and current values are kept as hex strings and read back
 * as 16-bit unsigned numbers.
 */
using System;
using Syncfusion.XlsIO;

namespace KinosGUI.Helpers
{
    public class Parameter
    {
        public int Address_Decimal { get; set; }
        public string Address_Hex { get; set; }
        public string Name { get; set; }
        public string FactoryValue { get; set; }
        public string Value { get; set; }

        public ushort GetFactoryValue()
        {
            return Convert.ToUInt16(this.FactoryValue, 16);
        }

        public ushort GetValue()
        {
            // An unset current value falls back to the factory value.
            if (string.IsNullOrEmpty(this.Value))
                return Convert.ToUInt16(this.FactoryValue, 16);
            else
                return Convert.ToUInt16(this.Value, 16);
        }

        public void SetValue(ushort value)
        {
            // Writes four uppercase hex digits after 0x, so 42 becomes 0x002A, which GetValue
            // parses back.
            this.Value = string.Format("0x{0:X4}", value);
        }
    }
}
