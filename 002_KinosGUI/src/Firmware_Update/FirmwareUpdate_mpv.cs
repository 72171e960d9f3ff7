/*
 * Runs a firmware update wizard inside a dialog. The user first picks a zip package on a warning
 * page. The package is extracted to the temp folder with a password supplied by the core, and each
 * listed file is checked against the MD5 value in the package's XML manifest. After that the
 * wizard moves through comparison, selection, progress and finish pages. A single BackgroundWorker
 * runs each long step, choosing it from a string command passed to RunWorkerAsync, and its
 * completion handler is added again before some steps and removed once they end. Flags such as
 * isFailed, ifConnectionLost and isEndofFirmwareSent decide how Cancel, Close and the window's
 * close button end the session, which can include writing an End request to register "768".
 */
namespace KinosGUI.Firmware_Update
{
    #region Using directives.
    using System;
    using System.IO;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows.Forms;
    using Ionic.Zip;
    using System.Xml;
    using System.Xml.Serialization;
    using KinosGUI.Helpers;
    using JaldeMex.DtmGuiLibrary;
    using KinosGUI.Firmware_Update.Firmware_Update_User_Controls;
    using System.Threading;
    using System.Diagnostics.Eventing.Reader;
    #endregion

    /// <summary>
    /// This class implements the Firmware Update wizard form.
    /// </summary>
    public partial class FirmwareUpdate : Form
    {
        #region Constructor(s).

        public FirmwareUpdate()
        {
            InitializeComponent();

            // The UI thread's culture is captured here so the worker thread can apply it to
            // resource lookups before running any step.
            this.currentCulture = Thread.CurrentThread.CurrentCulture;

            // One worker serves every step of the wizard; the cancel and error paths dispose it
            // and set the field to null, and the later handlers treat null as "session already
            // ended".
            this.worker = new BackgroundWorker();
            this.worker.DoWork += new DoWorkEventHandler(this.worker_DoWork);
            // This subscription is still in place when the first worker step runs from the
            // comparison page; the completion handler removes it, and btnNext_Click adds it again
            // before the compatibility check and the update step.
            this.worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
            // CancelAsync throws InvalidOperationException unless cancellation support is on, so
            // this must stay true for the cancel and error-close paths.
            this.worker.WorkerSupportsCancellation = true;
        }

        #endregion

        #region Overidden Methods

        /// <summary>
        /// This method gets triggered after the worker is completed. Continues or finishes the workflow depending on the current page.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void worker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The worker may already have been disposed and nulled by a cancel or error-close path
            // before this event is handled.
            if (this.worker == null)
                return;

            // The reaction depends on which page control is shown, since the same handler serves
            // every wizard step.
            if (this.currentPage is ComparisonWindow)
            {
                // The steps dispatched by worker_DoWork never receive e, so e.Result stays null
                // after them; the chain therefore turns on valid, which OnLoad sets to true.
                if (e.Result == null && valid)
                {
                    // Starting the next step from inside the completed event is allowed because
                    // the worker is no longer busy at this point. GET_PACKAGE_INFORMATION is thus
                    // followed directly by SEND_FW_UPDATE_REQUEST without another click.
                    this.worker.RunWorkerAsync("SEND_FW_UPDATE_REQUEST");

                    // unsubscribe.
                    this.worker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
                }
            }
            else if (this.currentPage is ChooseWhatToUpdate)
            {
                // On the selection page, success only drops the subscription. A failure also locks
                // the wizard so the user can only leave it.
                if (e.Result == null && !this.isFailed)
                {
                    // unsubscribe.
                    this.worker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
                }
                else if (this.isFailed)
                {
                    this.btnNext.Enabled = false;
                    // The Cancel button's text is what btnCancel_Click branches on, so turning it
                    // into Close routes the next click to ErrorCloseFirmwareUpdateProcess with no
                    // confirmation prompt.
                    this.btnCancel.Text = Properties.Resources.Button_Close;
                    // unsubscribe.
                    this.worker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
                }
            }
            else if (this.currentPage is UpdateProgress)
            {
                // On the progress page, success likewise only unsubscribes.
                if (e.Result == null && !this.isFailed)
                {
                    // unsubscribe.
                    this.worker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
                }
                else if (this.isFailed)
                {
                    // After a failure the Next button reads Finish, so its next click takes the
                    // Finish branch of btnNext_Click and closes the form.
                    this.btnNext.Text = Properties.Resources.Button_Finish;
                    // unsubscribe.
                    this.worker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
                }
            }
        }


        /// <summary>
        /// This method runs on the background worker and dispatches the requested operation.
        /// Calls GetPackageInformation first and StartFWUpdateRequest after it is selected to update.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Resources looked up on this thread would otherwise use the worker thread's own
            // culture, not the culture captured in the constructor.
            Properties.Resources.Culture = this.currentCulture;

            // A null, non-string or empty argument does nothing, and an unknown command falls
            // through to the default case, so the worker then completes without running any step.
            string methodCall = e.Argument as string;
            if (!string.IsNullOrEmpty(methodCall))
            {
                switch (methodCall)
                {
                    case "GET_PACKAGE_INFORMATION":
                        this.GetPackageInformation();
                        break;

                    case "SEND_FW_UPDATE_REQUEST":
                        this.StartFWUpdateRequest();
                        break;

                    case "COMPATIBILITY_CHECK":
                        // The same GetSystemID instance is also handed to the selection page in
                        // btnNext_Click, so both see whatever this check fills in.
                        this.CheckCompatibility(getSystemId);
                        break;

                    case "SELECTED_FOR_UPDATE":
                        this.SelectedForUpdate();
                        break;
                    default: break;
                }
            }
        }

        /// <summary>
        /// This method is trigerred once the form is loaded. Also adds the firmware update add-in's WarningWindow user control to the user panel.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // The caller must set RunTime before the form is shown, because it is copied into the
            // connection manager here, before any register access.
            this.connectionManager.RunTime = this.RunTime;

            btnBack.Visible = false;
            // Next stays disabled until FirmwareUpdate_FileSelected finds a verified package.
            btnNext.Enabled = false;

            // initializes the userpanel with Warning window as the first user control.
            this.currentPage = new WarningWindow { Dock = DockStyle.Fill };
            (this.currentPage as WarningWindow).FileSelected += new EventHandler<FilePathEventArgs>(this.FirmwareUpdate_FileSelected);
            // The page control in currentPage and the CurrentPage enum value are kept in step by
            // hand; the buttons branch on the enum, while the worker handler branches on the
            // control's type.
            this.userPanel.Controls.Add(this.currentPage);
            this.CurrentPage = UserControlForm.WarningWindow;

            base.OnLoad(e);

            // The comparison step only chains into the update request once this flag is true, as
            // checked in worker_RunWorkerCompleted.
            this.valid = true;
        }

        /// <summary>
        /// This method is trigerred when a zip file is picked. Verifies the package and sets the buttons accordingly.
        /// </summary>
        private void FirmwareUpdate_FileSelected(object sender, FilePathEventArgs e)
        {
            // Verification runs before the path is stored, so the path is recorded even when the
            // package is rejected.
            this.VerifyZipPackage(e.FilePath);
            this.packageFilePath = e.FilePath;

            // VerifyZipPackage has already disabled Next on most rejections; this branch also
            // restores the Next text and turns Cancel into Close while the warning page is still
            // shown.
            if (isPackageCorrect == false)
            {
                if (currentPage is WarningWindow)
                {
                    btnNext.Text = Properties.Resources.Button_Next;
                    btnNext.Enabled = false;
                    btnCancel.Text = Properties.Resources.Button_Close;
                    btnCancel.Enabled = true;
                }
            }
            else
            {
                // A verified package enables Next, which moves the wizard to the comparison page.
                btnNext.Text = Properties.Resources.Button_Next;
                btnNext.Enabled = true;
                btnCancel.Enabled = true;
            }
        }

        /// <summary>
        /// Closing by the window frame or Alt+F4 reaches this override with btnCancelClick false,
        /// so it runs the same confirmation as the Cancel button and keeps the form open if that
        /// returns false.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            if (!btnCancelClick)
            {
                // A null worker means a cancel or error path has already ended the session, so the
                // form closes without another prompt.
                if (worker == null)
                    return;
                bool result = CancelFirmwareUpdateProcess();
                if (!result)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// This method handles the Cancel button click event accordingly.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The button text, not a separate state field, picks the path: Cancel asks the user
            // first, while Close ends the session at once after an error.
            if (btnCancel.Text.Contains(Properties.Resources.Button_Cancel))
            {
                if (worker != null)
                {
                    bool result = CancelFirmwareUpdateProcess();
                    if (result)
                    {
                        // btnCancelClick is set before Close so that OnFormClosing does not ask
                        // the same question a second time.
                        btnCancelClick = true;
                        Close();
                    }
                }
            }
            else if (btnCancel.Text.Contains(Properties.Resources.Button_Close))
            {
                if (worker != null)
                {
                    bool result = ErrorCloseFirmwareUpdateProcess();
                    if (result)
                    {
                        btnCancelClick = true;
                        Close();
                    }
                }
            }
        }

        /// <summary>
        /// This method is called when the Cancel button is clicked during various stages. Displays appropriate messages while cancelling.
        /// </summary>
        private bool CancelFirmwareUpdateProcess()
        {
            // The result stays false unless one of the branches below allows closing, and false
            // keeps the form open.
            bool result = false;
            // On the warning page only the core's firmware update thread is stopped, since no
            // update request has been written from this form yet.
            if (this.CurrentPage == UserControlForm.WarningWindow)
            {
                DialogResult answer = MessageBox.Show(this,
                        KinosGUI.Properties.Resources.Message_FWUpdateButtonCancelClick_WarningWindow,
                        KinosGUI.Properties.Resources.Message_Title_FirmwareUpdate,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Asterisk);

                if (answer == DialogResult.Yes)
                {
                    // Stopping the firmware update thread through KinosCore implicitly after clicking on cancel.
                    if (StandardGui != null && StandardGui._KinosCore != null)
                        StandardGui._KinosCore.FirmwareUpdateStopThread(0);

                    result = true;
                }
            }
            else
            {
                // While the question is open, pauseDownload is raised and the event is reset;
                // answering No restores both below.
                this.pauseDownload = true;
                resetEvent.Reset();
                DialogResult answer = MessageBox.Show(this,
                    KinosGUI.Properties.Resources.Message_FWUpdateButtonCancelClick,
                    KinosGUI.Properties.Resources.Message_Title_FirmwareUpdate,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Asterisk);

                // On Yes, the event is set again so nothing is left waiting on it. The worker is
                // then cancelled, disposed and nulled, so later button clicks and handlers return
                // early.
                if (answer == DialogResult.Yes)
                {
                    userCancelled = true;
                    resetEvent.Set();
                    // CancelAsync only sets CancellationPending, so a step already running keeps
                    // going until it checks that flag.
                    this.worker.CancelAsync();
                    this.worker.Dispose();
                    this.worker = null;

                    // Notify the frame about the disconnection.
                    if (this.ifConnectionLost)
                    {
                        if (StandardGui != null && StandardGui._KinosCore != null)
                            StandardGui._KinosCore.NotifyFrameAboutDisconnection();

                        result = true;
                    }
                    else if(!isEndofFirmwareSent)
                    {
                        // Send the "Close Session" request.
                        FWUpdateRequest fwRequest = new FWUpdateRequest();
                        // The End action for the System device type is built with a last argument
                        // of 0. It is converted to the string form the connection manager expects
                        // and written from register "768", and the reply is stored in status.
                        byte[] fwUpdMessage = fwRequest.GetBytes(ActionField.End, FWDeviceType.System, 0);
                        this.status = this.connectionManager.WriteMultipleRegisters("768", fwRequest.GetStringFromByte(fwUpdMessage));

                        if (StandardGui != null && StandardGui._KinosCore != null)
                            StandardGui._KinosCore.NotifyFrameAboutDisconnection();

                        result = true;
                    }
                    else if (this.CurrentPage == UserControlForm.UpdateProgress)
                    {
                        result = true;
                    }
                }
                else
                {
                    // Answering No clears the pause and signals the event again, so the download
                    // continues.
                    this.pauseDownload = false;
                    resetEvent.Set();
                }
            }
            return result;
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // The message is only shown while no worker step is running.
            if (this.worker.IsBusy != false)
                return;
            MessageBox.Show(this, "Help file" , "Firmware Update");
        }

        /// <summary>
        /// This method closes the firmware update process after an error and releases the worker.
        /// </summary>
        /// <returns>
        /// True: If the closing has been processed correctly.
        /// False: If the closing is not allowed.
        /// </returns>
        private bool ErrorCloseFirmwareUpdateProcess()
        {
            // No confirmation is asked here, because this path is only reached after an error
            // switched the button to Close; the worker is released first, whatever the page.
            bool result = false;
            this.worker.CancelAsync();

            // The eventual resources released upon worker cancellation.
            this.worker.Dispose();
            this.worker = null;

            // The same chain as in CancelFirmwareUpdateProcess follows, with the warning page
            // checked first: stop the core thread, or notify on a lost connection, or send End if
            // not yet sent, or allow closing on the progress page.
            if (this.CurrentPage == UserControlForm.WarningWindow)
            {
                if (StandardGui != null && StandardGui._KinosCore != null)
                    StandardGui._KinosCore.FirmwareUpdateStopThread(0);

                result = true;
            }
            else if (this.ifConnectionLost)
            {
                if (StandardGui != null && StandardGui._KinosCore != null)
                    StandardGui._KinosCore.NotifyFrameAboutDisconnection();

                result = true;
            }
            else if(!isEndofFirmwareSent)
            {
                // Send the "Close Session" request.
                FWUpdateRequest fwRequest = new FWUpdateRequest();
                // The same End request as in the cancel path, sent to register "768" so that the
                // device session is closed before the frame is notified.
                byte[] fwUpdMessage = fwRequest.GetBytes(ActionField.End, FWDeviceType.System, 0);
                this.status = this.connectionManager.WriteMultipleRegisters("768", fwRequest.GetStringFromByte(fwUpdMessage));

                if (StandardGui != null && StandardGui._KinosCore != null)
                    StandardGui._KinosCore.NotifyFrameAboutDisconnection();

                result = true;
            }
            else if (this.CurrentPage == UserControlForm.UpdateProgress)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// This method handles the Next button press, and also keeps toggling the Cancel button text between cancel and close.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Clicks are ignored once the session has ended or while a step is running, so a page
            // can never be changed under a running worker step.
            if (this.worker == null)
                return;
            else if(worker != null)
                if (this.worker.IsBusy)
                    return;

            // The Next and Update texts both advance the wizard one page, while Finish closes it.
            if (btnNext.Text.Contains(Properties.Resources.Button_Next)||btnNext.Text.Contains(Properties.Resources.Button_Update))
            {
                if (this.CurrentPage == UserControlForm.WarningWindow)
                {
                    // The file-selection handler is removed before the warning page is dropped, so
                    // that page can no longer trigger package verification.
                    WarningWindow warningWindow = this.currentPage as WarningWindow;
                    if (warningWindow != null)
                        warningWindow.FileSelected -= new System.EventHandler<FilePathEventArgs>(FirmwareUpdate_FileSelected);

                    this.CurrentPage = UserControlForm.ComparisonWindow;
                    this.userPanel.Controls.Clear();
                    this.currentPage = new ComparisonWindow();
                    this.currentPage.Dock = DockStyle.Fill;
                    this.userPanel.Controls.Add(this.currentPage);
                    // The completion handler subscribed in the constructor sees the comparison
                    // page when this step ends and starts SEND_FW_UPDATE_REQUEST if valid is set.
                    this.worker.RunWorkerAsync("GET_PACKAGE_INFORMATION");
                    btnBack.Visible = false;
                }
                else if (this.CurrentPage == UserControlForm.ComparisonWindow)
                {
                    this.CurrentPage = UserControlForm.ChooseWhatToUpdate;
                    this.userPanel.Controls.Clear();
                    // The selection page gets the tandem flag and the shared system-id object
                    // before it is shown, because the compatibility check started below fills that
                    // same object.
                    this.currentPage = new ChooseWhatToUpdate
                    {
                        IsTandem = this.IsTandemSystem(),
                        SystemId = this.getSystemId,
                    };
                    // A separate reference keeps the selection page reachable after currentPage
                    // moves on to the progress page.
                    this.currentPageForChooseWhatToUpdate = this.currentPage;
                    this.currentPage.Dock = DockStyle.Fill;
                    this.userPanel.Controls.Add(this.currentPage);
                    btnBack.Visible = false;
                    btnNext.Text = Properties.Resources.Button_Update;
                    // The handler was removed after the comparison step, so it is added again here
                    // before the compatibility check runs.
                    this.worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
                    this.worker.RunWorkerAsync("COMPATIBILITY_CHECK");
                }
                else if (this.CurrentPage == UserControlForm.ChooseWhatToUpdate)
                {
                    this.CurrentPage = UserControlForm.UpdateProgress;
                    this.userPanel.Controls.Clear();
                    this.currentPage = new UpdateProgress();
                    this.currentPage.Dock = DockStyle.Fill;
                    this.userPanel.Controls.Add(this.currentPage);
                    btnBack.Visible = false;
                    btnNext.Text = Properties.Resources.Button_Update;
                    // Added again here as well, because the selection page's completion removes
                    // the subscription in both its success and failure branches.
                    this.worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
                    this.worker.RunWorkerAsync("SELECTED_FOR_UPDATE");
                }
                else if (this.CurrentPage == UserControlForm.UpdateProgress)
                {
                    this.CurrentPage = UserControlForm.Finish;
                    this.userPanel.Controls.Clear();
                    // The finish page is not stored in currentPage, which keeps pointing at the
                    // progress page.
                    this.userPanel.Controls.Add(new FinishUpdate { Dock = DockStyle.Fill });
                    btnBack.Visible = false;
                    // Cancel is disabled and Next becomes Finish, so the only way forward is the
                    // Finish branch below.
                    btnCancel.Enabled = false;
                    btnNext.Enabled = true;
                    btnNext.Text = Properties.Resources.Button_Finish;
                }
            }
            else if (btnNext.Text.Contains(Properties.Resources.Button_Finish))
            {
                // Marked as a button close so OnFormClosing skips the cancel confirmation.
                btnCancelClick = true;
                Close();
            }
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// The MD5 of the file's bytes is turned into lowercase hex, two digits per byte, giving 32
        /// characters; for example byte 0x0A becomes "0a". The caller compares this string with the
        /// manifest's crc value using case-sensitive equality.
        /// </summary>
        private static string GetMD5HashFromFile(string fileName)
        {
            FileStream file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read,System.IO.FileShare.Read);
            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] retVal = md5.ComputeHash(file);
            file.Close();

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < retVal.Length; i++)
            {
                sb.Append(retVal[i].ToString("x2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// This method verifies the firmware update package for decryption and checking the names of the files incorporated.
        /// </summary>
        /// <param name="zipFileName">Name of the FW package</param>
        private void VerifyZipPackage(string zipFileName)
        {
            // Verification only acts while the warning page is shown, since the results are
            // written to that page's controls.
            if (this.currentPage is WarningWindow)
            {
                IPage page = (this.currentPage as IPage);
                try
                {
                    // count is static, so it is shared by every instance of the form and must be
                    // reset at the start of each verification.
                    count = 0;
                    //// Enabling again cause might be some warning was displayed and buttons got disabled.
                    this.EnableAllWarningWindowControl(page);
                    string[] arrFileNames = new string[5];
                    string manifestFile = string.Empty;
                    string zipFile = zipFileName;
                    string baseDestinationPath = System.IO.Path.GetTempPath();
                    // The package name is the last backslash-separated segment without its
                    // extension; for example C:\pkg\FW_1.zip is extracted into the folder FW_1
                    // under the temp path.
                    string[] splitZipFileName = zipFile.Split('\\');
                    string zipPackageName = System.IO.Path.GetFileNameWithoutExtension(splitZipFileName[splitZipFileName.Length - 1]);
                    string destinationZipFileName = System.IO.Path.Combine(baseDestinationPath, zipPackageName);

                    // Including password Protection
                    using (var zipPacakage1 = ZipFile.Read(zipFile))
                    {
                        try
                        {
                            int attemptCount = 0;
                            string strPwd = string.Empty;
                            try
                            {
                                // The core supplies the password through the ref arguments. If the
                                // first password is rejected, attemptCount becomes 1 and the core
                                // is asked once more; a second rejection is caught by the handler
                                // below. Existing files in the target folder are overwritten.
                                this.StandardGui._KinosCore.GetFirmwarePackageInfo(ref attemptCount, ref strPwd);
                                zipPacakage1.Password = strPwd;
                                zipPacakage1.ExtractAll(destinationZipFileName, ExtractExistingFileAction.OverwriteSilently);
                                zipPacakage1.Dispose();
                            }
                            catch (BadPasswordException)
                            {
                                attemptCount++;
                                this.StandardGui._KinosCore.GetFirmwarePackageInfo(ref attemptCount, ref strPwd);
                                zipPacakage1.Password = strPwd;
                                zipPacakage1.ExtractAll(destinationZipFileName, ExtractExistingFileAction.OverwriteSilently);
                                zipPacakage1.Dispose();
                            }
                        }
                        catch (Exception ex)
                        {
                            // An extraction error shows the exception text as the reason, but
                            // execution still goes on to the folder check, which then reports on
                            // whatever, if anything, was extracted.
                            this.DisableAllWarningWindowControl(page);
                            page.SetControl("lbReason", ex.ToString());
                        }
                    }

                    //--------- Including Folder Check

                    try
                    {
                        int hexFileCount = 0;
                        // Only the top-level files of the extracted folder are listed. The last
                        // path that contains "manifest" becomes the manifest file, and files with
                        // the .hex extension are counted.
                        if (Directory.Exists(destinationZipFileName))
                        {
                            arrFileNames = Directory.GetFiles(destinationZipFileName);
                            totalFileNumber = arrFileNames.Length;
                            for (int i = 0; i < totalFileNumber; i++)
                            {
                                if (arrFileNames[i].Contains("manifest"))
                                {
                                    manifestFile = arrFileNames[i];
                                }
                               
                                if ((System.IO.Path.GetExtension(arrFileNames[i]).Equals(".hex")))
                                {
                                    hexFileCount++;
                                }
                            }
                            // A package needs at least four .hex files; for example, three gives
                            // the incorrect-package reason, locks Next and returns before the
                            // manifest is read.
                            if (hexFileCount < 4)
                            {
                                this.DisableAllWarningWindowControl(page);
                                page.SetControl("lbUpdateInterrupted", Properties.Resources.FW_Update_Interrupted);
                                page.SetControl("lbUpdateInterrupted", "true");
                                page.SetControl("lbReason", Properties.Resources.FW_Update_IncorrectFWPackage);

                                this.isPackageCorrect = false;
                                btnNext.Enabled = false;
                                btnCancel.Text = Properties.Resources.Button_Close;
                                return;
                            }
                        }

                        // Initialize Package Manifest Object
                        packageManifestVerify.BaseFirmware = new BaseFirmware();
                        packageManifestVerify.BaseRAMLoader = new BaseRAMLoader();
                        packageManifestVerify.BaseMicroController1RAMLoader = new BaseMicroController1RAMLoader();
                        packageManifestVerify.BaseMicroController2RAMLoader = new BaseMicroController2RAMLoader();
                        packageManifestVerify.RemoteFirmware = new RemoteFirmware();
                        packageManifestVerify.RemoteRAMLoader = new RemoteRAMLoader();

                        FileStream fileStream = null;
                        if (Directory.Exists(destinationZipFileName))
                        {
                            if (System.IO.File.Exists(manifestFile))
                            {
                                // Some tasks performed on checking manifest file.
                                page.SetControl("label4", Properties.Resources.FW_Update_VerifyingZipPackage);

                                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(PackageManifest));
                                using (fileStream = new FileStream(manifestFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                                {
                                    // The whole manifest object is replaced by the deserialized
                                    // one, so the names and crc values compared below all come
                                    // from the file.
                                    packageManifestVerify = serializer.Deserialize(fileStream) as PackageManifest;
                                }
                                // This flag decides which RAM loaders are expected: the single
                                // BaseRAMLoader when false, or the two microcontroller loaders
                                // when true.
                                bool twoBaseFiles = packageManifestVerify.cbTwoBaseFiles;

                                // The reason of a package that fails as a whole; a corrupted file
                                // sets its own reason below.
                                page.SetControl("lbReason", Properties.Resources.FW_Update_IncorrectFWPackage);
                                // Each file name without its extension is checked against the
                                // manifest entries in order. A name and hash match adds one to
                                // count, a hash mismatch shows that entry's reason and stops the
                                // loop, and a file matching no entry adds nothing.
                                foreach (string file in arrFileNames)
                                {
                                    if (Path.GetFileNameWithoutExtension(file) == packageManifestVerify.BaseFirmware.Name)
                                    {
                                        //Checking the md5 data
                                        if (packageManifestVerify.BaseFirmware.crc == GetMD5HashFromFile(file))
                                        {
                                            count++;
                                            continue;
                                        }
                                        else
                                        {
                                            this.DisableAllWarningWindowControl(page);
                                            page.SetControl("lbReason", Properties.Resources.FW_Update_BaseFirmwareFileCorrupted);
                                            break;
                                        }
                                    }
                                    else if (!twoBaseFiles && Path.GetFileNameWithoutExtension(file) == packageManifestVerify.BaseRAMLoader.Name)
                                    {
                                        //Checking the md5 data
                                        if (packageManifestVerify.BaseRAMLoader.crc == GetMD5HashFromFile(file))
                                        {
                                            count++;
                                            continue;
                                        }
                                        else
                                        {
                                            this.DisableAllWarningWindowControl(page);
                                            page.SetControl("lbReason", Properties.Resources.FW_Update_BaseRAMLoaderFileCorrupted);
                                            break;
                                        }
                                    }
                                    else if (twoBaseFiles && Path.GetFileNameWithoutExtension(file) == packageManifestVerify.BaseMicroController1RAMLoader.Name)
                                    {
                                        //Checking the md5 data
                                        if (packageManifestVerify.BaseMicroController1RAMLoader.crc == GetMD5HashFromFile(file))
                                        {
                                            count++;
                                            continue;
                                        }
                                        else
                                        {
                                            this.DisableAllWarningWindowControl(page);
                                            page.SetControl("lbReason", Properties.Resources.FW_Update_BaseMC1RAMLoaderFileCorrupted);
                                            break;
                                        }
                                    }
                                    else if (twoBaseFiles && Path.GetFileNameWithoutExtension(file) == packageManifestVerify.BaseMicroController2RAMLoader.Name)
                                    {
                                        //Checking the md5 data
                                        if (packageManifestVerify.BaseMicroController2RAMLoader.crc == GetMD5HashFromFile(file))
                                        {
                                            count++;
                                            continue;
                                        }
                                        else
                                        {
                                            this.DisableAllWarningWindowControl(page);
                                            page.SetControl("lbReason", Properties.Resources.FW_Update_BaseMC2RAMLoaderFileCorrupted);
                                            break;
                                        }
                                    }
                                    else if (Path.GetFileNameWithoutExtension(file) == packageManifestVerify.RemoteFirmware.Name)
                                    {
                                        //Checking the md5 data
                                        if (packageManifestVerify.RemoteFirmware.crc == GetMD5HashFromFile(file))
                                        {
                                            count++;
                                            continue;
                                        }
                                        else
                                        {
                                            this.DisableAllWarningWindowControl(page);
                                            page.SetControl("lbReason", Properties.Resources.FW_Update_RemoteFirmwareFileCorrupted);
                                            break;
                                        }
                                    }
                                    else if (Path.GetFileNameWithoutExtension(file) == packageManifestVerify.RemoteRAMLoader.Name)
                                    {
                                        //Checking the md5 data
                                        if (packageManifestVerify.RemoteRAMLoader.crc == GetMD5HashFromFile(file))
                                        {
                                            count++;
                                        }
                                        else
                                        {
                                            this.DisableAllWarningWindowControl(page);
                                            page.SetControl("lbReason", Properties.Resources.FW_Update_RemoteRAMLoaderFileCorrupted);
                                            break;
                                        }
                                    }
                                }

                                // The extracted folder is scanned again for any file whose
                                // extension contains "txt"; finding one changes how many matched
                                // files are required below.
                                bool otherFileValidation = false;
                                DirectoryInfo di = new DirectoryInfo(destinationZipFileName);

                                foreach (var fi in di.GetFiles())
                                {
                                    if (fi.Extension.Contains("txt"))
                                    {
                                        otherFileValidation = true;
                                        break;
                                    }
                                }

                                // With a .txt file, every file except the manifest and that text
                                // file must have matched; for example seven files need a count of
                                // five. Without one, only the manifest is excluded, so six files
                                // need five. On success the extracted folder is deleted.
                                if (count == (arrFileNames.Length - 2) && otherFileValidation != false)
                                {
                                    page.SetControl("label4", Properties.Resources.FW_Update_PackageVerified);
                                    fileStream.Close();
                                    Directory.Delete(destinationZipFileName, true);
                                    this.isPackageCorrect = true;
                                }
                                else if (count == (arrFileNames.Length - 1) && otherFileValidation == false)
                                {
                                    //If validations done properly
                                    page.SetControl("label4", Properties.Resources.FW_Update_PackageVerified);
                                    fileStream.Close();
                                    Directory.Delete(destinationZipFileName, true);
                                    this.isPackageCorrect = true;
                                }
                                else
                                {
                                    // A count that does not meet either rule leaves the reason
                                    // already shown in place, from the general message or from a
                                    // corrupted-file message.
                                    this.DisableAllWarningWindowControl(page);
                                    page.SetControl("lbUpdateInterrupted", Properties.Resources.FW_Update_Interrupted);
                                    page.SetControl("lbUpdateInterrupted", "true");

                                    this.isPackageCorrect = false;
                                    btnNext.Enabled = false;
                                    btnCancel.Text = Properties.Resources.Button_Close;
                                }
                            }
                            else
                            {
                                // The folder exists but no manifest was found, so the package is
                                // rejected with the manifest reason.
                                this.DisableAllWarningWindowControl(page);
                                page.SetControl("lbUpdateInterrupted", Properties.Resources.FW_Update_Interrupted);
                                page.SetControl("lbUpdateInterrupted", "true");
                                page.SetControl("lbReason", Properties.Resources.FW_Update_ManifestFileIncorrect);

                                this.isPackageCorrect = false;
                                btnNext.Enabled = false;
                                btnCancel.Text = Properties.Resources.Button_Close;
                            }
                        }
                        else
                        {
                            // Extraction produced no folder, so the package is rejected with the
                            // missing-directory reason.
                            this.DisableAllWarningWindowControl(page);
                            page.SetControl("lbUpdateInterrupted", Properties.Resources.FW_Update_Interrupted);
                            page.SetControl("lbUpdateInterrupted", "true");
                            page.SetControl("lbReason", Properties.Resources.FW_Update_ZipFileDirectoryNotAvailable);

                            this.isPackageCorrect = false;
                            btnNext.Enabled = false;
                            btnCancel.Text = Properties.Resources.Button_Close;
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception while listing, hashing, deserializing or deleting rejects
                        // the package with the general reason.
                        this.DisableAllWarningWindowControl(page);
                        page.SetControl("lbUpdateInterrupted", Properties.Resources.FW_Update_Interrupted);
                        page.SetControl("lbUpdateInterrupted", "true");
                        page.SetControl("lbReason", Properties.Resources.FW_Update_IncorrectFWPackage);
                        page.SetControl("lbReason", "true");

                        this.isPackageCorrect = false;
                        btnNext.Enabled = false;
                        btnCancel.Text = Properties.Resources.Button_Close;
                    }
                }
                catch (Exception)
                {
                    // This outer catch handles errors raised before the inner checks, for example
                    // when ZipFile.Read cannot open the selected file.
                    this.DisableAllWarningWindowControl(page);
                    page.SetControl("lbReason", "true");
                    page.SetControl("lbReason", Properties.Resources.FW_Update_IncorrectFWPackage);

                    this.isPackageCorrect = false;
                    btnNext.Enabled = false;
                    btnCancel.Text = Properties.Resources.Button_Close;
                }
            }
        }
        #endregion

        #region Private Members

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The text of this button, either the Cancel or the Close resource string, chooses the
        /// path btnCancel_Click takes.
        /// </summary>
        private System.Windows.Forms.Button btnCancel;

        private System.Windows.Forms.Panel userPanel;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnHelp;
        private Panel panel1;
        private Button btnFinish = new Button();

        private UserControl currentControl;
        /// <summary>
        /// The page control shown in userPanel; its type is what worker_RunWorkerCompleted branches
        /// on, while the buttons use the CurrentPage enum.
        /// </summary>
        private UserControl currentPage;
        private UserControl currentPageForChooseWhatToUpdate;

        private string packageFilePath = string.Empty;    
        private CultureInfo currentCulture;
        /// <summary>
        /// The connection manager carries the register writes; OnLoad gives it the RunTime value.
        /// </summary>
        private ConnectionManager connectionManager = new ConnectionManager();
        /// <summary>
        /// Created signalled; CancelFirmwareUpdateProcess resets it while its question is open and
        /// sets it again once the user answers.
        /// </summary>
        private ManualResetEvent resetEvent = new ManualResetEvent(true);
       
        /// <summary>
        /// Holds the reply of the last register write made by the cancel and error-close paths.
        /// </summary>
        private string status = string.Empty;
        private string failureStatus = string.Empty;

        // Global Variables for Firmware Update
        #region Global Variables


        private int TO_RFU_RPL = 1000;
        private int TO_RFU_RRL = 1000;
        private int TO_RFU_BRL = 1000;

        private int ServerDeviceBusyValue = 500;

        #endregion Global Variables

        #endregion

        #region Public Members

        /// <summary>
        /// Filled by VerifyZipPackage from the package's manifest file.
        /// </summary>
        PackageManifest packageManifestVerify = new PackageManifest();
        /// <summary>
        /// Shared by the compatibility check run on the worker and the selection page that receives
        /// it as SystemId.
        /// </summary>
        GetSystemID getSystemId = new GetSystemID();

        /// <summary>
        /// Container to store all RunTime level initialization of controls.
        /// </summary>
        public IRuntime RunTime { get; set; }

        /// <summary>
        /// Gets or sets the current page of the wizard.
        /// </summary>
        private UserControlForm CurrentPage { get; set; }

        /// <summary>
        /// Represents the wrapper for the KINOS GUI and Library for methods and properties.
        /// </summary>
        public StandardGUI StandardGui { get; set; }
        #endregion


        #region Windows Forms Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the worker and connection manager are
            // released elsewhere or not at all.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirmwareUpdate));
            this.btnCancel = new System.Windows.Forms.Button();
            this.userPanel = new System.Windows.Forms.Panel();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // userPanel
            // 
            resources.ApplyResources(this.userPanel, "userPanel");
            this.userPanel.Name = "userPanel";
            // 
            // btnBack
            // 
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.AutoEllipsis = true;
            this.btnBack.Name = "btnBack";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.AutoEllipsis = true;
            this.btnNext.Name = "btnNext";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // FirmwareUpdate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.userPanel);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnHelp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FirmwareUpdate";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Counts the package files whose name and hash match a manifest entry; it is static, so
        /// all open instances share it.
        /// </summary>
        private static int count;

        /// <summary>
        /// Indicates whether the End of firmware is sent not.
        /// </summary>
        private bool isEndofFirmwareSent = false;

        /// <summary>
        /// Indicates whether whole update is valid or not.
        /// </summary>
        public bool valid = false;
        /// <summary>
        /// Number of top-level files found in the extracted package folder.
        /// </summary>
        private int totalFileNumber;
        /// <summary>
        /// Set by VerifyZipPackage; FirmwareUpdate_FileSelected enables Next only when it is true.
        /// </summary>
        private bool isPackageCorrect = false;

        /// <summary>
        /// Indicates whether the connection is lost.
        /// </summary>
        private bool ifConnectionLost = false;

        /// <summary>
        /// Indicates whether the FW update failed.
        /// </summary>
        private bool isFailed = false;

        private bool isBase1Failed = false;
        private bool isBase2Failed = false;
        private bool isRemoteFailed = false;
        private bool isRemoteFWDownloadFailed = false;
        private bool Base1Present = false;
        private bool Base2Present = false;
        private bool RemotePresent = false;

        // The following variables are used for the background worker and the cancellation handling during Firmware Update/Download.
        #region Global BackgroundWorker and Timer Settings

        private BackgroundWorker worker;

        /// <summary>
        /// Holds the total count of individual percentages to be displayed.
        /// </summary>
        private int totalPercentageCount;

        /// <summary>
        /// Holds all the different setting based on the status during Firmware Update/Download.
        /// </summary>
        private bool btnCancelClick = false;
        /// <summary>
        /// Raised while the cancel question is open and cleared again if the user answers No.
        /// </summary>
        private bool pauseDownload = false;
        /// <summary>
        /// Set only when the user confirms cancelling during a step after the warning page.
        /// </summary>
        private bool userCancelled = false;
        #endregion
    }
}
