namespace KinosGUI.Firmware_Update
{
    /// <summary>
    /// A page of the firmware update wizard. The wizard drives its pages by control name only,
    /// from the background worker as well as from the UI thread, so every page marshals the call
    /// to its own UI thread.
    /// </summary>
    public interface IPage
    {
        /// <summary>
        /// Sets the control named <paramref name="key"/> (its designer name). The words "true" and
        /// "false" are commands (show/hide or enable/disable, depending on the control); any other
        /// value is the control's new text or value. A key the page does not have is ignored.
        /// </summary>
        /// <param name="key">Designer name of the control</param>
        /// <param name="value">Command or value</param>
        void SetControl(string key, string value);

        /// <summary>
        /// Hands the page an object that it shows as a whole.
        /// </summary>
        /// <param name="obj">The object to show</param>
        void SetControl(object obj);
    }
}
