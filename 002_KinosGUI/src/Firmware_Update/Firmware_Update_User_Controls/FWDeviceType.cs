namespace KinosGUI.Firmware_Update.Firmware_Update_User_Controls
{
    /// <summary>
    /// Byte 1 of a firmware update request (see <see cref="FWUpdateRequest"/>): the session as a
    /// whole, or the image and the unit a request is about. 0 is not a valid type.
    /// </summary>
    public enum FWDeviceType : byte
    {
        /// <summary>
        /// The update session of the whole system (start and end of the session).
        /// </summary>
        System = 0x01,

        /// <summary>
        /// The RAM loader of the remote.
        /// </summary>
        RAMLoaderRemote = 0x02,

        /// <summary>
        /// The RAM loader of base 1 (base with one loader).
        /// </summary>
        RAMLoaderBase1 = 0x03,

        /// <summary>
        /// The RAM loader of base 2 (base with one loader).
        /// </summary>
        RAMLoaderBase2 = 0x04,

        /// <summary>
        /// The RAM loader of the first microcontroller of base 1.
        /// </summary>
        RAMLoaderBase1µc1 = 0x05,

        /// <summary>
        /// The RAM loader of the first microcontroller of base 2.
        /// </summary>
        RAMLoaderBase2µc1 = 0x06,

        /// <summary>
        /// The RAM loader of the second microcontroller of base 1.
        /// </summary>
        RAMLoaderBase1µc2 = 0x07,

        /// <summary>
        /// The RAM loader of the second microcontroller of base 2.
        /// </summary>
        RAMLoaderBase2µc2 = 0x08,

        /// <summary>
        /// The firmware of base 1.
        /// </summary>
        FWBase1 = 0x09,

        /// <summary>
        /// The firmware of base 2.
        /// </summary>
        FWBase2 = 0x0A,

        /// <summary>
        /// The firmware of the remote.
        /// </summary>
        FWRemote = 0x0B
    }
}
