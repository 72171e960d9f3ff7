namespace ModbusCommDTM
{
    using System.ComponentModel;

    /// <summary>
    /// A filter of dynamic enumeration values (values and their texts in the current language).
    /// </summary>
    public class DataFilterDynamicEnum : Component
    {
        public DataFilterDynamicEnum(IContainer container)
        {
            container.Add(this);
        }

        public string[] EnumMultilanguageValues { get; set; }

        public string[] EnumValues { get; set; }
    }
}
