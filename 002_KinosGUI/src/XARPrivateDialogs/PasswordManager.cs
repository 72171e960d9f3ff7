#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace XARPrivateDialogs
{
    /// <summary>
    /// Asks the user for the KCF transfer password of the device before a firmware update.
    /// </summary>
    public class PasswordManager
    {
        #region Constants

        private const string DialogTitle = "KCF Transfer Password";
        private const string PromptText = "Enter the KCF transfer password of the device:";
        private const string WrongPasswordText = "The password is not correct.";

        #endregion

        #region Public methods

        /// <summary>
        /// Shows the password dialog and compares the entry with the expected password. Leading
        /// and trailing zeros are ignored on both sides, as the device password is read without
        /// them.
        /// </summary>
        /// <param name="expectedPassword">the password read from the device</param>
        /// <returns>1 when the entered password matches; 0 when it does not or the user cancels</returns>
        public int ValidatePassword(string expectedPassword)
        {
            string expected = Normalize(expectedPassword);
            using (Form dialog = CreateDialog())
            {
                TextBox txtPassword = (TextBox)dialog.Controls["txtPassword"];
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return 0;
                }
                if (Normalize(txtPassword.Text) == expected)
                {
                    return 1;
                }
                MessageBox.Show(WrongPasswordText, DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
        }

        #endregion

        #region Private methods

        private static string Normalize(string password)
        {
            return (password ?? string.Empty).Trim().Trim('0');
        }

        private static Form CreateDialog()
        {
            Form dialog = new Form
            {
                Text = DialogTitle,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                MaximizeBox = false,
                MinimizeBox = false,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterParent,
                ClientSize = new Size(320, 110)
            };
            Label lblPrompt = new Label { Name = "lblPrompt", Text = PromptText, Location = new Point(12, 12), AutoSize = true };
            TextBox txtPassword = new TextBox { Name = "txtPassword", Location = new Point(12, 36), Size = new Size(296, 20), UseSystemPasswordChar = true };
            Button btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(152, 74), Size = new Size(75, 23) };
            Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(233, 74), Size = new Size(75, 23) };
            dialog.Controls.AddRange(new Control[] { lblPrompt, txtPassword, btnOK, btnCancel });
            dialog.AcceptButton = btnOK;
            dialog.CancelButton = btnCancel;
            return dialog;
        }

        #endregion
    }
}
