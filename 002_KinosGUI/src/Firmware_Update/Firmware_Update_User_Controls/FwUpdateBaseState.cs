namespace KinosGUI.Firmware_Update.Firmware_Update_User_Controls
{
    /// <summary>
    /// State of a base as reported in its block of the system ID (byte 3 for base 1, byte 37 for
    /// base 2). It decides which fields of the block are valid.
    /// </summary>
    public enum FwUpdateBaseState
    {
        /// <summary>
        /// No base answers: the block is empty.
        /// </summary>
        NOT_RESPONDING = 0,

        /// <summary>
        /// The base runs its firmware: every field is valid, the firmware version included.
        /// </summary>
        MAIN_FW_DEVICE = 1,

        /// <summary>
        /// The first-stage loader of the base runs: no firmware version.
        /// </summary>
        SBL1_LOADER_DETECTED = 2,

        /// <summary>
        /// The main loader of the base runs: no firmware version, BLE stack, vendor ID or
        /// functional level.
        /// </summary>
        MAIN_LOADER_DETECTED = 3
    }
}
