/*
 * Hosts a DTM GUI page and ties the OK, Cancel, Apply and Help buttons to its DataManagement. The
 * DataManagement is built with this control as owner, so its NotifyForm reaches DataSetChanged.
 * DataSetChanged sets Apply and the status text from the modified and valid flags. OK and Apply
 * send the changed parameters through ApplyChanges, and Cancel restores the last values. On
 * becoming visible the control publishes its store as DataManagement.Current for DtmControl
 * screens that have no parent form.
 */
namespace JaldeMex.DtmGuiLibrary
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The standard window of a DTM GUI: a white header (panel1), the content (panel3), the
    /// OK/Cancel/Apply/Help buttons (panel2) and a status strip.
    /// </summary>
    public class StdDtmFormControl : UserControl, IOnTheFlyLocalization
    {
        #region Fields

        private System.ComponentModel.IContainer components = null;
        protected Panel panel1;
        protected Panel panel3;
        protected PictureBox decriptionArea;
        protected PictureBox devicePicture;
        protected PictureBox companyLogo;
        protected Label labelDtmSpecificLine;
        protected Label labelDeviceDescription;
        protected Label labelDeviceNameAndType;
        private Panel panel2;
        private Button buttonOK;
        private Button buttonCancel;
        private Button buttonApply;
        private Button buttonHelp;
        private StatusStrip statusstrip1;
        /// <summary>
        /// The help settings stay unset until SetHelpFile; ShowHelp swallows any failure.
        /// </summary>
        private string helpFile;
        private HelpNavigator helpNavigator;
        private string helpTopic;

        #endregion

        #region Constructor

        public StdDtmFormControl(IRuntime runtime)
        {
            RuntimeInterface = runtime;
            // This constructor also sets DataManagement.Current, so the newest form's store is
            // current even before it is shown.
            DataManager = new DataManagement(runtime, this);
            ErrorManager = new ErrorManagement();
            InitializeComponent();
        }

        #endregion

        #region Properties

        public IRuntime RuntimeInterface { get; private set; }

        public DataManagement DataManager { get; private set; }

        /// <summary>Upload and compare stay blocked until a download has happened.</summary>
        public bool PreventFromUploadAndCompare { get; set; }

        /// <summary>
        /// Set only by OnlineStateChanged; while true, DataSetChanged keeps Apply disabled.
        /// </summary>
        public bool IsOnline { get; private set; }

        /// <summary>Shows messages to the user.</summary>
        public ErrorManagement ErrorManager { get; private set; }

        #endregion

        #region Methods

        /// <summary>Receives the ActiveX messages of the frame; unknown codes are ignored.</summary>
        public virtual void IisFdtActiveX4_ActiveXMessage(object vMessage, object vData)
        {
        }

        /// <summary>
        /// Sends the changed parameters to the DTM; false when a value is refused or the sending
        /// failed.
        /// </summary>
        public virtual bool ApplyChanges()
        {
            // One refused value blocks the whole apply, so nothing is sent.
            if (!DataManager.IsValid)
                return false;
            bool sendingSuccess;
            // Only the changed-parameter list is sent, and HasOtherChanges is not checked. A
            // failed value stays changed while the others are applied, and the result is false.
            DataManager.ApplyChanges(DataManager.GetChangedParameterData(), out sendingSuccess);
            return sendingSuccess;
        }

        public virtual void OnlineStateChanged(bool online)
        {
            IsOnline = online;
            // Items[1] holds the online state and Items[5] the data-set state; both indexes rely
            // on the six labels built in InitializeComponent.
            statusstrip1.Items[1].Text = online ? "Online" : "Offline";
            // Runs NotifyForm again so Apply is reevaluated with the new IsOnline.
            DataManager.NotifyForm();
        }

        /// <summary>Called whenever the changed set or the validity of the parameters changes.</summary>
        public virtual void DataSetChanged(bool modified, bool valid)
        {
            // Example: modified true, valid true and online true gives a disabled Apply; going
            // offline re-enables it through OnlineStateChanged.
            buttonApply.Enabled = modified && valid && !IsOnline;
            // Invalid takes precedence over Modified.
            statusstrip1.Items[5].Text = !valid ? "Invalid" : (modified ? "Modified" : string.Empty);
        }

        public void EnableButtonApply(bool enable)
        {
            // This bypasses the rules of DataSetChanged, and the next DataSetChanged call
            // overwrites it.
            buttonApply.Enabled = enable;
        }

        /// <summary>Works on another runtime; the refused values are dropped.</summary>
        public void SetRuntime(IRuntime runtime)
        {
            RuntimeInterface = runtime;
            // Clearing each StatesOverride calls ParameterChanged, so the form is notified once
            // per parameter.
            DataManager.SetRuntime(runtime);
        }

        /// <summary>The final release of the GUI by the frame; true when done.</summary>
        public virtual bool GlobalDispose(bool dispose)
        {
            return true;
        }

        /// <summary>Enables or disables the whole GUI.</summary>
        public virtual void EnableDtmFormControl(bool enable)
        {
            // Only the content panel is affected; the header and the buttons stay enabled.
            panel3.Enabled = enable;
        }

        /// <summary>The frame sets the user level.</summary>
        public void SetUserLevel(string level)
        {
            SetUserLevelDerived(level);
        }

        /// <summary>Called after the user level changed.</summary>
        protected virtual void SetUserLevelDerived(string level)
        {
        }

        /// <summary>Sets what the Help button and F1 open.</summary>
        public void SetHelpFile(string file, HelpNavigator navigator, string topic)
        {
            helpFile = file;
            helpNavigator = navigator;
            helpTopic = topic;
        }

        /// <summary>Applies the current UI culture to the bound controls.</summary>
        public bool UpdateLanguage()
        {
            UpdateLanguage(this);
            return true;
        }

        private static void UpdateLanguage(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                dc boundControl = control as dc;
                if (boundControl != null)
                    boundControl.UpdateLanguage();
                // Recursion goes into every child, including the bound controls themselves, so
                // nested ones are updated too.
                UpdateLanguage(control);
            }
        }

        private void ShowHelp()
        {
            try
            {
                // Any exception from Help.ShowHelp is caught, so Help and F1 then do nothing.
                Help.ShowHelp(this, helpFile, helpNavigator, helpTopic);
            }
            catch (Exception)
            {
                // no help viewer
            }
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            ShowHelp();
            // Marking the event handled stops it from reaching the parent controls.
            hevent.Handled = true;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Hiding does not reset Current, so it keeps pointing here until another form is
            // shown.
            if (Visible)
                DataManagement.Current = DataManager;
            base.OnVisibleChanged(e);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The window stays open when a value is refused or sending fails; a control with no
            // parent form never closes.
            if (ApplyChanges() && ParentForm != null)
                ParentForm.Close();
        }

        /// <summary>Cancel discards the changes and, like OK, closes the window.</summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // CancelChanges drops refused values and writes the last values back through
            // SetControlString, which refreshes the bound controls.
            DataManager.CancelChanges();
            if (ParentForm != null)
                ParentForm.Close();
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            // The result is ignored; on failure the parameters stay in the changed list, so Apply
            // remains enabled.
            ApplyChanges();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Layout

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            panel1 = new Panel { Name = "panel1", Dock = DockStyle.Top, Height = 72, BackColor = Color.White };
            devicePicture = new PictureBox { Name = "devicePicture", Location = new Point(8, 8), Size = new Size(72, 56), SizeMode = PictureBoxSizeMode.Zoom };
            companyLogo = new PictureBox { Name = "companyLogo", Dock = DockStyle.Right, Width = 96, SizeMode = PictureBoxSizeMode.Zoom };
            decriptionArea = new PictureBox { Name = "decriptionArea", Dock = DockStyle.Bottom, Height = 2, BackColor = Color.Gainsboro };
            labelDeviceNameAndType = new Label { Name = "labelDeviceNameAndType", Location = new Point(90, 8), AutoSize = true, Font = new Font(Font, FontStyle.Bold) };
            labelDeviceDescription = new Label { Name = "labelDeviceDescription", Location = new Point(90, 28), AutoSize = true };
            labelDtmSpecificLine = new Label { Name = "labelDtmSpecificLine", Location = new Point(90, 46), AutoSize = true };
            panel1.Controls.AddRange(new Control[] { devicePicture, labelDeviceNameAndType, labelDeviceDescription, labelDtmSpecificLine, companyLogo, decriptionArea });
            panel3 = new Panel { Name = "panel3", Dock = DockStyle.Fill };
            panel2 = new Panel { Name = "panel2", Dock = DockStyle.Bottom, Height = 36 };
            buttonHelp = new Button { Name = "buttonHelp", Text = "Help", Dock = DockStyle.Right, Width = 84 };
            buttonApply = new Button { Name = "buttonApply", Text = "Apply", Dock = DockStyle.Right, Width = 84, Enabled = false };
            buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", Dock = DockStyle.Right, Width = 84 };
            buttonOK = new Button { Name = "buttonOK", Text = "OK", Dock = DockStyle.Right, Width = 84 };
            panel2.Padding = new Padding(4);
            panel2.Controls.AddRange(new Control[] { buttonHelp, buttonApply, buttonCancel, buttonOK });
            buttonOK.Click += new EventHandler(buttonOK_Click);
            buttonCancel.Click += new EventHandler(buttonCancel_Click);
            buttonApply.Click += new EventHandler(buttonApply_Click);
            buttonHelp.Click += delegate { ShowHelp(); };
            statusstrip1 = new StatusStrip { Name = "statusstrip1" };
            for (int i = 0; i < 6; i++)
            {
                statusstrip1.Items.Add(new ToolStripStatusLabel { Name = "toolStripStatusLabel" + i });
            }
            statusstrip1.Items[1].Text = "Offline";
            Controls.Add(panel3);
            Controls.Add(panel1);
            Controls.Add(panel2);
            Controls.Add(statusstrip1);
            Name = "StdDtmFormControl";
            Size = new Size(800, 600);
        }

        #endregion
    }

    /// <summary>
    /// Shows messages to the user.
    /// </summary>
    public class ErrorManagement
    {
        /// <summary>
        /// MessageBox.Show blocks until the user closes the box and returns the button pressed.
        /// </summary>
        public DialogResult OutputMessage(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(message, title, buttons, icon);
        }
    }
}
