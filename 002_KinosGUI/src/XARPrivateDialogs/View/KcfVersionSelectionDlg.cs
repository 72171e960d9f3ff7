/*
 * Shows a modal choice between two configuration file versions: the constructor reduces the given
 * version to "V1" or "V2" and checks the matching radio button, the user confirms with OK or
 * Cancel, and NewKCFVersion reads the choice back.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace XARPrivateDialogs.View
{
    /// <summary>
    /// Lets the user choose the configuration file (KCF) version of the device: V1 or V2.
    /// </summary>
    public class KcfVersionSelectionDlg : Form
    {
        #region Fields

        private const string KcfVersion1 = "V1";
        private const string KcfVersion2 = "V2";

        private readonly string currentKcfVersion;
        private GroupBox grpVersion;
        private RadioButton rbVersion1;
        private RadioButton rbVersion2;
        private Button btnOK;
        private Button btnCancel;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the dialog with the current version selected ("V1"; anything else selects V2).
        /// </summary>
        /// <param name="currentKcf">the KCF version of the device</param>
        public KcfVersionSelectionDlg(string currentKcf)
        {
            // Any value other than "V1", null included, becomes "V2". InitializeComponent must run
            // before the Checked lines, as it creates the radio buttons.
            currentKcfVersion = currentKcf == KcfVersion1 ? KcfVersion1 : KcfVersion2;
            InitializeComponent();
            rbVersion1.Checked = currentKcfVersion == KcfVersion1;
            rbVersion2.Checked = currentKcfVersion == KcfVersion2;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The chosen version: "V1" or "V2".
        /// </summary>
        public string NewKCFVersion
        {
            // Both radio buttons sit in grpVersion, so checking one unchecks the other; any state
            // without V1 checked returns "V2".
            get { return rbVersion1.Checked ? KcfVersion1 : KcfVersion2; }
        }

        #endregion

        #region Private methods

        private void InitializeComponent()
        {
            grpVersion = new GroupBox { Text = "Configuration file version", Location = new Point(12, 12), Size = new Size(256, 76) };
            rbVersion1 = new RadioButton { Name = "rbVersion1", Text = "V1 (001.000)", Location = new Point(16, 22), AutoSize = true };
            rbVersion2 = new RadioButton { Name = "rbVersion2", Text = "V2 (002.000)", Location = new Point(16, 46), AutoSize = true };
            grpVersion.Controls.Add(rbVersion1);
            grpVersion.Controls.Add(rbVersion2);
            btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(112, 100), Size = new Size(75, 23) };
            btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(193, 100), Size = new Size(75, 23) };

            Text = "Configuration File Version Change";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(280, 135);
            Controls.Add(grpVersion);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        #endregion
    }
}
