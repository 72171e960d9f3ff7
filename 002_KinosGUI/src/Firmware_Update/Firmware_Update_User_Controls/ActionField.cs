namespace KinosGUI.Firmware_Update.Firmware_Update_User_Controls
{
    /// <summary>
    /// Byte 0 of a firmware update request (see <see cref="FWUpdateRequest"/>): whether the
    /// request opens or closes the transfer of the image named by its FWDeviceType. 0 is not a
    /// valid action, so a request of zero bytes is never mistaken for a start.
    /// </summary>
    public enum ActionField : byte
    {
        /// <summary>
        /// Opens the session (System) or announces the image that follows.
        /// </summary>
        Start = 0x01,

        /// <summary>
        /// Closes the image that was sent, or the session (System).
        /// </summary>
        End = 0x02
    }
}
