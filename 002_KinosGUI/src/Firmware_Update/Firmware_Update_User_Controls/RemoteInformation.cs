namespace KinosGUI.Firmware_Update.Firmware_Update_User_Controls
{
    /// <summary>
    /// Information on the remote as reported in the system ID.
    /// </summary>
    public static class RemoteInformation
    {
        /// <summary>
        /// State of the remote firmware (byte 71 of the system ID). The firmware and KCF versions
        /// are valid only in STATUS_REMOTE_IN_APPLICATION.
        /// </summary>
        public enum REMOTE_STATE
        {
            /// <summary>
            /// No remote firmware is present (the remote runs its loader).
            /// </summary>
            STATUS_REMOTE_NOT_PRESENT = 0,

            /// <summary>
            /// The remote runs its firmware.
            /// </summary>
            STATUS_REMOTE_IN_APPLICATION = 1
        }
    }
}
