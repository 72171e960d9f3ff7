/*
 * Runtime page that shows the Modbus TCP channel's connection and message counters and lets the
 * user pick a log file and log mode. Init(guid) has to run before the other methods, because it
 * fetches the core, channel, data manager, parameter handler and event sink from the global data
 * manager into fields that the rest of the class reads. Apply calls SetLogging, which reads the
 * file and mode parameters, checks the drive and directory, and then passes both to the channel.
 * Whether problems go to a message box or to the message browser depends on isPrivateDialogEnabled
 * being 1 and silentMode being false. While the channel reports active logging, EnableLogControls
 * keeps the log file fields locked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using MBTCP_InterfacesLib;
using JaldeMex.DtmGuiLibrary;
using Jigfdt.Fdt100;
using ToolLib;
using ISFDTTEMPLATE4Lib;

namespace ModbusCommDTM
{
    /// <summary>
    /// This is an example for the dynamic Device DTM runtime dialog.
    /// </summary>
    public class PageRuntime : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Attaches tool tips to the plain labels and buttons in Init; the combo box sets its own
        /// tool tip.
        /// </summary>
        private ToolTipHelper toolTipHelper = new ToolTipHelper();
        private SaveFileDialog fileDialog;
        /// <summary>
        /// The fields from here through manager stay null until Init fills them from the global
        /// data manager.
        /// </summary>
        private MBTCP_InterfacesLib.IMBTCP_Core dtm = null; // IM_Core interface
        private MBTCP_Channel channel = null;               // IM_Channel interface
        private IisFdtParameterHandler4 paraHandler = null;
        private IDtmEvents dtmEvents = null;                // IDTMEvents, used to log messages to the message browser
        private DataManagement manager = null;              // Parameter Data objects transfer the device parameters between DTM and GUI
        /// <summary>
        /// Only the value 1 allows message boxes and the browse button; any other value sends
        /// messages to LogMessage instead.
        /// </summary>
        private int isPrivateDialogEnabled;                 // FDT specific capability
        /// <summary>
        /// When true, SetLogging shows no message box in any branch and writes to the message
        /// browser instead.
        /// </summary>
        private bool silentMode;
        private string guid;

        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Label labelLogfile;
        private Button bReset;
        private Button bBrowse;
        private dcTextBox dcTextBoxLogfile;
        private dcComboBoxLabel dcDynamicLabelComboBox1;
        private Label labelConnection;
        private TextBox textBoxConnection;
        private TextBox textBoxTimeout;
        private Label labelTimeout;
        private TextBox textBoxExceptions;
        private Label labelExceptions;
        private TextBox textBoxRecieved;
        private Label labelRecieved;
        private TextBox textBoxSend;
        private Label labelSend;
        private PictureBox pictureBox1;

        /// <summary>
        /// Intializes all GUI elements
        /// </summary>
        public PageRuntime()
        {
            InitializeComponent();
            // Starts at 0, so EnableLogControls keeps browsing disabled until Init reads the real
            // capability from the DTM.
            isPrivateDialogEnabled = 0;
        }
        /// <summary>
        /// The GUID is used to allocated the pointers of the Global Data Manager
        /// The GDM is used to share functionality between the Windows Forms DTM
        /// and the WPF uDTM
        /// The Global Data Manager is only used by methods that are not defined
        /// in FDT 2.0, but in the FDT DTM Windows Forms Library.
        /// E.g. Init(), UpdateGUI(), DesignTimeToHex()
        /// </summary>
        /// <param name="guid">DTM instance guid</param>
        public void Init(string guid)
        {
            this.guid = guid;
            try
            {
                // Each 'as' cast yields null for an entry of another type, and that null is left
                // in the field.
                dtm = GlobalDataManager.GetEntry(guid + Literal.DTM)            as IMBTCP_Core;
                channel = GlobalDataManager.GetEntry(guid + Literal.CommChannel)as MBTCP_Channel;
                manager = GlobalDataManager.GetEntry(guid + Literal.DataManager)as DataManagement;
                paraHandler = GlobalDataManager.GetEntry(guid+Literal.ParaHandler) as IisFdtParameterHandler4;
                dtmEvents = GlobalDataManager.GetEntry(guid+Literal.IDtmEvents) as IDtmEvents;
                // Unlike the casts above, this unboxing throws if the entry is null or not a bool;
                // the catch below then swallows it, leaving later fields, the control state and
                // the tool tips unset.
                silentMode = ((bool)GlobalDataManager.GetEntry(guid+Literal.P_FlagSilentMode_ID));

                //init the textbox first
                ParameterData data;
                // Stays empty when there is no data manager, so the lock condition below cannot be
                // met.
                string logFile = "";
                if (null != manager)
                {
                    manager.GetParameterData(Literal.P_LogFile_ID, out data);
                    logFile = data.GetControlString();
                }

                // A null dtm throws here, which skips the counter display, the lock state and the
                // tool tips.
                isPrivateDialogEnabled = dtm.IsPrivateDialogEnabled();
              
                // Get the current logging status and file name
                int logStatus = channel.GetLogStatus();
                // The string format is parsed by UpdateConnectionCounter.
                UpdateConnectionCounter(channel.GetConnectionCounters());

                // Status 1 with a file name locks the fields and status 0 unlocks them; any other
                // status, or 1 with an empty name, leaves the controls as they are.
                if (logStatus == 1 && logFile.Length > 0)
                { // logging is enabled and the file name was set!
                  // do not allow user to change the logging properties
                    EnableLogControls(false);
                }
                if (logStatus == 0) // logging is disabled
                {
                    EnableLogControls(true);
                }
                // set the tool tips for the controls
                toolTipHelper.AddToolTip(labelLogfile, LocalizedLiterals.Log_file_path);
                dcDynamicLabelComboBox1.SetTooltipText(LocalizedLiterals.Specifies_logging_mode);
                toolTipHelper.AddToolTip(labelConnection, LocalizedLiterals.Number_of_connections_established);
                toolTipHelper.AddToolTip(labelSend, LocalizedLiterals.Number_of_sent_messages);
                toolTipHelper.AddToolTip(labelRecieved, LocalizedLiterals.Number_of_recieved_messages);
                toolTipHelper.AddToolTip(labelExceptions, LocalizedLiterals.Number_of_recieved_Modbus_exceptions);
                toolTipHelper.AddToolTip(labelTimeout, LocalizedLiterals.Number_of_occured_timeout_errors);
                toolTipHelper.AddToolTip(bReset, LocalizedLiterals.Resets_all_counters_to_zero);
                toolTipHelper.AddToolTip(bBrowse, LocalizedLiterals.Opens_the_file_browser);
            }
            catch (Exception)
            {
                // empty
            }

        }
        /// <summary>
        /// Enables or disable the GUI elemenst for logging
        /// </summary>
        /// <param name="enable">true or false</param>
        public void EnableLogControls(bool enable)
        {
            if (enable)
            {
                dcTextBoxLogfile.ReadOnly = false;
                // Browsing opens a SaveFileDialog, so it is offered only where private dialogs are
                // allowed; the text box stays editable either way.
                if (isPrivateDialogEnabled == 1)
                {
                    bBrowse.Enabled = true;
                }
                else
                {
                    bBrowse.Enabled = false;
                }
            }
            else
            {
                dcTextBoxLogfile.ReadOnly = true;
                bBrowse.Enabled = false;
            }
        }
        /// <summary>
        /// Opens a logfile
        /// To work properly in a FDT Frame application, we need to store the file path in
        /// the TextBox, that implements the dcTextBox control.
        /// The dcTextBox object raises a custom event rather that TextChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bBrowse_Click(object sender, System.EventArgs e)
        {
            // The dialog is built once and reused; its start folder and file name come from the
            // text box only on the first click, and later clicks keep the dialog's last state.
            if (null == fileDialog)
            {
                fileDialog = new SaveFileDialog();
                fileDialog.Filter = LocalizedLiterals.Logfiles_All_files;
                fileDialog.Title = LocalizedLiterals.Specify_Logfile;

                // Set the Fileoptions, dependsing on the current setting in logging
                // We need the path!
                string currentPath = dcTextBoxLogfile.dscTextBox1.Text;
                if (!string.IsNullOrEmpty(currentPath))
                {
                    // A relative name resolves against the current directory, so the dialog may
                    // start in that folder.
                    FileInfo  finfo = new FileInfo(currentPath);
                    fileDialog.InitialDirectory = finfo.DirectoryName;
                    fileDialog.FileName = finfo.Name;
                }
            }
            
            DialogResult dResult = fileDialog.ShowDialog();
            if (dResult == DialogResult.OK)
            {
                dcTextBoxLogfile.dscTextBox1.Text = fileDialog.FileName;
            }
        }
        /// <summary>
        /// This is called by the FDT 2.0 Interface implementation Apply() methods,
        /// after all information should be stored persitently.
        /// </summary>
        /// <returns>true, if the logging was sucsessfully opened</returns>
        internal bool Apply()
        {
            // False means a check failed or the user declined; true means the channel call was
            // reached, including the case where the channel reported failure.
            return SetLogging();
        }
  
        /// <summary>
        /// Sets the logging
        /// </summary>
        private bool SetLogging()
        {
            ParameterData data;
            // Reads the value currently held for the control, which may not yet be applied to the
            // channel.
            manager.GetParameterData(Literal.P_LogFile_ID, out data);
            string logfile = data.GetControlString();

            // With no file name, the log mode control is set back to its last value so a mode
            // change cannot apply without a file.
            if (logfile.Equals(string.Empty))
            {
                manager.GetParameterData(Literal.P_LogMode_ID, out data);
                data.SetControlString(data.GetLastValueString());
                return false;
            }

            FileInfo finfo = new FileInfo(logfile);
            
            // Check drive state
            if (!Directory.Exists(finfo.Directory.Root.FullName))
            {
                string msgCheck = LocalizedLiterals.The_drive_X1_does_not_exist.Replace(Literal.ReplacePattern,finfo.Directory.Root.FullName);

                if (isPrivateDialogEnabled == 1 && (silentMode == false))
                {
                    MessageBox.Show(msgCheck);
                }
                else
                {
                    LogMessage(msgCheck);
                }
                return false;
            }
            
            // Check the path
            if (!Directory.Exists(finfo.DirectoryName))
            {
                //Only create directory if flag set. 
                if (isPrivateDialogEnabled == 1 && (silentMode == false))
                {
                    string msgCheck = LocalizedLiterals.The_path_X1_does_not_exist.Replace(Literal.ReplacePattern, finfo.DirectoryName);
                    msgCheck += LocalizedLiterals.Do_you_want_to_create_this_path;
                    DialogResult option = MessageBox.Show(msgCheck, LocalizedLiterals.Error, MessageBoxButtons.YesNoCancel);
                    if (option == DialogResult.Yes)
                    {
                        try
                        {
                            Directory.CreateDirectory(finfo.DirectoryName);
                        }
                        catch (Exception)
                        {

                            msgCheck = LocalizedLiterals.The_path_X1_could_not_be_created.Replace(Literal.ReplacePattern, finfo.DirectoryName);
                            MessageBox.Show(msgCheck, LocalizedLiterals.Error, MessageBoxButtons.OK);
                        }
                    }
                    else
                    {
                        // Restore former parameter value
                        manager.GetParameterData(Literal.P_LogMode_ID, out data);
                        data.SetControlString(data.GetLastValueString());
                        return false;
                    }
                }
                else
                {
                    LogMessage(LocalizedLiterals.The_path_X1_does_not_exist.Replace(Literal.ReplacePattern, finfo.DirectoryName));
                    try
                    {
                        Directory.CreateDirectory(finfo.DirectoryName);
                    }
                    catch (Exception )
                    {
                        LogMessage(LocalizedLiterals.The_path_X1_could_not_be_created.Replace(Literal.ReplacePattern, finfo.DirectoryName));
                    }
                }
            }

            // Get LogLevel Parameter
            manager.GetParameterData(Literal.P_LogMode_ID, out data);
            // Int16.Parse throws FormatException to the caller if the mode text is not an integer;
            // below, a value above 0 is treated as a request to write.
            Int16 value = Int16.Parse(data.GetControlString());
            // log file exists and is not open and should be created -> overwrite
            // ask only if private dialogs are enabled and not in silent mode
            if (File.Exists(logfile) &&
                channel.GetLogStatus() == 0 &&
                value > 0 &&
                isPrivateDialogEnabled == 1 &&
                silentMode == false)
            {
                DialogResult option = MessageBox.Show(LocalizedLiterals.File_already_exist_override, LocalizedLiterals.Error, MessageBoxButtons.YesNo);
                if (option != DialogResult.Yes)
                {
                    manager.GetParameterData(Literal.P_LogMode_ID, out data);
                    data.SetControlString(data.GetLastValueString());
                    return false;
                }
            }

            // set logging in channel...
            // A return of 1 is success. The lock state is then refreshed from the channel, with
            // the same rules as in Init.
            if (channel.SetLogging(logfile, value) == 1)
            {
                int logStatus = channel.GetLogStatus();
                if (logStatus == 1 && logfile.Length > 0)
                { // logging is enabled and the file name was set!
                  // do not allow user to change the logging properties
                    EnableLogControls(false);
                }
                if (logStatus == 0) // logging is disabled
                {
                    EnableLogControls(true);
                }
            }
            else
            {
                // data still holds the log mode parameter here, so a failed open sets the mode
                // control to 0.
                data.SetControlString("0");
                if (isPrivateDialogEnabled == 1 && silentMode == false)
                {
                    MessageBox.Show(LocalizedLiterals.Logfile_could_not_be_opened);
                }
                else
                {
                    LogMessage(LocalizedLiterals.Logfile_could_not_be_opened);
                }
            }
            return true;
        }
        /// <summary>
        /// Resets the message counter
        /// </summary>
        private void bReset_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The GUI counters are zeroed before the channel call, so they read 0 even if the
                // call throws and is swallowed; the connection count is left unchanged.
                textBoxSend.Text = "0";
                textBoxRecieved.Text = "0";
                textBoxExceptions.Text = "0";
                textBoxTimeout.Text = "0";
                channel.ResetCounters();
            }
            catch (Exception)
            {
                // empty
            }
        }
        /// <summary>
        /// Logs a message in the message browser
        /// </summary>
        /// <param name="message">The error message</param>
        private void LogMessage(string message)
        {
            if (null != dtmEvents)
            {
                // Messages are tagged with Literal.Systag; with no event sink they are dropped.
                dtmEvents.OnErrorMessage(Literal.Systag, message);
            }
        }
        /// <summary>
        /// Validates the entered log file path.
        /// </summary>
        /// <param name="sender">ignore</param>
        /// <param name="e">Argument</param>
        /// <returns>valid or not</returns>
        private StatesOverride dcTextBoxLogfile_OnControlEvent(object sender, System.EventArgs e)
        {
            // The cast throws InvalidCastException for any argument that is not a DtmEventArg.
            DtmEventArg arg = (DtmEventArg)e;

            // Only value updates are checked; every other event, and any path that passes both
            // checks, returns null.
            if (arg.IsUpdateValue())
            {
                string tmpPath = arg.Value;

                if (tmpPath.Equals(string.Empty))
                {
                    return new StatesOverride(ControlState.Invalid, ValueState.Invalid, ToolTipState.Invalid, ParameterDataState.Exist, LocalizedLiterals.Please_enter_a_filename);
                }

                FileInfo finfo = new FileInfo(tmpPath);

                // FileInfo resolves relative text against the current directory, so "log.txt"
                // yields a directory the raw text does not start with, while "C:\logs\a.log"
                // starts with "C:\logs".
                if (!(tmpPath.StartsWith(finfo.Directory.FullName)))
                {
                    return new StatesOverride(ControlState.Invalid, ValueState.Invalid, ToolTipState.Invalid, ParameterDataState.Exist, LocalizedLiterals.Please_enter_an_absolute_filename);
                }
            }
            return null;
        }
        /// <summary>
        /// Sets the counters shown in the GUI.
        /// </summary>
        /// <param name="data">send:recived:excepions:timeouts:connects_accepted</param>
        internal void UpdateConnectionCounter(string data)
        {
            // An empty string throws here. "C:5" shows 5 connections, because the text after the
            // first two characters is taken. "M:10:9:0:1:2" fills send 10, received 9, exceptions
            // 0, timeouts 1 and connections 2, so it needs at least six fields. Any other first
            // character is ignored.
            switch (data[0])
            {
                case 'C':
                    textBoxConnection.Text = data.Substring(2);
                    break;
                case 'M':
                    string[] split = data.Split(':');
                    textBoxSend.Text = split[1];
                    textBoxRecieved.Text = split[2];
                    textBoxExceptions.Text = split[3];
                    textBoxTimeout.Text = split[4];
                    textBoxConnection.Text = split[5];
                    break;
                default:
                    break;
            }//end switch
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on an explicit Dispose, not from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }        

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageRuntime));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.textBoxTimeout = new System.Windows.Forms.TextBox();
            this.labelTimeout = new System.Windows.Forms.Label();
            this.textBoxExceptions = new System.Windows.Forms.TextBox();
            this.labelExceptions = new System.Windows.Forms.Label();
            this.textBoxRecieved = new System.Windows.Forms.TextBox();
            this.labelRecieved = new System.Windows.Forms.Label();
            this.textBoxSend = new System.Windows.Forms.TextBox();
            this.labelSend = new System.Windows.Forms.Label();
            this.textBoxConnection = new System.Windows.Forms.TextBox();
            this.labelConnection = new System.Windows.Forms.Label();
            this.bReset = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labelLogfile = new System.Windows.Forms.Label();
            this.bBrowse = new System.Windows.Forms.Button();
            this.dcTextBoxLogfile = new JaldeMex.DtmGuiLibrary.dcTextBox();
            this.dcDynamicLabelComboBox1 = new JaldeMex.DtmGuiLibrary.dcComboBoxLabel();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.textBoxTimeout);
            this.groupBox1.Controls.Add(this.labelTimeout);
            this.groupBox1.Controls.Add(this.textBoxExceptions);
            this.groupBox1.Controls.Add(this.labelExceptions);
            this.groupBox1.Controls.Add(this.textBoxRecieved);
            this.groupBox1.Controls.Add(this.labelRecieved);
            this.groupBox1.Controls.Add(this.textBoxSend);
            this.groupBox1.Controls.Add(this.labelSend);
            this.groupBox1.Controls.Add(this.textBoxConnection);
            this.groupBox1.Controls.Add(this.labelConnection);
            this.groupBox1.Controls.Add(this.bReset);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // textBoxTimeout
            // 
            resources.ApplyResources(this.textBoxTimeout, "textBoxTimeout");
            this.textBoxTimeout.Name = "textBoxTimeout";
            this.textBoxTimeout.ReadOnly = true;
            this.textBoxTimeout.TabStop = false;
            // 
            // labelTimeout
            // 
            resources.ApplyResources(this.labelTimeout, "labelTimeout");
            this.labelTimeout.Name = "labelTimeout";
            // 
            // textBoxExceptions
            // 
            resources.ApplyResources(this.textBoxExceptions, "textBoxExceptions");
            this.textBoxExceptions.Name = "textBoxExceptions";
            this.textBoxExceptions.ReadOnly = true;
            this.textBoxExceptions.TabStop = false;
            // 
            // labelExceptions
            // 
            resources.ApplyResources(this.labelExceptions, "labelExceptions");
            this.labelExceptions.Name = "labelExceptions";
            // 
            // textBoxRecieved
            // 
            resources.ApplyResources(this.textBoxRecieved, "textBoxRecieved");
            this.textBoxRecieved.Name = "textBoxRecieved";
            this.textBoxRecieved.ReadOnly = true;
            this.textBoxRecieved.TabStop = false;
            // 
            // labelRecieved
            // 
            resources.ApplyResources(this.labelRecieved, "labelRecieved");
            this.labelRecieved.Name = "labelRecieved";
            // 
            // textBoxSend
            // 
            resources.ApplyResources(this.textBoxSend, "textBoxSend");
            this.textBoxSend.Name = "textBoxSend";
            this.textBoxSend.ReadOnly = true;
            this.textBoxSend.TabStop = false;
            // 
            // labelSend
            // 
            resources.ApplyResources(this.labelSend, "labelSend");
            this.labelSend.Name = "labelSend";
            // 
            // textBoxConnection
            // 
            resources.ApplyResources(this.textBoxConnection, "textBoxConnection");
            this.textBoxConnection.Name = "textBoxConnection";
            this.textBoxConnection.ReadOnly = true;
            this.textBoxConnection.TabStop = false;
            // 
            // labelConnection
            // 
            resources.ApplyResources(this.labelConnection, "labelConnection");
            this.labelConnection.Name = "labelConnection";
            // 
            // bReset
            // 
            resources.ApplyResources(this.bReset, "bReset");
            this.bReset.Name = "bReset";
            this.bReset.UseVisualStyleBackColor = true;
            this.bReset.Click += new System.EventHandler(this.bReset_Click);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.labelLogfile);
            this.groupBox2.Controls.Add(this.bBrowse);
            this.groupBox2.Controls.Add(this.dcTextBoxLogfile);
            this.groupBox2.Controls.Add(this.dcDynamicLabelComboBox1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // labelLogfile
            // 
            resources.ApplyResources(this.labelLogfile, "labelLogfile");
            this.labelLogfile.Name = "labelLogfile";
            // 
            // bBrowse
            // 
            resources.ApplyResources(this.bBrowse, "bBrowse");
            this.bBrowse.Name = "bBrowse";
            this.bBrowse.UseVisualStyleBackColor = true;
            this.bBrowse.Click += new System.EventHandler(this.bBrowse_Click);
            // 
            // dcTextBoxLogfile
            // 
            resources.ApplyResources(this.dcTextBoxLogfile, "dcTextBoxLogfile");
            this.dcTextBoxLogfile.BackColor = System.Drawing.Color.Transparent;
            this.dcTextBoxLogfile.ColumnStyleLabel = new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0F);
            this.dcTextBoxLogfile.CustomFilter = null;
            this.dcTextBoxLogfile.EnableLabel = false;
            this.dcTextBoxLogfile.EnableTextBox = true;
            this.dcTextBoxLogfile.EnableUnit = false;
            this.dcTextBoxLogfile.IconWidth = 21F;
            this.dcTextBoxLogfile.LabelWidth = 0F;
            this.dcTextBoxLogfile.MonitoringRefreshTime = System.TimeSpan.Parse("00:00:00");
            this.dcTextBoxLogfile.Multiline = false;
            this.dcTextBoxLogfile.Name = "dcTextBoxLogfile";
            this.dcTextBoxLogfile.ParameterId = "P_LogFile_ID";
            this.dcTextBoxLogfile.Postfix = " :";
            this.dcTextBoxLogfile.Prefix = null;
            this.dcTextBoxLogfile.ReadOnly = false;
            this.dcTextBoxLogfile.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dcTextBoxLogfile.TextBoxWidth = 45F;
            this.dcTextBoxLogfile.UnitWidth = 0F;
            this.dcTextBoxLogfile.OnControlEvent += new JaldeMex.DtmGuiLibrary.DtmControlEventHandler(this.dcTextBoxLogfile_OnControlEvent);
            // 
            // dcDynamicLabelComboBox1
            // 
            this.dcDynamicLabelComboBox1.BackColor = System.Drawing.Color.Transparent;
            this.dcDynamicLabelComboBox1.CustomFilter = null;
            this.dcDynamicLabelComboBox1.EnableLabel = true;
            resources.ApplyResources(this.dcDynamicLabelComboBox1, "dcDynamicLabelComboBox1");
            this.dcDynamicLabelComboBox1.MonitoringRefreshTime = System.TimeSpan.Parse("00:00:00");
            this.dcDynamicLabelComboBox1.Name = "dcDynamicLabelComboBox1";
            this.dcDynamicLabelComboBox1.ParameterId = "P_LogMode_ID";
            this.dcDynamicLabelComboBox1.Postfix = " : ";
            this.dcDynamicLabelComboBox1.Prefix = null;
            // 
            // PageRuntime
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.DoubleBuffered = true;
            this.Name = "PageRuntime";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
