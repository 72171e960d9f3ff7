namespace KinosGUI.Helpers
{
    /// <summary>
    /// The remote family, taken from the device name. It chooses the wiring-diagram template.
    /// </summary>
    public enum DeviceType
    {
        ZART8L,
        ZART8D,
        ZART12D
    }
}
