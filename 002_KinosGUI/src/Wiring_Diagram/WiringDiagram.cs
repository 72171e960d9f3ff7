/*
 * Fills a per-device Excel template with relay, selector, limit switch, alarm and UOCF relay
 * assignments read from the device's parameters, then saves it as a PDF at a path the user picks.
 * GenerateWiringDiagram drives the run: it copies the template for the device type into a
 * temporary folder, opens it into the shared workbook field, runs the readers in a fixed order,
 * stamps the time, saves, converts and cleans up. The readers share paramGroupNumber, paramData
 * and the number and name dictionaries, so later steps depend on what earlier ones stored. Every
 * cell write goes through one of three helpers, one per worksheet.
 */
namespace KinosGUI.Wiring_Diagram
{
    using Helpers;
    using KinosGUI.Properties;
    using JaldeMex.DtmGuiLibrary;
    using Syncfusion.ExcelToPdfConverter;
    using Syncfusion.Pdf;
    using Syncfusion.XlsIO;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using DDXML_V39;

    /// <summary>
    /// Wiring Diagram interface class
    /// </summary>
    internal class WiringDiagram : DtmControl
    {
        #region Private Constants

        /// <summary>
        /// The string limit switch identifier
        /// </summary>
        private const string strLimitSwitch_Id = "P_Limit_Switches";

        #endregion

        #region Private Fields

        /// <summary>
        /// The excel engine object.
        /// </summary>
        private ExcelEngine excelEngine = new ExcelEngine();

        /// <summary>
        /// Object to represent workbook
        /// </summary>
        private IWorkbook workbook;

        /// <summary>
        /// The m dictionary number
        /// </summary>
        private readonly Dictionary<string, ParameterData> mDictionaryNumber = new Dictionary<string, ParameterData>();

        /// <summary>
        /// The m dictionary name
        /// </summary>
        private readonly Dictionary<string, ParameterData> mDictionaryName = new Dictionary<string, ParameterData>();

        /// <summary>
        /// Alarm assignment parameters keyed by their uniqueIDRef. GetAlarmAssignmentData clears
        /// and refills it on each run, so only the current device's entries remain.
        /// </summary>
        private readonly Dictionary<string, ParameterData> mDictionaryAlarmAssignment = new Dictionary<string, ParameterData>();

        /// <summary>
        /// Parameters of the Standstill_Relay_ID group keyed by uniqueIDRef. GetUOCFData clears and
        /// refills it, then reads the three P_UOCF_Relay entries from it.
        /// </summary>
        private readonly Dictionary<string, ParameterData> mDictionaryUOCFData = new Dictionary<string, ParameterData>();

        /// <summary>
        /// Object to represent Parameter Group
        /// </summary>
        private parameterGroup paramGroupNumber;

        /// <summary>
        /// Object to represent parameter data.
        /// </summary>
        private ParameterData paramData;

        /// <summary>
        /// Object to represent device type.
        /// </summary>
        private DeviceType deviceType;

        /// <summary>
        /// Object to represent ddxml.
        /// </summary>
        private DDXML_Object ddxml_Object;

        /// <summary>
        /// Set to true by GeneratePDFofExcel once the PDF has been written, and checked by
        /// GenerateWiringDiagram before it offers to open the file. Nothing in this class sets it
        /// back to false.
        /// </summary>
        private bool isFileSaved;

        #endregion

        #region Excel Operation

        /// <summary>
        /// To open excel file
        /// </summary>
        /// <param name="filePath">Excel file path</param>
        private void OpenExcel(string filePath)
        {
            // Uses the single engine created with the control. The opened workbook replaces the
            // workbook field that all the WritetoExcelWorksheet helpers read, so this must run
            // before any cell is written.
            IApplication app = this.excelEngine.Excel;
            // This only sets the format used for new workbooks. Because of
            // ExcelOpenType.Automatic, the open call below detects the template's own format.
            app.DefaultVersion = ExcelVersion.Excel2007;
            workbook = app.Workbooks.Open(filePath, ExcelOpenType.Automatic, ExcelParseOptions.Default);
        }

        #endregion

        #region Wiring Diagram

        /// <summary>
        /// Clears the given flags and keeps all the others. For example, ReadOnly | Archive with
        /// ReadOnly removed leaves Archive.
        /// </summary>
        private static FileAttributes RemoveAttribute(FileAttributes attributes, FileAttributes attributesToRemove)
        {
            return attributes & ~attributesToRemove;
        }

        /// <summary>
        /// Generates the wiring diagram of the device type as a PDF
        /// </summary>
        public void GenerateWiringDiagram(DeviceType dType, DDXML_Object ddxmlObject)
        {
            // Get Unique string
            Guid uniqueGUID = Guid.NewGuid();

            // Repeats the whole save-and-generate attempt whenever a catch below issues continue.
            // The break at the end stops the loop after a success, a cancelled dialog or any other
            // reported error.
            while (true)
            {
                try
                {
                    // These are reset on every pass, so a retry starts with a fresh dialog result
                    // and fresh paths.
                    bool isFileSelected = false;
                    string saveFilePath = string.Empty;
                    string uniqueFilePath = string.Empty;
                    string directoryPath = string.Empty;

                    // Shows the save dialog. The returned path is the final PDF location, and
                    // isFileSelected is false when the user cancels.
                    saveFilePath = SaveFilePath(out isFileSelected);

                    // On cancel the body is skipped and control reaches the break, so nothing is
                    // created or written.
                    if (isFileSelected == true)
                    {
                        // The working folder is the system temp path plus the GUID made before the
                        // loop. Every retry within this call reuses the same folder, which is why
                        // the branch below empties an existing one instead of failing.
                        uniqueFilePath = Path.GetTempPath();
                        uniqueFilePath = uniqueFilePath + uniqueGUID;
                        directoryPath = uniqueFilePath;

                        // need to create the directory, if not present
                        if (!Directory.Exists(uniqueFilePath))
                        {
                            Directory.CreateDirectory(uniqueFilePath);
                        }
                        else
                        {
                            // delete already existing directory to delete the file
                            // because of the error "because it is being used by another process"
                            // Removes files left by an earlier attempt with the same GUID;
                            // subfolders are not touched.
                            foreach (string file in Directory.GetFiles(uniqueFilePath))
                            {
                                File.Delete(file);
                            }
                        }

                        // The working copy takes the PDF's file name with an .xlsx extension.
                        // Choosing Diagram.pdf gives the temp path, the GUID folder, then
                        // Diagram.xlsx.
                        string excelFileName = Path.GetFileNameWithoutExtension(saveFilePath);
                        uniqueFilePath = uniqueFilePath + "\\" + excelFileName + ".xlsx";

                        //Get application path
                        string sourceFileName = Assembly.GetExecutingAssembly().Location;

                        //Get directory path
                        string fileName = Path.GetFileName(sourceFileName);
                        // Replaces the executable's file name in its full path with the folder
                        // name, so templates are looked up in a Wiring Diagram folder beside the
                        // executable. An assembly at X\Tool.exe yields X\Wiring Diagram.
                        sourceFileName = sourceFileName.Replace(fileName, "Wiring Diagram");
                        deviceType = dType;

                        // Picks the template by device type. ZART8L and ZART8D have their own
                        // files, and every other device type falls through to the 12D template.
                        if (deviceType == DeviceType.ZART8L)
                        {
                            sourceFileName = sourceFileName + "\\Wiring Diagram_8L.xlsx";
                            // Overwrites any file already at the working path, so a copy left by
                            // an earlier attempt in this folder is replaced.
                            File.Copy(sourceFileName, uniqueFilePath, true);
                            // The copy can carry a read-only flag over from the template, which
                            // would stop workbook.Save from writing back to this file. The flag is
                            // cleared here for that reason.
                            FileAttributes attributes = File.GetAttributes(uniqueFilePath);
                            if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                            {
                                attributes = RemoveAttribute(attributes, FileAttributes.ReadOnly);
                                File.SetAttributes(uniqueFilePath, attributes);
                            }
                        }
                        else if (deviceType == DeviceType.ZART8D)
                        {
                            sourceFileName = sourceFileName + "\\Wiring Diagram_8D.xlsx";
                            File.Copy(sourceFileName, uniqueFilePath, true);
                            FileAttributes attributes = File.GetAttributes(uniqueFilePath);
                            if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                            {
                                attributes = RemoveAttribute(attributes, FileAttributes.ReadOnly);
                                File.SetAttributes(uniqueFilePath, attributes);
                            }
                        }
                        else
                        {
                            sourceFileName = sourceFileName + "\\Wiring Diagram_12D.xlsx";
                            File.Copy(sourceFileName, uniqueFilePath, true);
                            FileAttributes attributes = File.GetAttributes(uniqueFilePath);
                            if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                            {
                                attributes = RemoveAttribute(attributes, FileAttributes.ReadOnly);
                                File.SetAttributes(uniqueFilePath, attributes);
                            }
                        }

                        // The order matters. The workbook must be open before any write.
                        // GetParameterList sets ddxml_Object and the relay group that
                        // GetSpecificData walks. GetSpecificData fills mDictionaryName, which
                        // GetData and GetLimitSwitchData read. The alarm and UOCF steps reassign
                        // paramGroupNumber, so they come last.
                        OpenExcel(uniqueFilePath);
                        GetParameterList(ddxmlObject);
                        GetSpecificData();
                        // Writes the relay name lists. GetUOCFData runs afterwards and writes into
                        // the same cells for the relay values it handles, so its text replaces
                        // these lists there.
                        GetData();
                        GetLimitSwitchData();
                        GetAlarmAssignmentData();
                        GetUOCFData();

                        // Stamped after all the data, so it is part of the saved file and of the
                        // PDF made from it.
                        DateTimeGenerated();

                        // Saving and closing must happen before conversion, because the converter
                        // reads the workbook from the file on disk, not from this in-memory
                        // object.
                        workbook.Save();
                        workbook.Close();

                        // Any exception from the conversion or the PDF save reaches the catch
                        // blocks below, because nothing inside GeneratePDFofExcel catches it.
                        GeneratePDFofExcel(saveFilePath, uniqueFilePath);

                        // The prompt only appears after the PDF save has returned.
                        if (isFileSaved)
                        {
                            OpenFileDialogBox(saveFilePath);
                        }

                        // Releases the engine after a completed run. The field was created once
                        // with the control and is not recreated here.
                        excelEngine.Dispose();

                        // delete the used files
                        DeleteDirectory(uniqueFilePath, directoryPath);
                    }
                }
                catch (IOException ex) when (!(ex is FileNotFoundException) && !(ex is DirectoryNotFoundException))
                {
                    //file is already opened
                    MessageBox.Show(this, Resources.Message_Please_select_another_file, Resources.Message_Title_Wiring_Diagram, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Sharing or locking IO errors restart the loop, so the user can pick another
                    // target. Missing file and missing folder errors are excluded by the filter
                    // and go to the general catch instead.
                    continue;
                }
                catch(Exception ex)
                {
                    // Other exception types whose message contains this text are also treated as a
                    // locked file and retried. The check is a literal substring match on the
                    // message.
                    if (ex.Message.Contains("because it is being used by another process."))
                    {
                        MessageBox.Show(this, Resources.Message_Please_select_another_file, Resources.Message_Title_Wiring_Diagram, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        continue;
                    }

                    // Catch all the other generated exceptions
                    MessageBox.Show(ex.ToString(), Resources.Message_Title_Wiring_Diagram, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // Reached after a success, a cancel or a reported error. Only the continue
                // statements above make the loop run again.
                break;
            }
        }

        /// <summary>
        /// To delete the used files
        /// </summary>
        /// <param name="saveExcelFilePath">Excel file path</param>
        /// <param name="directoryPath">Directory file path</param>
        private void DeleteDirectory(string saveExcelFilePath, string directoryPath)
        {
            // Removes the working .xlsx first, then the folder. Directory.Delete without recursion
            // only succeeds on an empty folder. Any failure here is ignored, so cleanup never
            // reports an error to the user.
            try
            {
                File.Delete(saveExcelFilePath);
                Directory.Delete(directoryPath);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// To get the file path
        /// </summary>
        /// <param name="isFileSelected">File selected status</param>
        /// <returns>File save path</returns>
        private string SaveFilePath(out bool isFileSelected)
        {
            // Returns the chosen PDF path with isFileSelected true, or an empty path with false
            // when the dialog is cancelled.
            isFileSelected = false;

            // Stays empty unless the user confirms a non-empty name. This empty value is what the
            // cancel path returns.
            string saveFilePath = string.Empty;
            string saveExcelFilePath = string.Empty;

            // Loops only when the dialog returns OK with an empty name. OK with a name and cancel
            // both return from inside the loop.
            while (true)
            {
                // A new dialog is created and disposed on each pass.
                using (SaveFileDialog sfd = new SaveFileDialog())
                {
                    //Creates PDF
                    sfd.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                    // RestoreDirectory puts the process's current directory back after the dialog
                    // closes.
                    sfd.RestoreDirectory = true;
                    // DefaultExt adds .pdf when the typed name has no extension, and the filter
                    // limits the listing to PDF files.
                    sfd.DefaultExt = ".pdf";
                    sfd.Filter = "pdf files (*.pdf)|*.pdf";
                    sfd.Title = Resources.Message_Title_Wiring_Diagram;
                    // Passing this control as owner makes the dialog modal to it.
                    if (sfd.ShowDialog(this) == DialogResult.OK)
                    {
                        saveFilePath = sfd.FileName;

                        // To verify whether path is valid or file name is empty
                        if (saveFilePath != string.Empty)
                        {
                            saveExcelFilePath = saveFilePath;
                            isFileSelected = true;
                            return saveExcelFilePath;
                        }
                        else
                        {
                            // Warns, then goes round the loop to show the dialog again.
                            MessageBox.Show(Resources.WiringDiagram_SaveFilePath_Please_select_a_file, Resources.Message_Title_Wiring_Diagram, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        // Cancel or close returns the empty string, with isFileSelected still
                        // false.
                        return saveExcelFilePath;
                    }
                }
            }
        }

        /// <summary>
        /// To write date and time of the generated file
        /// </summary>
        private void DateTimeGenerated()
        {
            // Reads the clock once, so all three stamps show the same moment. The G format is the
            // current culture's short date with long time.
            DateTime value = DateTime.Now;
            // Each worksheet has its own stamp cell: Q68 on the first, N97 on the second and N64
            // on the third.
            WritetoExcelWorksheet_0("Generated on : " + value.ToString("G"), "Q68");
            WritetoExcelWorksheet_1("Generated on : " + value.ToString("G"), "N97");
            WritetoExcelWorksheet_2("Generated on : " + value.ToString("G"), "N64");
        }

        /// <summary>
        /// To generate PDF file 
        /// </summary>
        /// <param name="saveFilePath">Pdf file path</param>
        /// <param name="saveExcelFilePath">Excel file path</param>
        private void GeneratePDFofExcel(string saveFilePath, string saveExcelFilePath)
        {
            // The converter loads the saved .xlsx from its path, so the workbook must have been
            // saved and closed before this call.
            PdfDocument pdfDocument = new ExcelToPdfConverter(saveExcelFilePath).Convert();

            // Writes to the path the user chose in the save dialog.
            pdfDocument.Save(saveFilePath);
            pdfDocument.Close();
            // Only set after Save returns without an exception.
            isFileSaved = true;
        }

        private void OpenFileDialogBox(string filePath)
        {
            // Asks whether to open the PDF, using a resource text formatted with the file path.
            var result = MessageBox.Show(string.Format(Resources.Message_Wiring_Diagram_Open_File, filePath), Resources.Message_Title_Wiring_Diagram, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                // Checks that the file still exists before trying to launch it.
                if (File.Exists(filePath) == true)
                {
                    ProcessStartInfo processStartInfo = new ProcessStartInfo(filePath);
                    try
                    {
                        // A Win32Exception from starting the file is turned into a warning instead
                        // of ending the run.
                        Process.Start(processStartInfo);
                    }
                    catch (System.ComponentModel.Win32Exception)
                    {
                        MessageBox.Show(string.Format(Resources.WiringDiagram_Open_File_Error, filePath), Resources.Message_Title_Wiring_Diagram, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Stores the DDXML object, finds the Relay_Assignment_ButtonNumber_ID group and fills
        /// mDictionaryNumber with every parameter that group references.
        /// </summary>
        private void GetParameterList(DDXML_Object ddxmlObject)
        {
            ddxml_Object = ddxmlObject;
            if (ddxml_Object != null)
            {
                ParameterData parameterData;
                // P_KCFVersion_ID chooses which DDXML parameter group list is searched. Any value
                // other than V1 uses list 1, while V1 or a null value uses list 0.
                base.DataManager.GetParameterData("P_KCFVersion_ID", out parameterData);
                base.DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out object parameterValue);
                // string.Compare is case-sensitive here, so a value such as v1 counts as a
                // different version and selects list 1.
                if (parameterValue != null && string.Compare(parameterValue.ToString(), "V1") != 0)
                {
                    // Takes the first root group with this ID. If none matches, paramGroupNumber
                    // keeps whatever an earlier step stored.
                    foreach (parameterGroup paramGroup in ddxml_Object.parameterGroupListList[1].rootGroups)
                    {
                        if (paramGroup.uniqueID.Equals("Relay_Assignment_ButtonNumber_ID"))
                        {
                            paramGroupNumber = paramGroup;
                            break;
                        }
                    }
                }
                else
                {
                    foreach (parameterGroup paramGroup in ddxml_Object.parameterGroupListList[0].rootGroups)
                    {
                        if (paramGroup.uniqueID.Equals("Relay_Assignment_ButtonNumber_ID"))
                        {
                            paramGroupNumber = paramGroup;
                            break;
                        }
                    }
                }
            }
            else
            {
                // With no DDXML object, the method returns before touching the dictionary or the
                // group.
                return;
            }

            // Cleared so that a repeat run does not hit duplicate keys in Add.
            if (mDictionaryNumber.Count != 0)
            {
                mDictionaryNumber.Clear();
            }

            // Add throws on a key repeated within the group. That exception reaches
            // GenerateWiringDiagram's general catch.
            foreach (parameterRef paramReference in paramGroupNumber.parameterRef)
            {
                // paramData is a shared scratch field. Each dictionary value is the object
                // returned for that ID at this moment.
                base.DataManager.GetParameterData(paramReference.uniqueIDRef, out paramData);
                mDictionaryNumber.Add(paramReference.uniqueIDRef, paramData);
            }
        }

        /// <summary>
        /// Finds the Standstill_Relay_ID group, reads the three UOCF relay numbers, and for each
        /// assigned relay writes a note naming every UOCF that uses it.
        /// </summary>
        private void GetUOCFData()
        {
            // Zero means that UOCF has no relay, and its block below is skipped. A value also
            // stays zero if its parameter is not in the group.
            int value1 = 0;
            int value2 = 0;
            int value3 = 0;

            if (ddxml_Object != null)
            {
                ParameterData parameterData;
                base.DataManager.GetParameterData("P_KCFVersion_ID", out parameterData);
                base.DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out object parameterValue);
                // Uses the same version test as GetParameterList to pick list 1 or list 0.
                if (parameterValue != null && string.Compare(parameterValue.ToString(), "V1") != 0)
                {
                    foreach (parameterGroup paramGroup in ddxml_Object.parameterGroupListList[1].rootGroups)
                    {
                        if (paramGroup.uniqueID.Equals("Standstill_Relay_ID"))
                        {
                            paramGroupNumber = paramGroup;
                            break;
                        }
                    }
                }
                else
                {
                    foreach (parameterGroup paramGroup in ddxml_Object.parameterGroupListList[0].rootGroups)
                    {
                        if (paramGroup.uniqueID.Equals("Standstill_Relay_ID"))
                        {
                            paramGroupNumber = paramGroup;
                            break;
                        }
                    }
                }
            }
            else
            {
                return;
            }

            // Cleared so that a repeat run does not hit duplicate keys in Add.
            if (mDictionaryUOCFData.Count != 0)
            {
                mDictionaryUOCFData.Clear();
            }

            foreach (parameterRef paramReference in paramGroupNumber.parameterRef)
            {
                base.DataManager.GetParameterData(paramReference.uniqueIDRef, out paramData);
                mDictionaryUOCFData.Add(paramReference.uniqueIDRef, paramData);
            }

            // Only the three P_UOCF_Relay entries are read. Other parameters of the group are
            // ignored.
            foreach (KeyValuePair<string, ParameterData> kvp in mDictionaryUOCFData)
            {
                mDictionaryUOCFData.TryGetValue(kvp.Key, out paramData);

                if (kvp.Key == "P_UOCF_Relay1_ID")
                {
                    // The control string must parse as an integer. Otherwise Convert.ToInt32
                    // throws, and GenerateWiringDiagram's catch ends the run with a message.
                    value1 = Convert.ToInt32(paramData.GetControlString());
                }
                else if (kvp.Key == "P_UOCF_Relay2_ID")
                {
                    value2 = Convert.ToInt32(paramData.GetControlString());
                }
                else if (kvp.Key == "P_UOCF_Relay3_ID")
                {
                    value3 = Convert.ToInt32(paramData.GetControlString());
                }
            }

            // Each block below sets str before it is used.
            string str = string.Empty;

            #region For relay 1

            // Each block lists the UOCFs that share this relay's value. For example, with value1 =
            // value2 = 520 and value3 = 0, this block picks UOCF 01 and 02 and writes to H32 and
            // J21. The relay 2 block builds the same text for the same cells, and the relay 3
            // block is skipped.
            if (value1 != 0)
            {
                if ((value1 == value2) && (value1 != value3))
                {
                    str = "Relay assigned to UOCF 01, Relay assigned to UOCF 02";
                }
                else if ((value1 != value2) && (value1 == value3))
                {
                    str = "Relay assigned to UOCF 01, Relay assigned to UOCF 03";
                }
                else if ((value1 == value2) && (value1 == value3))
                {
                    str = "Relay assigned to UOCF 01, Relay assigned to UOCF 02, Relay assigned to UOCF 03";
                }
                else
                {
                    str = "Relay assigned to UOCF 01";
                }

                // WriteUOCFData chooses the cells from the value. A value with no matching case
                // writes nothing.
                WriteUOCFData(value1, str);
            }

            #endregion

            #region For relay 2

            // Mirrors the relay 1 block from relay 2's side, so a shared relay gets the same text
            // written twice into the same cells.
            if (value2 != 0)
            {
                if ((value1 == value2) && (value2 != value3))
                {
                    str = "Relay assigned to UOCF 01, Relay assigned to UOCF 02";
                }
                else if ((value1 != value2) && (value2 == value3))
                {
                    str = "Relay assigned to UOCF 02, Relay assigned to UOCF 03";
                }
                else if ((value1 == value2) && (value2 == value3))
                {
                    str = "Relay assigned to UOCF 01, Relay assigned to UOCF 02, Relay assigned to UOCF 03";
                }
                else
                {
                    str = "Relay assigned to UOCF 02";
                }

                WriteUOCFData(value2, str);
            }

            #endregion

            #region For relay 3

            // Same pattern for relay 3, comparing its value against relays 1 and 2.
            if (value3 != 0)
            {
                if ((value1 == value3) && (value2 != value3))
                {
                    str = "Relay assigned to UOCF 01, Relay assigned to UOCF 03";
                }
                else if ((value1 != value3) && (value2 == value3))
                {
                    str = "Relay assigned to UOCF 02, Relay assigned to UOCF 03";
                }
                else if ((value1 == value3) && (value2 == value3))
                {
                    str = "Relay assigned to UOCF 01, Relay assigned to UOCF 02, Relay assigned to UOCF 03";
                }
                else
                {
                    str = "Relay assigned to UOCF 03";
                }

                WriteUOCFData(value3, str);
            }
            #endregion
        }

        /// <summary>
        /// Maps a relay value to cells on the first and third worksheets. It uses the same cells as
        /// GetData for bit index value minus 513: 513 matches bit 0, 522 matches bit 9 and 530
        /// matches bit 17.
        /// </summary>
        private void WriteUOCFData(int value, string text)
        {
            // Values outside 513 to 530 match no case and write nothing.
            switch (value)
            {
                case 513:
                    WritetoExcelWorksheet_0(text, "H44");
                    WritetoExcelWorksheet_2(text, "K33");
                    break;
                case 514:
                    WritetoExcelWorksheet_0(text, "H42");
                    WritetoExcelWorksheet_2(text, "K27");
                    break;
                case 515:
                    WritetoExcelWorksheet_0(text, "H43");
                    WritetoExcelWorksheet_2(text, "K30");
                    break;
                case 516:
                    WritetoExcelWorksheet_0(text, "H39");
                    WritetoExcelWorksheet_2(text, "K24");
                    break;
                case 517:
                    WritetoExcelWorksheet_0(text, "H37");
                    WritetoExcelWorksheet_2(text, "K21");
                    break;
                case 518:
                    WritetoExcelWorksheet_0(text, "H38");
                    WritetoExcelWorksheet_2(text, "J24");
                    break;
                case 519:
                    WritetoExcelWorksheet_0(text, "H34");
                    WritetoExcelWorksheet_2(text, "H27");
                    break;
                case 520:
                    WritetoExcelWorksheet_0(text, "H32");
                    WritetoExcelWorksheet_2(text, "J21");
                    break;
                case 521:
                    WritetoExcelWorksheet_0(text, "H33");
                    WritetoExcelWorksheet_2(text, "H21");
                    break;
                // From 522 on, each value fills two or three cells per sheet instead of one.
                case 522:
                    WritetoExcelWorksheet_0(text, "H30");
                    WritetoExcelWorksheet_0(text, "H29");
                    WritetoExcelWorksheet_2(text, "M12");
                    WritetoExcelWorksheet_2(text, "M9");
                    break;
                case 523:
                    WritetoExcelWorksheet_0(text, "H28");
                    WritetoExcelWorksheet_0(text, "H27");
                    WritetoExcelWorksheet_2(text, "K12");
                    WritetoExcelWorksheet_2(text, "K9");
                    break;
                case 524:
                    WritetoExcelWorksheet_0(text, "H26");
                    WritetoExcelWorksheet_0(text, "H25");
                    WritetoExcelWorksheet_2(text, "J12");
                    WritetoExcelWorksheet_2(text, "J9");
                    break;
                // Values 525 to 530 write nothing on ZART8L. This matches GetData, where bits 12
                // to 17 are skipped on that type.
                case 525:
                    if (deviceType != DeviceType.ZART8L)
                    {
                        WritetoExcelWorksheet_0(text, "H23");
                        WritetoExcelWorksheet_0(text, "H22");
                        WritetoExcelWorksheet_2(text, "M6");
                        WritetoExcelWorksheet_2(text, "M3");
                    }
                    break;
                case 526:
                    if (deviceType != DeviceType.ZART8L)
                    {
                        WritetoExcelWorksheet_0(text, "H21");
                        WritetoExcelWorksheet_0(text, "H20");
                        WritetoExcelWorksheet_2(text, "H12");
                        WritetoExcelWorksheet_2(text, "H9");
                    }
                    break;
                case 527:
                    if (deviceType != DeviceType.ZART8L)
                    {
                        WritetoExcelWorksheet_0(text, "H19");
                        WritetoExcelWorksheet_0(text, "H18");
                        WritetoExcelWorksheet_2(text, "J18");
                        WritetoExcelWorksheet_2(text, "J15");
                    }
                    break;
                case 528:
                    if (deviceType != DeviceType.ZART8L)
                    {
                        WritetoExcelWorksheet_0(text, "H17");
                        WritetoExcelWorksheet_0(text, "H16");
                        WritetoExcelWorksheet_2(text, "H18");
                        WritetoExcelWorksheet_2(text, "H15");
                    }
                    break;
                case 529:
                    if (deviceType != DeviceType.ZART8L)
                    {
                        WritetoExcelWorksheet_0(text, "H15");
                        WritetoExcelWorksheet_0(text, "H14");
                        WritetoExcelWorksheet_0(text, "H13");
                        WritetoExcelWorksheet_2(text, "H6");
                        WritetoExcelWorksheet_2(text, "J6");
                        WritetoExcelWorksheet_2(text, "K6");
                    }
                    break;
                case 530:
                    if (deviceType != DeviceType.ZART8L)
                    {
                        WritetoExcelWorksheet_0(text, "H12");
                        WritetoExcelWorksheet_0(text, "H11");
                        WritetoExcelWorksheet_0(text, "H10");
                        WritetoExcelWorksheet_2(text, "H3");
                        WritetoExcelWorksheet_2(text, "J3");
                        WritetoExcelWorksheet_2(text, "K3");
                    }
                    break;
            }
        }

        /// <summary>
        /// Finds the Alarm_Assignment_ID group and writes the alarm text for each of six base
        /// inputs to the first and third worksheets.
        /// </summary>
        private void GetAlarmAssignmentData()
        {
            if (ddxml_Object != null)
            {
                ParameterData parameterData;
                base.DataManager.GetParameterData("P_KCFVersion_ID", out parameterData);
                // Uses the same version test as GetParameterList to pick list 1 or list 0.
                base.DataManager.IParameterValue.GetParameterValue(parameterData.ParameterHandle, out object parameterValue);
                if (parameterValue != null && string.Compare(parameterValue.ToString(), "V1") != 0)
                {
                    foreach (parameterGroup paramGroup in ddxml_Object.parameterGroupListList[1].rootGroups)
                    {
                        if (paramGroup.uniqueID.Equals("Alarm_Assignment_ID"))
                        {
                            paramGroupNumber = paramGroup;
                            break;
                        }
                    }
                }
                else
                {
                    foreach (parameterGroup paramGroup in ddxml_Object.parameterGroupListList[0].rootGroups)
                    {
                        if (paramGroup.uniqueID.Equals("Alarm_Assignment_ID"))
                        {
                            paramGroupNumber = paramGroup;
                            break;
                        }
                    }
                }
            }
            else
            {
                return;
            }

            // Cleared so that a repeat run does not hit duplicate keys in Add.
            if (mDictionaryAlarmAssignment.Count != 0)
            {
                mDictionaryAlarmAssignment.Clear();
            }

            foreach (parameterRef paramReference in paramGroupNumber.parameterRef)
            {
                base.DataManager.GetParameterData(paramReference.uniqueIDRef, out paramData);
                mDictionaryAlarmAssignment.Add(paramReference.uniqueIDRef, paramData);
            }

            foreach (KeyValuePair<string, ParameterData> kvp in mDictionaryAlarmAssignment)
            {
                // Reset for each entry, so entries that are not parsed keep 0.
                int alarmAssignedValue = 0;
                mDictionaryAlarmAssignment.TryGetValue(kvp.Key, out paramData);

                // The tag begin and end entries are not parsed. They match no case below, so
                // nothing is written for them.
                if ((kvp.Key != "P_Alarm_Assignment_Tag_Begin_ID") && (kvp.Key != "P_Alarm_Assignment_Tag_End_ID"))
                {
                    // Every other entry must hold an integer string. Otherwise the exception
                    // reaches GenerateWiringDiagram's general catch and ends the run.
                    alarmAssignedValue = Convert.ToInt32(paramData.GetControlString());
                }

                // Inputs 1 to 6 go to L3, L4, J4, J5, H3 and H4 on the first sheet and to M27,
                // M18, M15, M30, M33 and M36 on the third. Any other key writes nothing.
                switch (kvp.Key)
                {
                    case "P_Bases_Input_1_Assignment_ID":
                        string str1 = GetAlarmAssignedString(alarmAssignedValue);
                        WritetoExcelWorksheet_0(str1, "L3");
                        WritetoExcelWorksheet_2(str1, "M27");
                        break;
                    case "P_Bases_Input_2_Assignment_ID":
                        string str2 = GetAlarmAssignedString(alarmAssignedValue);
                        WritetoExcelWorksheet_0(str2, "L4");
                        WritetoExcelWorksheet_2(str2, "M18");
                        break;
                    case "P_Bases_Input_3_Assignment_ID":
                        string str3 = GetAlarmAssignedString(alarmAssignedValue);
                        WritetoExcelWorksheet_0(str3, "J4");
                        WritetoExcelWorksheet_2(str3, "M15");
                        break;
                    case "P_Bases_Input_4_Assignment_ID":
                        string str4 = GetAlarmAssignedString(alarmAssignedValue);
                        WritetoExcelWorksheet_0(str4, "J5");
                        WritetoExcelWorksheet_2(str4, "M30");
                        break;
                    case "P_Bases_Input_5_Assignment_ID":
                        string str5 = GetAlarmAssignedString(alarmAssignedValue);
                        WritetoExcelWorksheet_0(str5, "H3");
                        WritetoExcelWorksheet_2(str5, "M33");
                        break;
                    case "P_Bases_Input_6_Assignment_ID":
                        string str6 = GetAlarmAssignedString(alarmAssignedValue);
                        WritetoExcelWorksheet_0(str6, "H4");
                        WritetoExcelWorksheet_2(str6, "M36");
                        break;
                }
            }
        }

        /// <summary>
        /// Turns an assignment value into its alarm text. Each text accepts two values, one from 1
        /// to 6 and one from 257 to 262; for example, 3 and 259 both give Alarm Overloaded.
        /// </summary>
        private string GetAlarmAssignedString(int alarmAssignedValue)
        {
            switch (alarmAssignedValue)
            {
                case 257:
                case 0x01:
                    return "Pre-Alarm overload";
                case 258:
                case 0x02:
                    return "Pre-Alarm overwind";
                case 259:
                case 0x03:
                    return "Alarm Overloaded";
                case 260:
                case 0x04:
                    return "Alarm Overwind";
                case 261:
                case 0x05:
                    return "Alarm over-speed";
                case 262:
                case 0x06:
                    return "Custom";
            }
            // Any other value, including 0, gives an empty string. The caller still writes it,
            // which blanks both cells.
            return "";
        }

        /// <summary>
        /// Get the limit switch data
        /// </summary>
        private void GetLimitSwitchData()
        {
            // The handle from this lookup is discarded. The value comes from the GetParameterData
            // call below.
            base.DataManager.IParameterInfo.GetParameterHandle(strLimitSwitch_Id, out int _);
            base.DataManager.GetParameterData(strLimitSwitch_Id, out paramData);
            ParameterData parameterData;

            // Convert given parameter into integer value
            int result = Convert.ToInt32(paramData.GetControlString());
            // Bits 0 to 11 of the value each stand for one relay button name, and higher bits are
            // ignored. For example, 5 sets bits 0 and 2, writing the Button1 name to L6 and H51
            // and the Button2 name to L7 and H50.
            for (int i = 0; i < 12; i++)
            {
                string str = string.Empty;

                // E - Relay
                if ((result & (1 << i)) != 0)
                {
                    // Serial relay no
                    switch (i)
                    {
                        // Every case skips ZART8L, so nothing is written for that device type.
                        case 0:
                            if (deviceType == DeviceType.ZART8L)
                            {
                                break;
                            }

                            // Names come from mDictionaryName, so GetSpecificData must have filled
                            // it before this runs.
                            mDictionaryName.TryGetValue("P_Relay_Assignment_Button1_Name", out parameterData);
                            // The prefix "Limit switch " is 13 characters long. That is where the
                            // writer helpers start the coloured font, so only the name part is
                            // coloured.
                            str = "Limit switch " + parameterData.GetControlString();
                            WritetoExcelWorksheet_0(str, "L6");
                            WritetoExcelWorksheet_2(str, "H51");
                            break;
                        case 1:
                            if (deviceType == DeviceType.ZART8L)
                            {
                                break;
                            }

                            mDictionaryName.TryGetValue("P_Relay_Assignment_Button1_High_Speed_Name", out parameterData);
                            str = "Limit switch " + parameterData.GetControlString();
                            WritetoExcelWorksheet_0(str, "L5");
                            WritetoExcelWorksheet_2(str, "H52");
                            break;
                        case 2:
                            if (deviceType == DeviceType.ZART8L)
                            {
                                break;
                            }

                            mDictionaryName.TryGetValue("P_Relay_Assignment_Button2_Name", out parameterData);
                            str = "Limit switch " + parameterData.GetControlString();
                            WritetoExcelWorksheet_0(str, "L7");
                            WritetoExcelWorksheet_2(str, "H50");
                            break;
                        case 3:
                            if (deviceType == DeviceType.ZART8L)
                            {
                                break;
                            }

                            mDictionaryName.TryGetValue("P_Relay_Assignment_Button2_High_Speed_Name", out parameterData);
                            str = "Limit switch " + parameterData.GetControlString();
                            WritetoExcelWorksheet_0(str, "L8");
                            WritetoExcelWorksheet_2(str, "H49");
                            break;
                        case 4:
                            if (deviceType == DeviceType.ZART8L)
                            {
                                break;
                            }

                            mDictionaryName.TryGetValue("P_Relay_Assignment_Button3_Name", out parameterData);
                            str = "Limit switch " + parameterData.GetControlString();
                            WritetoExcelWorksheet_0(str, "J7");
                            WritetoExcelWorksheet_2(str, "J50");
                            break;
                        case 5:
                            if (deviceType == DeviceType.ZART8L)
                            {
                                break;
                            }

                            mDictionaryName.TryGetValue("P_Relay_Assignment_Button3_High_Speed_Name", out parameterData);
                            str = "Limit switch " + parameterData.GetControlString();
                            WritetoExcelWorksheet_0(str, "J6");
                            WritetoExcelWorksheet_2(str, "J51");
                            break;
                        case 6:
                            if (deviceType == DeviceType.ZART8L)
                            {
                                break;
                            }

                            mDictionaryName.TryGetValue("P_Relay_Assignment_Button4_Name", out parameterData);
                            str = "Limit switch " + parameterData.GetControlString();
                            WritetoExcelWorksheet_0(str, "J8");
                            WritetoExcelWorksheet_2(str, "J49");
                            break;
                        case 7:
                            if (deviceType == DeviceType.ZART8L)
                            {
                                break;
                            }

                            mDictionaryName.TryGetValue("P_Relay_Assignment_Button4_High_Speed_Name", out parameterData);
                            str = "Limit switch " + parameterData.GetControlString();
                            WritetoExcelWorksheet_0(str, "J9");
                            WritetoExcelWorksheet_2(str, "J48");
                            break;
                        case 8:
                            if (deviceType == DeviceType.ZART8L)
                            {
                                break;
                            }

                            mDictionaryName.TryGetValue("P_Relay_Assignment_Button5_Name", out parameterData);
                            str = "Limit switch " + parameterData.GetControlString();
                            WritetoExcelWorksheet_0(str, "H6");
                            WritetoExcelWorksheet_2(str, "L51");
                            break;
                        case 9:
                            if (deviceType == DeviceType.ZART8L)
                            {
                                break;
                            }

                            mDictionaryName.TryGetValue("P_Relay_Assignment_Button5_Button7_Name", out parameterData);
                            str = "Limit switch " + parameterData.GetControlString();
                            WritetoExcelWorksheet_0(str, "H5");
                            WritetoExcelWorksheet_2(str, "L52");
                            break;
                        case 10:
                            if (deviceType == DeviceType.ZART8L)
                            {
                                break;
                            }

                            mDictionaryName.TryGetValue("P_Relay_Assignment_Button6_Name", out parameterData);
                            str = "Limit switch " + parameterData.GetControlString();
                            WritetoExcelWorksheet_0(str, "H7");
                            WritetoExcelWorksheet_2(str, "L50");
                            break;
                        // Applies the same ZART8L rule as the other cases, written as a positive
                        // test.
                        case 11:
                            if (deviceType != DeviceType.ZART8L)
                            {
                                mDictionaryName.TryGetValue("P_Relay_Assignment_Button6_Button7_Name", out parameterData);
                                str = "Limit switch " + parameterData.GetControlString();
                                WritetoExcelWorksheet_0(str, "H8");
                                WritetoExcelWorksheet_2(str, "L49");
                            }

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// To get specific data
        /// </summary>
        private void GetSpecificData()
        {
            // Writes the relay button names to column D of the second worksheet. A button's name
            // is replaced with Selector when the selector is enabled and set to that button.
            ParameterData parameterData;
            string cellAddress = string.Empty;
            string cellText = string.Empty;
            int selectorId;
            string binary = string.Empty;
            string selectorButton = string.Empty;
            string selectorButton7 = string.Empty;
            // The handle from this lookup is discarded.
            base.DataManager.IParameterInfo.GetParameterHandle("P_Selector_ID", out var _);
            base.DataManager.GetParameterData("P_Selector_ID", out paramData);
            // The selector value must hold an integer string. Otherwise the exception reaches
            // GenerateWiringDiagram's general catch.
            selectorId = Convert.ToInt32(paramData.GetControlString());
            // Only the last binary digit is used later, so EndsWith("1") is true exactly when
            // selectorId is odd. 5 gives 101 and passes, while 4 gives 100 and does not.
            binary = Convert.ToString(selectorId, 2);

            // The selector button number is kept as text and compared with "10" to "15" as
            // strings.
            base.DataManager.GetParameterData("P_Selector_Button_No", out paramData);
            selectorButton = paramData.GetControlString();

            // Cleared so that a repeat run does not hit duplicate keys in Add.
            if (mDictionaryName.Count != 0)
            {
                mDictionaryName.Clear();
            }

            // Uses the relay group stored by GetParameterList, so this must run before the alarm
            // and UOCF steps reassign paramGroupNumber.
            foreach (parameterRef paramReference in paramGroupNumber.parameterRef)
            {
                // Each relay parameter's display name is held in a parameter with the same ID plus
                // _Name. These _Name IDs are the keys used here, in GetData and in
                // GetLimitSwitchData.
                string nameParameterId = paramReference.uniqueIDRef + "_Name";

                base.DataManager.GetParameterData(nameParameterId, out parameterData);
                mDictionaryName.Add(nameParameterId, parameterData);
            }

            // Keys not named in the switch are read but write nothing.
            foreach (KeyValuePair<string, ParameterData> kvp in mDictionaryName)
            {
                mDictionaryName.TryGetValue(kvp.Key, out paramData);
                string data = paramData.GetControlString();

                switch (kvp.Key)
                {
                    case "P_Relay_Assignment_Button1_Name":
                        cellAddress = "D4";
                        cellText = data;
                        WritetoExcelWorksheet_1(cellText, cellAddress);
                        break;

                    case "P_Relay_Assignment_Button1_High_Speed_Name":
                        cellAddress = "D5";
                        cellText = data;
                        WritetoExcelWorksheet_1(cellText, cellAddress);
                        break;

                    case "P_Relay_Assignment_Button2_Name":
                        cellAddress = "D6";
                        cellText = data;
                        WritetoExcelWorksheet_1(cellText, cellAddress);
                        break;

                    case "P_Relay_Assignment_Button2_High_Speed_Name":
                        cellAddress = "D7";
                        cellText = data;
                        WritetoExcelWorksheet_1(cellText, cellAddress);
                        break;

                    case "P_Relay_Assignment_Button3_Name":
                        cellAddress = "D8";
                        cellText = data;
                        WritetoExcelWorksheet_1(cellText, cellAddress);
                        break;

                    case "P_Relay_Assignment_Button3_High_Speed_Name":
                        cellAddress = "D9";
                        cellText = data;
                        WritetoExcelWorksheet_1(cellText, cellAddress);
                        break;

                    case "P_Relay_Assignment_Button4_Name":
                        cellAddress = "D10";
                        cellText = data;
                        WritetoExcelWorksheet_1(cellText, cellAddress);
                        break;

                    case "P_Relay_Assignment_Button4_High_Speed_Name":
                        cellAddress = "D11";
                        cellText = data;
                        WritetoExcelWorksheet_1(cellText, cellAddress);
                        break;

                    case "P_Relay_Assignment_Button5_Name":
                        cellAddress = "D12";
                        cellText = data;
                        WritetoExcelWorksheet_1(cellText, cellAddress);
                        break;

                    // This name is not written on its own. It is held for the Button6_Button7
                    // case, so that entry must be reached after this one in the dictionary's
                    // enumeration; otherwise D14 starts with a bare comma.
                    case "P_Relay_Assignment_Button5_Button7_Name":
                        selectorButton7 = data;
                        break;

                    case "P_Relay_Assignment_Button6_Name":
                        cellAddress = "D13";
                        cellText = data;
                        WritetoExcelWorksheet_1(cellText, cellAddress);
                        break;

                    case "P_Relay_Assignment_Button6_Button7_Name":
                        cellAddress = "D14";
                        // For example, names A and B give "A, B" in D14.
                        cellText = selectorButton7 + ", " + data;
                        WritetoExcelWorksheet_1(cellText, cellAddress);
                        break;

                    // Buttons 10 and 11 apply the selector rule for every device type. Buttons 12
                    // to 15 and their plus_7 names are written only on ZART12D.
                    case "P_Relay_Assignment_Button10_Name":
                        cellAddress = "D23";
                        // For example, selectorId 1 with selector button "10" writes Selector to
                        // D23. Selector button "11" writes this button's own name there instead.
                        if (binary.EndsWith("1") && selectorButton == "10")
                        {
                            cellText = "Selector";
                        }
                        else
                        {
                            cellText = data;
                        }

                        WritetoExcelWorksheet_1(cellText, cellAddress);
                        break;

                    case "P_Relay_Assignment_Button10_plus_7_Name":
                        cellAddress = "D15";
                        cellText = data;
                        WritetoExcelWorksheet_1(cellText, cellAddress);
                        break;

                    case "P_Relay_Assignment_Button11_Name":
                        cellAddress = "D25";
                        if (binary.EndsWith("1") && selectorButton == "11")
                        {
                            cellText = "Selector";
                        }
                        else
                        {
                            cellText = data;
                        }

                        WritetoExcelWorksheet_1(cellText, cellAddress);
                        break;
                    case "P_Relay_Assignment_Button11_plus_7_Name":
                        cellAddress = "D16";
                        cellText = data;
                        WritetoExcelWorksheet_1(cellText, cellAddress);
                        break;

                    // Skipped for ZART8L and ZART8D. The cell is then left as the template has it.
                    case "P_Relay_Assignment_Button12_Name":
                        if (deviceType == DeviceType.ZART12D)
                        {
                            cellAddress = "D26";
                            if (binary.EndsWith("1") && selectorButton == "12")
                            {
                                cellText = "Selector";
                            }
                            else
                            {
                                cellText = data;
                            }

                            WritetoExcelWorksheet_1(cellText, cellAddress);
                        }

                        break;
                    case "P_Relay_Assignment_Button12_plus_7_Name":
                        if (deviceType == DeviceType.ZART12D)
                        {
                            cellAddress = "D17";
                            cellText = data;
                            WritetoExcelWorksheet_1(cellText, cellAddress);
                        }

                        break;
                    case "P_Relay_Assignment_Button13_Name":
                        if (deviceType == DeviceType.ZART12D)
                        {
                            cellAddress = "D27";
                            if (binary.EndsWith("1") && selectorButton == "13")
                            {
                                cellText = "Selector";
                            }
                            else
                            {
                                cellText = data;
                            }

                            WritetoExcelWorksheet_1(cellText, cellAddress);
                        }

                        break;

                    case "P_Relay_Assignment_Button13_plus_7_Name":
                        if (deviceType == DeviceType.ZART12D)
                        {
                            cellAddress = "D18";
                            cellText = data;
                            WritetoExcelWorksheet_1(cellText, cellAddress);
                        }

                        break;

                    case "P_Relay_Assignment_Button14_Name":
                        if (deviceType == DeviceType.ZART12D)
                        {
                            cellAddress = "D28";
                            if (binary.EndsWith("1") && selectorButton == "14")
                            {
                                cellText = "Selector";
                            }
                            else
                            {
                                cellText = data;
                            }

                            WritetoExcelWorksheet_1(cellText, cellAddress);
                        }

                        break;

                    case "P_Relay_Assignment_Button14_plus_7_Name":
                        if (deviceType == DeviceType.ZART12D)
                        {
                            cellAddress = "D19";
                            cellText = data;
                            WritetoExcelWorksheet_1(cellText, cellAddress);
                        }

                        break;

                    case "P_Relay_Assignment_Button15_Name":
                        if (deviceType == DeviceType.ZART12D)
                        {
                            cellAddress = "D29";
                            if (binary.EndsWith("1") && selectorButton == "15")
                            {
                                cellText = "Selector";
                            }
                            else
                            {
                                cellText = data;
                            }

                            WritetoExcelWorksheet_1(cellText, cellAddress);
                        }

                        break;

                    case "P_Relay_Assignment_Button15_plus_7_Name":
                        if (deviceType == DeviceType.ZART12D)
                        {
                            cellAddress = "D20";
                            cellText = data;
                            WritetoExcelWorksheet_1(cellText, cellAddress);
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// To write data into 1st page of excel worksheet
        /// </summary>
        /// <param name="data">Data to be written</param>
        /// <param name="blkAddress">Cell address to write the given data</param>
        private void WritetoExcelWorksheet_0(string data, string blkAddress)
        {
            // Writes text to a cell of the first worksheet. Any exception is shown in a message
            // box, and the caller carries on with its next write.
            try
            {
                if (workbook.Worksheets[0] != null)
                {
                    // get the first sheet from workbook
                    IWorksheet workSheet = workbook.Worksheets[0];
                    IRange range = workSheet.Range[blkAddress];
                    range.Text = data;
                    // Any text containing this phrase gets the formatting, not only text coming
                    // from GetLimitSwitchData.
                    if (data.Contains("Limit switch"))
                    {
                        IRichTextString characters = range.RichText;
                        IFont font = workbook.CreateFont();
                        font.Size = 16;
                        font.FontName = "Calibri";
                        font.RGBColor = Color.MediumBlue;
                        // Colours the characters from index 13 to the last one, which is the part
                        // after the prefix. The font size and family are also set on the whole
                        // cell below.
                        characters.SetFont(13, data.Length-1, font);

                        range.CellStyle.Font.Size = 16;
                        range.CellStyle.Font.FontName = "Calibri";
                    }
                }
                else
                {
                    return;
                }
            }
            catch (Exception exp)
            {
                // The message blocks until it is dismissed, then the run continues.
                MessageBox.Show(exp.ToString());
            }
        }

        /// <summary>
        /// To write data into 2nd page of excel worksheet
        /// </summary>
        /// <param name="data">Data to be written</param>
        /// <param name="blkAddress">Cell address to write the given data</param>
        private void WritetoExcelWorksheet_1(string data, string blkAddress)
        {
            // Writes plain text to the second worksheet, with no limit switch formatting. Errors
            // are shown in the same way as in the first-sheet writer.
            try
            {
                if (workbook.Worksheets[1] != null)
                {
                    // get the second sheet from workbook
                    IWorksheet workSheet = workbook.Worksheets[1];
                    IRange range = workSheet.Range[blkAddress];
                    range.Text = data;
                }
                else
                {
                    return;
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }

        /// <summary>
        /// To write data into 3rd page of excel worksheet
        /// </summary>
        /// <param name="data">Data to be written</param>
        /// <param name="blkAddress">Cell address to write the given data</param>
        private void WritetoExcelWorksheet_2(string data, string blkAddress)
        {
            // Works like the first-sheet writer, but colours the name part with Color.Blue instead
            // of MediumBlue.
            try
            {
                if (workbook.Worksheets[2] != null)
                {
                    // get the third sheet from workbook
                    IWorksheet workSheet = workbook.Worksheets[2];
                    IRange range = workSheet.Range[blkAddress];
                    range.Text = data;
                    if (data.Contains("Limit switch"))
                    {
                        IRichTextString characters = range.RichText;
                        IFont font = workbook.CreateFont();
                        font.Size = 16;
                        font.FontName = "Calibri";
                        font.RGBColor = Color.Blue;
                        characters.SetFont(13, data.Length - 1, font);

                        range.CellStyle.Font.Size = 16;
                        range.CellStyle.Font.FontName = "Calibri";
                    }
                }
                else
                {
                    return;
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }

        /// <summary>
        /// To get the data
        /// </summary>
        public void GetData()
        {
            // Does nothing until GetParameterList has filled mDictionaryNumber.
            if (mDictionaryNumber.Count != 0)
            {
                ParameterData parameterData;
                Dictionary<string, ParameterData> keyValuePairs = mDictionaryNumber;
                // Each j is one relay output, tested as bit j of every button's assignment value.
                // Eighteen outputs are handled, bits 0 to 17.
                for (int j = 0; j < 18; j++)
                {
                    string mCombinedString = string.Empty;

                    // keyValuePairs refers to the same dictionary. This walks mDictionaryNumber in
                    // its enumeration order, and the names appear in that order.
                    foreach (KeyValuePair<string, ParameterData> kvp in keyValuePairs)
                    {
                        mDictionaryNumber.TryGetValue(kvp.Key, out paramData);
                        // Each assignment value must hold an integer string. Otherwise the
                        // exception reaches GenerateWiringDiagram's general catch.
                        int result = Convert.ToInt32(paramData.GetControlString());
                        // With Button1 holding 3 and Button2 holding 2, output 0 lists Button1's
                        // name, and output 1 lists both names separated by a comma.
                        if ((result & (1 << j)) != 0)
                        {
                            // Buttons with no _Name entry are left out of the list.
                            if (mDictionaryName.ContainsKey(kvp.Key + "_Name"))
                            {
                                // Values for name parameters are obtained.
                                mDictionaryName.TryGetValue(kvp.Key + "_Name", out parameterData);
                                mCombinedString = mCombinedString + parameterData.GetControlString() + ", ";
                            }
                        }
                    }

                    // To remove comma and space from last. For example, string - Selector, OUT 7,
                    if (mCombinedString.EndsWith(", "))
                    {
                        // Drops the last two characters, which are the trailing separator.
                        mCombinedString = mCombinedString.Remove(mCombinedString.Length - 2);
                    }

                    // The combined text is written even when empty, which leaves the target cells
                    // blank.
                    switch (j)
                    {
                        case 0:
                            WritetoExcelWorksheet_0(mCombinedString, "H44");
                            WritetoExcelWorksheet_2(mCombinedString, "K33");
                            break;
                        case 1:
                            WritetoExcelWorksheet_0(mCombinedString, "H42");
                            WritetoExcelWorksheet_2(mCombinedString, "K27");
                            break;
                        case 2:
                            WritetoExcelWorksheet_0(mCombinedString, "H43");
                            WritetoExcelWorksheet_2(mCombinedString, "K30");
                            break;
                        case 3:
                            WritetoExcelWorksheet_0(mCombinedString, "H39");
                            WritetoExcelWorksheet_2(mCombinedString, "K24");
                            break;
                        case 4:
                            WritetoExcelWorksheet_0(mCombinedString, "H37");
                            WritetoExcelWorksheet_2(mCombinedString, "K21");
                            break;
                        case 5:
                            WritetoExcelWorksheet_0(mCombinedString, "H38");
                            WritetoExcelWorksheet_2(mCombinedString, "J24");
                            break;
                        case 6:
                            WritetoExcelWorksheet_0(mCombinedString, "H34");
                            WritetoExcelWorksheet_2(mCombinedString, "H27");
                            break;
                        case 7:
                            WritetoExcelWorksheet_0(mCombinedString, "H32");
                            WritetoExcelWorksheet_2(mCombinedString, "J21");
                            break;
                        case 8:
                            WritetoExcelWorksheet_0(mCombinedString, "H33");
                            WritetoExcelWorksheet_2(mCombinedString, "H21");
                            break;
                        case 9:
                            WritetoExcelWorksheet_0(mCombinedString, "H30");
                            WritetoExcelWorksheet_0(mCombinedString, "H29");
                            WritetoExcelWorksheet_2(mCombinedString, "M12");
                            WritetoExcelWorksheet_2(mCombinedString, "M9");
                            break;
                        case 10:
                            WritetoExcelWorksheet_0(mCombinedString, "H28");
                            WritetoExcelWorksheet_0(mCombinedString, "H27");
                            WritetoExcelWorksheet_2(mCombinedString, "K12");
                            WritetoExcelWorksheet_2(mCombinedString, "K9");
                            break;
                        case 11:
                            WritetoExcelWorksheet_0(mCombinedString, "H26");
                            WritetoExcelWorksheet_0(mCombinedString, "H25");
                            WritetoExcelWorksheet_2(mCombinedString, "J12");
                            WritetoExcelWorksheet_2(mCombinedString, "J9");
                            break;
                        // Outputs 12 to 17 write nothing on ZART8L.
                        case 12:
                            if (deviceType != DeviceType.ZART8L)
                            {
                                WritetoExcelWorksheet_0(mCombinedString, "H23");
                                WritetoExcelWorksheet_0(mCombinedString, "H22");
                                WritetoExcelWorksheet_2(mCombinedString, "M6");
                                WritetoExcelWorksheet_2(mCombinedString, "M3");
                            }
                            break;
                        case 13:
                            if (deviceType != DeviceType.ZART8L)
                            {
                                WritetoExcelWorksheet_0(mCombinedString, "H21");
                                WritetoExcelWorksheet_0(mCombinedString, "H20");
                                WritetoExcelWorksheet_2(mCombinedString, "H12");
                                WritetoExcelWorksheet_2(mCombinedString, "H9");
                            }
                            break;
                        case 14:
                            if (deviceType != DeviceType.ZART8L)
                            {
                                WritetoExcelWorksheet_0(mCombinedString, "H19");
                                WritetoExcelWorksheet_0(mCombinedString, "H18");
                                WritetoExcelWorksheet_2(mCombinedString, "J18");
                                WritetoExcelWorksheet_2(mCombinedString, "J15");
                            }
                            break;
                        case 15:
                            if (deviceType != DeviceType.ZART8L)
                            {
                                WritetoExcelWorksheet_0(mCombinedString, "H17");
                                WritetoExcelWorksheet_0(mCombinedString, "H16");
                                WritetoExcelWorksheet_2(mCombinedString, "H18");
                                WritetoExcelWorksheet_2(mCombinedString, "H15");
                            }
                            break;
                        case 16:
                            if (deviceType != DeviceType.ZART8L)
                            {
                                WritetoExcelWorksheet_0(mCombinedString, "H15");
                                WritetoExcelWorksheet_0(mCombinedString, "H14");
                                WritetoExcelWorksheet_0(mCombinedString, "H13");
                                WritetoExcelWorksheet_2(mCombinedString, "H6");
                                WritetoExcelWorksheet_2(mCombinedString, "J6");
                                WritetoExcelWorksheet_2(mCombinedString, "K6");
                            }
                            break;
                        case 17:
                            if (deviceType != DeviceType.ZART8L)
                            {
                                WritetoExcelWorksheet_0(mCombinedString, "H12");
                                WritetoExcelWorksheet_0(mCombinedString, "H11");
                                WritetoExcelWorksheet_0(mCombinedString, "H10");
                                WritetoExcelWorksheet_2(mCombinedString, "H3");
                                WritetoExcelWorksheet_2(mCombinedString, "J3");
                                WritetoExcelWorksheet_2(mCombinedString, "K3");
                            }
                            break;
                    }
                }
            }
        }
        #endregion
    }
}
