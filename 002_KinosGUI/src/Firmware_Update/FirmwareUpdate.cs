/*
 * Validates a password-protected firmware package and starts a device update from the comparison
 * page. GetPackageInformation extracts the archive into a temp folder through
 * ExtractPackageEntries and counts its .hex files. It then reads the XML manifest, runs a CRC
 * check for each named hex file and shows the outcome, keeping a tally in the static count.
 * StartFWUpdateRequest then sends two Start/System frames to register 768, downloads the remote
 * RAM loader and reads the system ID, checking isFailed between steps.
 * SendEndofFirmwareUpdateRequest follows the same write-then-read pattern with an End frame, and
 * all three route failures into DisplayConnectionLostFWUpdateRequest, DeviceBusy or FailureReason,
 * which set the shared failure flags.
 */
namespace KinosGUI.Firmware_Update
{
    using System;
    using System.IO;
    using System.Xml.Serialization;
    using System.Windows.Forms;
    using System.Threading;
    using Ionic.Zip;
    using KinosGUI.Helpers;
    using KinosGUI.Firmware_Update.Firmware_Update_User_Controls;
    using KinosGUI.Properties;
    using JaldeMex.DtmGuiLibrary;

    public partial class FirmwareUpdate : Form
    {
        /// <summary>
        /// Does nothing beyond disabling Next unless the current page is a ComparisonWindow. Next
        /// stays disabled on every outcome here; on success only its text changes, and
        /// StartFWUpdateRequest enables it later if isFailed is still false. All results reach the
        /// page through IPage.SetControl with control names and string values.
        /// </summary>
        public void GetPackageInformation()
        {
            // Invoke is synchronous, so Next is disabled before extraction starts even when this
            // runs off the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    this.btnNext.Enabled = false;
                }));
            }
            else
            {
                this.btnNext.Enabled = false;
            }

            if (this.currentPage is ComparisonWindow)
            {
                IPage pg = this.currentPage as IPage;

                // count is static and is reset at the start of each run. It rises once for every
                // false result from CheckHexFileCRC, and the verification test near the end
                // compares it with the number of extracted files.
                FirmwareUpdate.count = 0;
                int progressValue = 0;
                string[] files = new string[8];

                string fileName = string.Empty;
                string strZipFile = this.packageFilePath;
                string strTempDir = System.IO.Path.GetTempPath();
                // The folder name comes from the last backslash-separated part of the package
                // path. For example, C:\pkgs\fw_1.zip gives name "fw_1" and a folder of
                // %TEMP%fw_1\fw_1, because the name is appended to the temp path and then combined
                // with itself again.
                string[] pathParts = strZipFile.Split('\\');
                string name = System.IO.Path.GetFileNameWithoutExtension(pathParts[pathParts.Length - 1]);

                strTempDir += name;
                strTempDir = System.IO.Path.Combine(strTempDir, name);
                string readmeFileName = "";

                int i = 0;
                string password = string.Empty;

                // Runs once per validation pass, before any CRC check of this package.
                HexFile.ClearAllDictionary();

                using (ZipFile zip = ZipFile.Read(strZipFile))
                {
                    try
                    {
                        i = 0;
                        password = string.Empty;

                        // i starts at 0 and is passed by ref together with the password. The
                        // password that comes back is set on the archive and is also passed to
                        // every entry's extraction.
                        this.StandardGui._KinosCore.GetFirmwarePackageInfo(ref i, ref password);

                        zip.Password = password;
                        ExtractPackageEntries(zip, strTempDir, password);
                        zip.Dispose();
                    }
                    catch (BadPasswordException)
                    {
                        // On a wrong password, i is advanced by one and a second password is
                        // requested for a single retry. A BadPasswordException from this retry, or
                        // an InvalidDataException from ExtractPackageEntries, is not caught by the
                        // catch further down, because that try starts after this block.
                        i++;

                        this.StandardGui._KinosCore.GetFirmwarePackageInfo(ref i, ref password);

                        zip.Password = password;
                        ExtractPackageEntries(zip, strTempDir, password);
                        zip.Dispose();
                    }
                }

                try
                {
                    int hexFileCount = 0;

                    if (Directory.Exists(strTempDir))
                    {
                        // Directory.GetFiles is not recursive, so only files at the top level of
                        // the extraction folder are counted, matched or checked.
                        files = Directory.GetFiles(strTempDir);

                        for (int j = 0; j < files.Length; j++)
                        {
                            // The manifest is matched by a substring of the full path. If several
                            // paths match, the last one wins.
                            if (files[j].Contains("manifest"))
                            {
                                fileName = files[j];
                            }
                            // The extension comparison is ordinal and case-sensitive, so a file
                            // ending in ".HEX" does not count toward the four.
                            if (Path.GetExtension(files[j]).Equals(".hex"))
                            {
                                hexFileCount++;
                            }
                        }
                        // Fewer than four .hex files marks the package as incorrect. The method
                        // returns early, Cancel becomes Close, the update does not start, and the
                        // extracted folder is left in place.
                        if (hexFileCount < 4)
                        {
                            // Hides the version labels and shows the interrupted banner, and
                            // DisableAllComparisonWindowControl also sets Cancel to Close. The
                            // lbReason text then says the package is incorrect.
                            DisableAllComparisonWindowControl(pg);
                            pg.SetControl("lbUpdateInterrupted", Resources.FW_Update_Interrupted);
                            pg.SetControl("lbUpdateInterrupted", "true");
                            pg.SetControl("lbReason", Resources.FW_Update_IncorrectFWPackage);

                            this.isPackageCorrect = false;
                            this.valid = false;

                            this.btnNext.Enabled = false;
                            this.btnCancel.Text = Resources.Button_Close;
                            return;
                        }
                    }

                    // A single HexFile instance performs every CRC check below.
                    HexFile hexFile = new HexFile();

                    FileStream fileStream = null;
                    if (Directory.Exists(strTempDir))
                    {
                        if (File.Exists(fileName))
                        {
                            XmlSerializer reader = new XmlSerializer(typeof(PackageManifest));
                            // The stream is closed once the manifest is read, so that
                            // Directory.Delete and a later extraction into the folder do not fail
                            // on an open manifest.
                            using (fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                            {
                                packageManifestVerify = reader.Deserialize(fileStream) as PackageManifest;
                            }
                            // twoBaseFiles chooses the base RAM loader entries. When it is true,
                            // the MicroController1 version is shown and the MicroController1 and
                            // MicroController2 loaders are checked. Otherwise the single
                            // BaseRAMLoader is shown and checked.
                            bool twoBaseFiles = packageManifestVerify.cbTwoBaseFiles;

                            // A null package name sends the string "false" to lblPackageName, the
                            // same value these pages use elsewhere to hide a control.
                            if (packageManifestVerify.PackageName != null)
                            {
                                pg.SetControl("lblPackageName", packageManifestVerify.PackageName);
                            }
                            else
                            {
                                pg.SetControl("lblPackageName", "false");
                            }
                            pg.SetControl("lbBaseFWVersionValue", packageManifestVerify.BaseFirmware.Version);

                            if (twoBaseFiles == true)
                            {
                                pg.SetControl("lbBaseRAMLoaderValue", packageManifestVerify.BaseMicroController1RAMLoader.Version);
                            }
                            else
                            {
                                pg.SetControl("lbBaseRAMLoaderValue", packageManifestVerify.BaseRAMLoader.Version);
                            }

                            pg.SetControl("lbRemoteFWVersionValue", packageManifestVerify.RemoteFirmware.Version);
                            pg.SetControl("lbRemoteRAMLoaderValue", packageManifestVerify.RemoteRAMLoader.Version);

                            // Every extracted file is tested against every manifest entry by
                            // substring. A file whose path contains more than one entry name
                            // passes through several branches, and each of those branches can
                            // raise count.
                            foreach (string file in files)
                            {
                                if (packageManifestVerify.BaseFirmware.Name != null && file.Contains(packageManifestVerify.BaseFirmware.Name))
                                {
                                    pg.SetControl("lbMessage", Resources.FW_Update_ValidatingFile + packageManifestVerify.BaseFirmware.Name);
                                    // Each branch sets the bar to the same 150 before its check,
                                    // so the bar does not move from file to file. Only the
                                    // successful branches below set 1000.
                                    progressValue = 150;
                                    pg.SetControl("progressBarSystemInfo", System.Convert.ToString(progressValue));
                                    // The whole manifest is passed in rather than the single
                                    // entry, and a false result raises count and sets the
                                    // "initialImage" value on the icon.
                                    if (!hexFile.CheckHexFileCRC(file, packageManifestVerify))
                                    {
                                        FirmwareUpdate.count++;
                                        pg.SetControl("pbBaseFW", "initialImage");
                                    }
                                    else
                                    {
                                        pg.SetControl("pbBaseFW", "image");
                                    }
                                }

                                // Only without two base files is the single BaseRAMLoader entry
                                // checked, so its Name is never read when twoBaseFiles is true.
                                if (twoBaseFiles != true)
                                {
                                    if (packageManifestVerify.BaseRAMLoader.Name != null && file.Contains(packageManifestVerify.BaseRAMLoader.Name))
                                    {
                                        pg.SetControl("lbMessage", Resources.FW_Update_ValidatingFile + packageManifestVerify.BaseRAMLoader.Name);
                                        progressValue = 150;
                                        pg.SetControl("progressBarSystemInfo", System.Convert.ToString(progressValue));
                                        if (!hexFile.CheckHexFileCRC(file, packageManifestVerify))
                                        {
                                            FirmwareUpdate.count++;
                                            pg.SetControl("pbBaseRAM", "initialImage");
                                        }
                                        else
                                        {
                                            pg.SetControl("pbBaseRAM", "image");
                                        }
                                    }
                                }
                                // The MicroController1 and MicroController2 loaders both report to
                                // pbBaseRAM, so that icon shows the result of whichever of the two
                                // was checked last.
                                if (twoBaseFiles == true && packageManifestVerify.BaseMicroController1RAMLoader.Name != null && file.Contains(packageManifestVerify.BaseMicroController1RAMLoader.Name))
                                {
                                    pg.SetControl("lbMessage", Resources.FW_Update_ValidatingFile + packageManifestVerify.BaseMicroController1RAMLoader.Name);
                                    progressValue = 150;
                                    pg.SetControl("progressBarSystemInfo", System.Convert.ToString(progressValue));
                                    if (!hexFile.CheckHexFileCRC(file, packageManifestVerify))
                                    {
                                        FirmwareUpdate.count++;
                                        pg.SetControl("pbBaseRAM", "initialImage");
                                    }
                                    else
                                    {
                                        pg.SetControl("pbBaseRAM", "image");
                                    }
                                }
                                if (twoBaseFiles == true && packageManifestVerify.BaseMicroController2RAMLoader.Name != null && file.Contains(packageManifestVerify.BaseMicroController2RAMLoader.Name))
                                {
                                    pg.SetControl("lbMessage", Resources.FW_Update_ValidatingFile + packageManifestVerify.BaseMicroController2RAMLoader.Name);
                                    progressValue = 150;
                                    pg.SetControl("progressBarSystemInfo", System.Convert.ToString(progressValue));
                                    if (!hexFile.CheckHexFileCRC(file, packageManifestVerify))
                                    {
                                        FirmwareUpdate.count++;
                                        pg.SetControl("pbBaseRAM", "initialImage");
                                    }
                                    else
                                    {
                                        pg.SetControl("pbBaseRAM", "image");
                                    }
                                }

                                // The remote firmware and remote RAM loader use their own icons,
                                // pbRemoteFW and pbRemoteRAM.
                                if (packageManifestVerify.RemoteFirmware.Name != null && file.Contains(packageManifestVerify.RemoteFirmware.Name))
                                {
                                    pg.SetControl("lbMessage", Resources.FW_Update_ValidatingFile + packageManifestVerify.RemoteFirmware.Name);
                                    progressValue = 150;
                                    pg.SetControl("progressBarSystemInfo", System.Convert.ToString(progressValue));
                                    if (!hexFile.CheckHexFileCRC(file, packageManifestVerify))
                                    {
                                        FirmwareUpdate.count++;
                                        pg.SetControl("pbRemoteFW", "initialImage");
                                    }
                                    else
                                    {
                                        pg.SetControl("pbRemoteFW", "image");
                                    }
                                }

                                if (packageManifestVerify.RemoteRAMLoader.Name != null && file.Contains(packageManifestVerify.RemoteRAMLoader.Name))
                                {
                                    pg.SetControl("lbMessage", Resources.FW_Update_ValidatingFile + packageManifestVerify.RemoteRAMLoader.Name);
                                    progressValue = 150;
                                    pg.SetControl("progressBarSystemInfo", System.Convert.ToString(progressValue));
                                    if (!hexFile.CheckHexFileCRC(file, packageManifestVerify))
                                    {
                                        FirmwareUpdate.count++;
                                        pg.SetControl("pbRemoteRAM", "initialImage");
                                    }
                                    else
                                    {
                                        pg.SetControl("pbRemoteRAM", "image");
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A missing manifest file gives its own reason text. Unlike the
                            // hex-count branch, isPackageCorrect is not changed here and the
                            // extracted folder stays on disk.
                            DisableAllComparisonWindowControl(pg);
                            pg.SetControl("lbUpdateInterrupted", Resources.FW_Update_Interrupted);
                            pg.SetControl("lbReason", Resources.FW_Update_ManifestFileIncorrect);
                            this.valid = false;
                            return;
                        }
                    }

                    // Looks for a readme: the first file whose extension contains "txt", in the
                    // order GetFiles returns them.
                    bool fileFound = false;

                    DirectoryInfo info = new DirectoryInfo(strTempDir);
                    FileInfo[] fileInfo = info.GetFiles();
                    for (int n = 0; n < fileInfo.Length; n++)
                    {
                        if (fileInfo[n].Extension.Contains("txt"))
                        {
                            readmeFileName = System.IO.Path.GetFileName(fileInfo[n].Name);
                            fileFound = true;
                            break;
                        }
                    }

                    // The package counts as verified only when count equals the number of
                    // extracted files minus the manifest and readme. For example, 6 files
                    // including a manifest and a readme need count 4. If neither branch matches,
                    // the package is refused: the reason is shown, the update does not start and
                    // the temp folder is kept.
                    if (FirmwareUpdate.count == files.Length - 2 && fileFound != false)
                    {
                        pg.SetControl("lbMessage", Resources.FW_Update_PackageVerified);
                        progressValue = 1000;
                        string readmeCopyPath = System.IO.Path.GetTempPath();
                        string source = strTempDir;
                        // source is the readme inside the extraction folder, joined with a
                        // backslash, for example %TEMP%fw_1\fw_1\readme.txt.
                        source = source + "\\" + readmeFileName;
                        // The readme keeps its name: "readme.txt" becomes "%TEMP%readme.txt". The
                        // copy must come before the folder is deleted because the source lies
                        // inside it, and overwrite lets repeated runs succeed.
                        readmeCopyPath = readmeCopyPath + readmeFileName;

                        System.IO.File.Copy(source, readmeCopyPath, true);

                        // The copied path goes to the link control so the readme can still be
                        // opened after the folder is deleted.
                        pg.SetControl("linklblReadMe", readmeCopyPath);
                        pg.SetControl("lblReadMe", "true");
                        pg.SetControl("progressBarSystemInfo", System.Convert.ToString(progressValue));
                        fileStream.Close();
                        // Deletes only the inner folder, for example %TEMP%fw_1\fw_1, with all its
                        // contents. The outer %TEMP%fw_1 folder stays.
                        System.IO.Directory.Delete(strTempDir, true);
                        // The text changes to Next, but the button remains disabled until
                        // StartFWUpdateRequest enables it.
                        this.btnNext.Text = Resources.Button_Next;

                    }
                    else if (FirmwareUpdate.count == files.Length - 1 && fileFound == false)
                    {
                        pg.SetControl("lbMessage", Resources.FW_Update_PackageVerified);
                        progressValue = 1000;
                        pg.SetControl("linklblReadMe", "false");
                        pg.SetControl("lblReadMe", "false");
                        pg.SetControl("progressBarSystemInfo", System.Convert.ToString(progressValue));
                        fileStream.Close();
                        System.IO.Directory.Delete(strTempDir, true);
                        this.btnNext.Text = Resources.Button_Next;

                    }
                    else
                    {
                        // This branch takes any other count, including a count raised twice by one
                        // file matching two entry names, and leaves the folder in place.
                        DisableAllComparisonWindowControl(pg);
                        pg.SetControl("lbUpdateInterrupted", Resources.FW_Update_Interrupted);
                        pg.SetControl("lbReason", Resources.FW_Update_IncorrectFWPackage);
                        this.valid = false;
                    }
                }
                catch (Exception)
                {
                    DisableAllComparisonWindowControl(pg);
                    pg.SetControl("lbUpdateInterrupted", Resources.FW_Update_Interrupted);
                    pg.SetControl("lbReason", Resources.FW_Update_Error);
                    this.valid = false;
                }
            }
        }

        /// <summary>
        /// Extracts in two passes. The first pass resolves every entry's target path and throws
        /// InvalidDataException if any of them would land outside baseDirectory, before anything is
        /// written. Only then does the second pass extract each entry, overwriting existing files.
        /// For example, an entry named "..\x.hex" resolves above the folder and stops the whole
        /// extraction.
        /// </summary>
        private static void ExtractPackageEntries(ZipFile zip, string baseDirectory, string password)
        {
            string basePath = Path.GetFullPath(baseDirectory);
            // The trailing separator makes the prefix test exact. Without it, a base of C:\T\pkg
            // would also accept C:\T\pkg2\a.hex, because that path starts with the same
            // characters.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }

            foreach (ZipEntry entry in zip)
            {
                string targetPath = Path.GetFullPath(Path.Combine(basePath, entry.FileName));
                // The comparison ignores case, as Windows paths do, so a difference only in letter
                // case does not reject an entry.
                if (!targetPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                {
                    throw new InvalidDataException("Package entry lies outside the extraction folder: " + entry.FileName);
                }
            }

            foreach (ZipEntry entry in zip)
            {
                // The extraction target is the original baseDirectory; the full path computed
                // above is used only for the check.
                entry.ExtractWithPassword(baseDirectory, ExtractExistingFileAction.OverwriteSilently, password);
            }
        }

        /// <summary>
        /// Reports a failed request on whichever page is showing. errorReason "deviceError" gives
        /// the "not responding" text, and every other value, such as "connection lost", gives the
        /// "cannot connect" text. On a ComparisonWindow, deviceType is ignored, isFailed is set,
        /// and only the non-device-error case also sets ifConnectionLost. On an UpdateProgress,
        /// deviceType picks the row and its flag. A type such as "firstRequest" matches no row
        /// there, so nothing changes on that page.
        /// </summary>
        private void DisplayConnectionLostFWUpdateRequest(IPage page, string deviceType, string errorReason)
        {
            if (page is ComparisonWindow)
            {
                if (errorReason.Equals("deviceError"))
                {
                    DisableAllComparisonWindowControl(page);

                    isFailed = true;

                    // Both branches reset the bar, show an error message and turn Next into Finish
                    // with Cancel enabled.
                    page.SetControl("progressBarSystemInfo", "0");

                    page.SetControl("lbReason", Resources.FW_Update_DeviceNotResponding);
                    page.SetControl("lbMessage", Resources.FW_Update_Error);

                    this.btnNext.Text = Resources.Button_Finish;
                    this.btnCancel.Enabled = true;
                }
                else
                {
                    DisableAllComparisonWindowControl(page);

                    isFailed = true;

                    page.SetControl("progressBarSystemInfo", "0");

                    page.SetControl("lbReason", Resources.FW_Update_Reason_CannotConnectToDevice);
                    page.SetControl("lbMessage", Resources.FW_Update_Error);

                    this.ifConnectionLost = true;

                    this.btnNext.Text = Resources.Button_Finish;
                    this.btnCancel.Enabled = true;
                }
            }
            else if (page is UpdateProgress)
            {
                // The Base1, Base2 and Remote rows set only their own flag and not isFailed, so
                // the row is marked failed but the system-level state stays as it was.
                if (deviceType == "Base1")
                {
                    if (errorReason.Equals("deviceError"))
                    {
                        // The same control receives "0" and then "false"; how each string is
                        // applied is up to the page's SetControl.
                        page.SetControl("progBarBase1Update", "0");
                        page.SetControl("lblBase1Update", Resources.FW_Update_DeviceNotResponding);
                        page.SetControl("progBarBase1Update", "false");
                        page.SetControl("pBoxBase1Update", "image");
                        isBase1Failed = true;
                    }
                    else
                    {
                        page.SetControl("progBarBase1Update", "0");
                        page.SetControl("lblBase1Update", Resources.FW_Update_Reason_CannotConnectToDevice);
                        page.SetControl("progBarBase1Update", "false");
                        page.SetControl("pBoxBase1Update", "image");
                        isBase1Failed = true;
                    }
                }
                else if (deviceType == "Base2")
                {
                     if (errorReason.Equals("deviceError"))
                    {
                        page.SetControl("progBarBase2Update", "0");
                        page.SetControl("lblBase2Update", Resources.FW_Update_DeviceNotResponding);
                        page.SetControl("progBarBase2Update", "false");
                        page.SetControl("pBoxBase2Update", "image");
                        isBase2Failed = true;
                    }
                     else
                     {
                         page.SetControl("progBarBase2Update", "0");
                         page.SetControl("lblBase2Update", Resources.FW_Update_Reason_CannotConnectToDevice);
                         page.SetControl("progBarBase2Update", "false");
                         page.SetControl("pBoxBase2Update", "image");
                         isBase2Failed = true;

                     }
                }
                else if (deviceType == "Remote")
                {
                    if (errorReason.Equals("deviceError"))
                    {
                        page.SetControl("progBarRemoteUpdate", "0");
                        page.SetControl("lblRemoteUpdate", Resources.FW_Update_DeviceNotResponding);
                        page.SetControl("progBarRemoteUpdate", "false");
                        page.SetControl("pboxRemoteUpdate", "image");
                        isRemoteFailed = true;
                    }
                    else
                    {
                        page.SetControl("progBarRemoteUpdate", "0");
                        page.SetControl("lblRemoteUpdate", Resources.FW_Update_Reason_CannotConnectToDevice);
                        page.SetControl("progBarRemoteUpdate", "false");
                        page.SetControl("pboxRemoteUpdate", "image");
                        isRemoteFailed = true;
                    }
                }
                else if (deviceType == "GetSystemID" || deviceType == "EndSystemRequest")
                {
                    if (errorReason.Equals("deviceError"))
                    {
                        page.SetControl("progBarSystem", "0");
                        page.SetControl("lblDownloadUpdate", Resources.FW_Update_DeviceNotResponding);
                        page.SetControl("lbReason", Resources.FW_Update_Reason_CannotConnectToDevice);
                        DisableAllUpdateProgressWindowControl(page);

                        isFailed = true;
                    }
                    else
                    {
                        page.SetControl("progBarSystem", "0");
                        page.SetControl("lblDownloadUpdate", Resources.FW_Update_Reason_CannotConnectToDevice);
                        page.SetControl("lbReason", Resources.FW_Update_Reason_CannotConnectToDevice);
                        DisableAllUpdateProgressWindowControl(page);

                        isFailed = true;
                    }
                }
            }
        }

        /// <summary>
        /// Sends one End/System frame to register 768 and reads the outcome. A null status ends the
        /// loop as success. "0x8000FFFF" leads to a read of one register at 783 for a failure code.
        /// "0x80004005" or "0x80004004" means the connection was lost, and any other status is a
        /// device error. isEndofFirmwareSent is set only if isFailed is still false afterwards,
        /// including when isFailed was already set before this call.
        /// </summary>
        private void SendEndofFirmwareUpdateRequest(IPage page)
        {
            KinosGUI.Firmware_Update.Firmware_Update_User_Controls.FWUpdateRequest fWUpdateRequest = new KinosGUI.Firmware_Update.Firmware_Update_User_Controls.FWUpdateRequest();
            int loop = 0;
            int failureReason = 0;
            string returnValue = string.Empty;

            byte[] dataToSend = fWUpdateRequest.GetBytes(ActionField.End, FWDeviceType.System, 0);


            string dataInString = fWUpdateRequest.GetStringFromByte(dataToSend);

            while(true)
            {
                // status and failureStatus are instance fields shared with the other request
                // methods, not locals.
                status = this.connectionManager.WriteMultipleRegisters("768", dataInString);

                if (status != null)
                {
                    if (status.Contains("0x8000FFFF"))
                    {
                        failureStatus = this.connectionManager.ReadHoldingRegisters("783", "1", out returnValue);

                        // A non-null status from the read is itself the failure: "0x80004005" is
                        // reported as connection lost and anything else as a device error. Only a
                        // null read status lets returnValue be parsed.
                        if (failureStatus != null)
                        {
                            if (failureStatus.Contains("0x80004005"))
                            {
                                if (page is ComparisonWindow)
                                {
                                    this.DisplayConnectionLostFWUpdateRequest(page, "EndSystemRequest", "connection lost");
                                }
                                else if (page is UpdateProgress)
                                {
                                    this.DisplayConnectionLostFWUpdateRequest(page, "EndSystemRequest", "connection lost");
                                }

                            }
                            else
                            {
                                this.isFailed = true;

                                this.DisplayConnectionLostFWUpdateRequest(page, "EndSystemRequest", "deviceError");
                            }
                        }
                        else
                        {
                            // returnValue is parsed as hexadecimal, so "1A" gives 26, and the
                            // result is compared with the GetFailureReason values.
                            failureReason = System.Int32.Parse(returnValue, System.Globalization.NumberStyles.HexNumber);

                            if (failureReason == System.Convert.ToInt32(GetFailureReason.ServerDeviceBusy))
                            {
                                // Each busy reply raises loop, and continue writes the same frame
                                // again with no delay in this method. The 61st busy reply in a row
                                // calls DeviceBusy and leaves the loop; until then the busy reason
                                // is shown on each pass.
                                loop = loop + 1;

                                if (loop >= 61)
                                {
                                    if (page is ComparisonWindow)
                                    {
                                        this.DeviceBusy(page, "EndSystemRequest");
                                    }
                                    else if (page is UpdateProgress)
                                    {
                                        this.DeviceBusy(page, "EndSystemRequest");
                                    }

                                    break;
                                }
                                else
                                {
                                    if (page is ComparisonWindow)
                                    {
                                        this.GetFailureReasonFromDeviceComparisonWindow((GetFailureReason)failureReason);
                                    }
                                    else if (page is UpdateProgress)
                                    {
                                        this.GetFailureReasonFromDeviceUpdateProgress((GetFailureReason)failureReason, "EndSystemRequest");
                                    }

                                    continue;
                                }
                            }
                            else
                            {
                                // A failure code other than busy is shown through FailureReason,
                                // which sets isFailed for the EndSystemRequest type on either
                                // page.
                                if (page is ComparisonWindow)
                                {
                                    this.FailureReason(failureReason, page, "EndSystemRequest");
                                }
                                else if (page is UpdateProgress)
                                {
                                    this.FailureReason(failureReason, page, "EndSystemRequest");

                                }
                            }

                            loop = 0;
                        }

                        break;
                        
                    }
                    else if (status.Contains("0x80004005") || status.Contains("0x80004004"))
                    {
                        if (page is ComparisonWindow)
                        {
                            this.DisplayConnectionLostFWUpdateRequest(page, "EndSystemRequest", "connection lost");
                        }
                        else if (page is UpdateProgress)
                        {
                            this.DisplayConnectionLostFWUpdateRequest(page, "EndSystemRequest", "connection lost");
                        }

                        break;
                    }
                    else
                    {
                        this.isFailed = true;
                        this.DisplayConnectionLostFWUpdateRequest(page, "EndSystemRequest", "deviceError");
                        break;
                    }
                }
                else
                {
                    break;
                }

            }

            // The flag is set only when no path above, including the connection-lost and
            // device-busy handlers, marked the run as failed.
            if (this.isFailed == false)
            {
                this.isEndofFirmwareSent = true;
            }
        }

        /// <summary>
        /// Sends one Start/System frame and interprets the reply the same way as
        /// SendEndofFirmwareUpdateRequest. It returns true only when isFailed is false at the end,
        /// so a null status from the write counts as success. requestNumber is passed on as the
        /// device type, which the ComparisonWindow handlers ignore.
        /// </summary>
        private bool FirstSecondFirmwareUpdateRequest(IPage page, string requestNumber)
        {
            bool toContinue = false;
            
            string returnValue = string.Empty;

            KinosGUI.Firmware_Update.Firmware_Update_User_Controls.FWUpdateRequest fWUpdateRequest = new KinosGUI.Firmware_Update.Firmware_Update_User_Controls.FWUpdateRequest();

            byte[] dataToSend;
            dataToSend = fWUpdateRequest.GetBytes(ActionField.Start, FWDeviceType.System, 0);

            string dataInString = fWUpdateRequest.GetStringFromByte(dataToSend);

            int loop = 0;

            int failureReason = 0;

            // Each call puts the bar at 10, so the second request sets it back from wherever the
            // first one left it.
            page.SetControl("progressBarSystemInfo", "10");

            while(true)
            {
                // A connection is requested before every write attempt, including each retry after
                // a busy reply.
                this.connectionManager.GetConnection();

                // If an earlier step or a handler has already set isFailed, the loop exits before
                // writing, and the method returns false.
                if (isFailed == true)
                {
                    break;
                }

                status = this.connectionManager.WriteMultipleRegisters("768", dataInString);

                if (status != null)
                {
                    if (status.Contains("0x8000FFFF"))
                    {
                        failureStatus = this.connectionManager.ReadHoldingRegisters("783", "1", out returnValue);

                        if (failureStatus != null)
                        {
                            if (failureStatus.Contains("0x80004005"))
                            {
                                this.DisplayConnectionLostFWUpdateRequest(page, requestNumber, "connection lost");
                            }
                            else
                            {
                                this.isFailed = true;

                                this.DisplayConnectionLostFWUpdateRequest(page, requestNumber, "deviceError");
                            }
                        }
                        else
                        {
                            failureReason = System.Int32.Parse(returnValue, System.Globalization.NumberStyles.HexNumber);

                            if (failureReason == System.Convert.ToInt32(GetFailureReason.ServerDeviceBusy))
                            {
                                loop = loop + 1;

                                if (loop >= 61)
                                {
                                    this.DeviceBusy(page, requestNumber);

                                    break;
                                }
                                else
                                {
                                    // Busy retries always use the ComparisonWindow reporting,
                                    // whatever page was passed in.
                                    this.GetFailureReasonFromDeviceComparisonWindow((GetFailureReason)failureReason);

                                    continue;
                                }
                            }
                            else
                            {
                                this.FailureReason(failureReason, page, requestNumber);

                            }

                            loop = 0;
                        }

                        break;
                        
                    }

                    else if (status.Contains("0x80004005") || status.Contains("0x80004004"))
                    {
                        this.DisplayConnectionLostFWUpdateRequest(page, requestNumber, "connection lost");
                        break;
                    }
                    else
                    {
                        this.isFailed = true;
                        this.DisplayConnectionLostFWUpdateRequest(page, requestNumber, "deviceError");
                        break;
                    }
                }
                else
                {
                    break;
                }

            }

            if (isFailed == false)
            {
                toContinue = true;
            }

            return toContinue;
        }

        /// <summary>
        /// Runs only when the comparison page is current, and each stage runs only if isFailed is
        /// still false and the stage before it reported success. The order is: first request, a
        /// TO_RFU_RPL pause, second request, remote RAM loader download, a TO_RFU_RRL pause, then
        /// the system ID read. Next is enabled at the end whenever isFailed is false, even if the
        /// system ID read returned nothing.
        /// </summary>
        private void StartFWUpdateRequest()
        {
            if (this.currentPage is ComparisonWindow)
            {
                int length = HexFile.dictRemoteRAMNumberOfHexFrames.Count;

                int progressBarIncrement = 0;

                // The step per hex frame comes from integer division of 600 by the frame count.
                // For example, 40 frames give 15 and 700 frames give 0, and an empty dictionary
                // gives 1 to avoid dividing by zero.
                if (length == 0)
                {
                    progressBarIncrement = 1;
                }
                else
                {
                    progressBarIncrement = 600 / length;
                }

                IPage page = this.currentPage as IPage;

                page.SetControl("progressBarSystemInfo", "0");

                bool toContinue = this.FirstSecondFirmwareUpdateRequest(page, "firstRequest");

                #region RemoteRAMLoader Download

                // This pause runs even when the first request failed; only the steps after it
                // check the result.
                Thread.Sleep(this.TO_RFU_RPL);

                bool startDownload = false;

                if (isFailed == false)
                {
                    if (toContinue)
                    {
                        startDownload = this.FirstSecondFirmwareUpdateRequest(page, "secondRequest");
                    }
                }
                
                bool toEnd = false;

                if(isFailed == false)
                {
                    if (startDownload)
                    {
                       toEnd = this.RemoteRAMLoaderDownload(page, progressBarIncrement);

                       // A user cancel during the download returns at once, so Next stays disabled
                       // and the later steps do not run.
                       if (userCancelled)
                       {
                           return;
                       }
                    }
                }
                #endregion

                if (isFailed == false)
                {
                    if (toEnd)
                    {
                        Thread.Sleep(this.TO_RFU_RRL);

                        string readReturnValue = GetSystemID(page);

                        // A null or empty reply leaves the bar and the version labels unchanged,
                        // but Next can still be enabled below.
                        if (!string.IsNullOrEmpty(readReturnValue))
                        {
                            page.SetControl("progressBarSystemInfo", "1000");

                            getSystemId.DecodeGetSystemIDResponse(readReturnValue);

                            (this.currentPage as ComparisonWindow).UpdateUIWithGetSystemID(getSystemId);
                        }
                    }
                }

                if (isFailed == false)
                {
                    if (this.InvokeRequired)
                    {
                        // BeginInvoke queues the change without waiting, because this method may
                        // run off the UI thread.
                        this.BeginInvoke(new MethodInvoker(delegate
                        {
                            this.btnNext.Enabled = true;
                        }));
                    }
                    else
                    {
                        this.btnNext.Enabled = true;
                    }
                }

            }
        }

        /// <summary>
        /// Shows a busy device after 61 busy replies. On a ComparisonWindow it hides the versions
        /// and sets isFailed, and deviceType is ignored. On an UpdateProgress only the named row
        /// and its flag change, while the system-level types disable the whole page and set
        /// isFailed. Any other type changes nothing.
        /// </summary>
        private void DeviceBusy(IPage page, string deviceType)
        {
            if (page is ComparisonWindow) 
            {
                DisableAllComparisonWindowControl(page);

                page.SetControl("lbReason", Resources.FW_Update_DeviceBusy);

                isFailed = true;

                page.SetControl("progressBarSystemInfo", "0");
            }
            else if (page is UpdateProgress)
            {
                if (deviceType == "Base1")
                {
                    page.SetControl("progBarBase1Update", "0");
                    page.SetControl("lblBase1Update", Resources.FW_Update_DeviceBusy);
                    page.SetControl("pBoxBase1Update", "image");
                    isBase1Failed = true;
                }

                else if (deviceType == "Base2")
                {
                    page.SetControl("progBarBase2Update", "0");
                    page.SetControl("lblBase2Update", Resources.FW_Update_DeviceBusy);
                    page.SetControl("pBoxBase2Update", "image");
                    isBase2Failed = true;
                }
                else if (deviceType == "Remote")
                {
                    page.SetControl("progBarRemoteUpdate", "0");
                    page.SetControl("lblRemoteUpdate", Resources.FW_Update_DeviceBusy);
                    page.SetControl("pboxRemoteUpdate", "image");
                    isRemoteFailed = true;
                }
                else if (deviceType == "GetSystemID" || deviceType == "EndSystemRequest")
                {
                    page.SetControl("progBarSystem", "0");
                    page.SetControl("lblDownloadUpdate", Resources.FW_Update_DeviceBusy);
                    page.SetControl("lbReason", Resources.FW_Update_DeviceBusy);
                    DisableAllUpdateProgressWindowControl(page);

                    isFailed = true;
                }

            }
        }

        /// <summary>
        /// Shows a non-busy failure code from register 783. On a ComparisonWindow it always sets
        /// isFailed. On an UpdateProgress the reason is shown for deviceType, and only the
        /// GetSystemID and EndSystemRequest types set isFailed; the Base and Remote types set just
        /// their own flag.
        /// </summary>
        private void FailureReason(int failureReason, IPage page, string deviceType)
        {
            if (page is ComparisonWindow)
            {
                DisableAllComparisonWindowControl(page);

                this.GetFailureReasonFromDeviceComparisonWindow((GetFailureReason)failureReason);
               
                isFailed = true;

                page.SetControl("progressBarSystemInfo", "0");
            }
            else if (page is UpdateProgress)
            {
                this.GetFailureReasonFromDeviceUpdateProgress((GetFailureReason)failureReason, deviceType);

                if (deviceType == "Base1")
                {
                    isBase1Failed = true;
                }
                else if (deviceType == "Base2")
                {
                    isBase2Failed = true;
                }
                else if (deviceType == "Remote")
                {
                    isRemoteFailed = true;
                }
                else if (deviceType == "GetSystemID" || deviceType == "EndSystemRequest")
                {
                    isFailed = true;
                }

            }
        }


        /// <summary>
        /// Hides both warning messages and label4 and shows lbReason in their place, the reverse of
        /// EnableAllWarningWindowControl.
        /// </summary>
        private void DisableAllWarningWindowControl(IPage page)
        {
            page.SetControl("lbUpdateInterrupted", "false");
            page.SetControl("lbReason", "true");
            page.SetControl("warningMessage2", "false");
            page.SetControl("warningMessage1", "false");
            page.SetControl("label4", "false");
        }

        /// <summary>
        /// Restores the warning view, hides the interrupted banner and reason, and sets Cancel back
        /// to its Cancel text after a failure had changed it to Close.
        /// </summary>
        private void EnableAllWarningWindowControl(IPage page)
        {
            page.SetControl("lbUpdateInterrupted", "false");
            page.SetControl("lbReason", "false");
            page.SetControl("warningMessage2", "true");
            page.SetControl("warningMessage1", "true");
            page.SetControl("label4", "true");
            this.btnCancel.Text = Resources.Button_Cancel;
        }

        /// <summary>
        /// Hides every progress bar, icon and checkbox for the system, remote and both base rows,
        /// then shows the interrupted banner and the reason. Cancel becomes Close through
        /// BeginInvoke when called off the UI thread.
        /// </summary>
        private void DisableAllUpdateProgressWindowControl(IPage page)
        {
            page.SetControl("progBarRemoteUpdate", "false");
            page.SetControl("progBarBase1Update", "false");
            page.SetControl("progBarBase2Update", "false");
            page.SetControl("pboxRemoteUpdate", "false");
            page.SetControl("pBoxBase1Update", "false");
            page.SetControl("pBoxBase2Update", "false");
            page.SetControl("cbSystemUpdate", "false");
            page.SetControl("cbRemoteUpdate", "false");
            page.SetControl("cbBase1Update", "false");
            page.SetControl("cbBase2Update", "false");
            page.SetControl("lbUpdateInterrupted", "true");
            page.SetControl("lbReason", "true");

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(delegate
                {
                    this.btnCancel.Text = Resources.Button_Close;
                }));
            }
           else
            {
                this.btnCancel.Text = Resources.Button_Close;
            }
        }

        /// <summary>
        /// Hides all hardware and firmware version labels and their values on the comparison page,
        /// then shows the interrupted banner and the reason. Cancel's text is set directly, with no
        /// InvokeRequired check.
        /// </summary>
        private void DisableAllComparisonWindowControl(IPage page)
        {
            page.SetControl("lbRemoteHardwareVersion", "false");
            page.SetControl("lbRemoteHardwareVersionValue", "false");
            page.SetControl("lbSystemRemoteFWVersion", "false");
            page.SetControl("lbSystemRemoteFWVersionValue", "false");
            page.SetControl("lbBaseHardwareVersion", "false");
            page.SetControl("lbBaseHardwareVersionValue", "false");
            page.SetControl("lbSystemBaseFWVersion", "false");
            page.SetControl("lbSystemBaseFWVersionValue", "false");
            page.SetControl("lbKCFVersion", "false");
            page.SetControl("lbKCFVersionValue", "false");
            page.SetControl("lbRadioChipVersion", "false");      
            page.SetControl("lbRadioChipVersionValue", "false");
            page.SetControl("lbUpdateInterrupted", "true");
            page.SetControl("lbReason", "true");
            this.btnCancel.Text = Resources.Button_Close;
        }
    }
}
