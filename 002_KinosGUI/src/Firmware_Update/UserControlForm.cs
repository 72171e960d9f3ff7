namespace KinosGUI.Firmware_Update
{
    /// <summary>
    /// The pages of the firmware update wizard, in the order in which they are shown.
    /// </summary>
    public enum UserControlForm
    {
        /// <summary>
        /// Warning and choice of the firmware package.
        /// </summary>
        WarningWindow,

        /// <summary>
        /// Package versions next to the versions read from the device.
        /// </summary>
        ComparisonWindow,

        /// <summary>
        /// Choice of the units to update.
        /// </summary>
        ChooseWhatToUpdate,

        /// <summary>
        /// Download of the chosen units.
        /// </summary>
        UpdateProgress,

        /// <summary>
        /// Last page.
        /// </summary>
        Finish
    }
}
