namespace KinosGUI.Helpers
{
    /// <summary>
    /// The event code that the device puts into holding register 783 (zero-based) when it refuses
    /// a firmware update request or data frame. The register value is read as four hex digits and
    /// cast to this enum, so each value is the code on the wire. 0 means no event.
    /// Codes 0x01 to 0x09 are reported by the device that is addressed (remote or base), codes
    /// 0x10 to 0x1F by a base while it is being updated.
    /// </summary>
    public enum GetFailureReason
    {
        /// <summary>
        /// The battery is too low for an update.
        /// </summary>
        Battery = 0x01,

        /// <summary>
        /// The frame index is not the one expected next.
        /// </summary>
        IncorrectSequenceNumber = 0x02,

        /// <summary>
        /// The flash memory or the SRAM could not be written.
        /// </summary>
        ErrorWritingToFlashMemoryOrSRAM = 0x03,

        /// <summary>
        /// The flash memory could not be erased.
        /// </summary>
        EraseError = 0x04,

        /// <summary>
        /// The RAM loader received does not have the announced length or CRC.
        /// </summary>
        IncorrectRAMLoaderCRCOrLength = 0x05,

        /// <summary>
        /// The firmware received does not have the announced length or CRC.
        /// </summary>
        IncorrectFWCRCOrLength = 0x06,

        /// <summary>
        /// The device cannot enter the firmware update mode.
        /// </summary>
        UnableToSwitchToFWUpdateMode = 0x07,

        /// <summary>
        /// The request does not fit the update session (for example an end without a start).
        /// </summary>
        InconsistentData = 0x08,

        /// <summary>
        /// The device is busy; the request may be sent again later.
        /// </summary>
        ServerDeviceBusy = 0x09,

        /// <summary>
        /// The base cannot enter the firmware update mode.
        /// </summary>
        BaseUpdateErrorBaseCannotSwitchToFWUpdateMode = 0x10,

        /// <summary>
        /// The second microcontroller of the base does not answer.
        /// </summary>
        BaseUpdateErrorUC2NotResponding = 0x11,

        /// <summary>
        /// The base received a frame it does not know.
        /// </summary>
        BaseUpdateErrorUnknownFrame = 0x12,

        /// <summary>
        /// The CRC of a frame received by the base is wrong.
        /// </summary>
        BaseUpdateErrorFrameCRCError = 0x13,

        /// <summary>
        /// The base received a frame out of sequence.
        /// </summary>
        BaseUpdateErrorIncorrectSequenceNumber = 0x14,

        /// <summary>
        /// The length of a frame received by the base is wrong.
        /// </summary>
        BaseUpdateErrorFrameLengthIsNotCorrect = 0x15,

        /// <summary>
        /// A frame received by the base is inconsistent.
        /// </summary>
        BaseUpdateErrorConsistencyOfTheFrameReceivedByTheBase = 0x16,

        /// <summary>
        /// A hex line has a wrong length.
        /// </summary>
        BaseUpdateErrorHexLineLengthError = 0x17,

        /// <summary>
        /// A hex line has a wrong checksum.
        /// </summary>
        BaseUpdateErrorHexLineChecksumError = 0x18,

        /// <summary>
        /// The base reports an incorrect update.
        /// </summary>
        BaseUpdateErrorIncorrect = 0x19,

        /// <summary>
        /// The data length does not match the target.
        /// </summary>
        BaseUpdateErrorDataLengthIsNotInAccordanceWithTheTarget = 0x1A,

        /// <summary>
        /// The base cannot write the target memory.
        /// </summary>
        BaseUpdateErrorUnableToWriteTheTargetMemory = 0x1B,

        /// <summary>
        /// The base cannot erase its flash memory.
        /// </summary>
        BaseUpdateErrorEraseFlashError = 0x1C,

        /// <summary>
        /// The file size announced to the base is wrong.
        /// </summary>
        BaseUpdateErrorIncorrectFileSize = 0x1D,

        /// <summary>
        /// The file CRC computed by the base is wrong.
        /// </summary>
        BaseUpdateErrorIncorrectFileCRC = 0x1E,

        /// <summary>
        /// The link between the remote and the base was lost.
        /// </summary>
        BaseUpdateErrorRemoteBaseCommunicationLinkFailure = 0x1F
    }
}
