namespace KinosGUI.Helpers
{
    /// <summary>
    /// The machine system: the remote family (XART8L, XART8D, XART12D) with one base (Single) or
    /// two bases (Tandem). NONE is the value before a device has been recognised.
    /// </summary>
    public enum MachineSystem
    {
        NONE = 0,
        XART8L_Single,
        XART8L_Tandem,
        XART8D_Single,
        XART8D_Tandem,
        XART12D_Single,
        XART12D_Tandem
    }
}
