/*
 * Carries a file path string as event data; FilePath stays null until assigned.
 */
using System;

namespace KinosGUI.Firmware_Update.Firmware_Update_User_Controls
{
    public class FilePathEventArgs : EventArgs
    {
        public String FilePath { get; set; }
        
        public FilePathEventArgs()
        {
        }
    }
}
