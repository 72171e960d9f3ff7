/*
 * Lets the user pick a firmware package through a file dialog, shows the chosen path in the text
 * box and hands it to subscribers through FileSelected. SetControl lets other code, from any
 * thread, drive the page's labels, button and text box by control name and a string value.
 */
using System;
using System.Windows.Forms;
using KinosGUI.Properties;

namespace KinosGUI.Firmware_Update.Firmware_Update_User_Controls
{
    public partial class WarningWindow : UserControl, IPage
    {

        /// <summary>
        /// Raised only when the dialog ends with OK and a handler is attached; a cancelled dialog
        /// leaves the text box and listeners untouched.
        /// </summary>
        public event EventHandler<FilePathEventArgs> FileSelected;
        public WarningWindow()
        {
            InitializeComponent();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = Resources.Filter_Firmware_Package;
            // RestoreDirectory puts the process working directory back after the dialog closes.
            dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            dialog.RestoreDirectory = true;
            dialog.Title = Resources.Message_Title_SelectFirmwarePackage;
            FilePathEventArgs args = new FilePathEventArgs();

            // Passing this as owner keeps the dialog modal over the window that hosts this
            // control.
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                string selectedPath = dialog.FileName;
                openDialogTextBox.Text = selectedPath;
                if (FileSelected != null)
                {
                    args.FilePath = selectedPath;
                    FileSelected(this, args);
                }
            }
        }

        public void SetControl(string key, string value)
        {
            // Calls from a worker thread are queued onto the UI thread with BeginInvoke, which
            // returns at once, so the change appears later and the caller does not wait for it.
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate { SetControl(key, value); });
                return;
            }
            // For labels, "true" and "false" show or hide them and any other string becomes the
            // text; for example "false" hides lbReason while "Power lost" replaces its text. The
            // button and text box only take "true" or "false" to enable or disable them, and other
            // values or unknown keys change nothing.
            switch (key)
            {
                case "lbUpdateInterrupted":
                    if (value == "true")
                    { lbUpdateInterrupted.Visible = true; }
                    else if (value == "false")
                    { lbUpdateInterrupted.Visible = false; }
                    else
                    { lbUpdateInterrupted.Text = value; }
                    break;
                case "lbReason":
                    if (value == "true")
                    { lbReason.Visible = true; }
                    else if (value == "false")
                    { lbReason.Visible = false; }
                    else
                    { lbReason.Text = value; }
                    break;
                case "warningMessage2":
                    if (value == "true")
                    { warningMessage2.Visible = true; }
                    else if (value == "false")
                    { warningMessage2.Visible = false; }
                    else
                    { warningMessage2.Text = value; }
                    break;
                case "warningMessage1":
                    if (value == "true")
                    { warningMessage1.Visible = true; }
                    else if (value == "false")
                    { warningMessage1.Visible = false; }
                    else
                    { warningMessage1.Text = value; }
                    break;
                case "label4":
                    if (value == "true")
                    { label4.Visible = true; }
                    else if (value == "false")
                    { label4.Visible = false; }
                    else
                    { label4.Text = value; }
                    break;
                case "btnOpen":
                    if (value == "true")
                    { btnOpen.Enabled = true; }
                    else if (value == "false")
                    { btnOpen.Enabled = false; }
                    break;
                case "openDialogTextBox":
                    if (value == "true")
                    { openDialogTextBox.Enabled = true; }
                    else if (value == "false")
                    { openDialogTextBox.Enabled = false; }
                    break;
                default:
                    break;
            }
        }

        public void SetControl(object obj)
        {

        }
    }
}
