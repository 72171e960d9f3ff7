/*
 * Checks that sending the wiring-diagram message to a Kinos frame window produces a three-page PDF
 * whose cells carry the expected texts. Each test builds a window with BuildKinos, optionally
 * setting device values first. MakeDiagram then sends the message while a Dialogs callback answers
 * the save dialog with a fresh temp path. PdfPages turns the PDF into layout text with pdftotext,
 * and AssertCell matches label and text pairs in it. Every test deletes its PDF in finally; the
 * unreadable-template test also restores the template and removes temp folders the failed runs
 * leave.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FdtFrame;
using ISFDTTEMPLATE4Lib;
using Xunit;
using static Tests.KinosTests;
using static Tests.ModbusTCPTests;
using Resources = KinosGUI.Properties.Resources;

namespace Tests
{
    /// <summary>
    /// The wiring diagram of the Kinos GUI as FdtFrame sends its message: the PDF made from the
    /// template of the device, read back with pdftotext (package poppler-utils).
    /// </summary>
    public class WiringDiagramTests
    {
        #region Helpers

        /// <summary>The buttons of the relay masks P_Relay_Assignment_{button}, in DDXML order.</summary>
        private static readonly string[] Buttons =
        {
            "Button1", "Button1_High_Speed", "Button2", "Button2_High_Speed", "Button3", "Button3_High_Speed",
            "Button4", "Button4_High_Speed", "Button5", "Button5_Button7", "Button6", "Button6_Button7",
            "Button10", "Button10_plus_7", "Button11", "Button11_plus_7", "Button12", "Button12_plus_7",
            "Button13", "Button13_plus_7", "Button14", "Button14_plus_7", "Button15", "Button15_plus_7"
        };

        /// <summary>
        /// Sends the wiring-diagram message; the first save dialog is answered with pdfPath
        /// (through its file name box and Save button), a second one with Cancel, every other
        /// dialog with No.
        /// </summary>
        /// <returns>The texts of the dialogs shown, the save dialog by its title</returns>
        private static Dialogs MakeDiagram(FrameWindow window, string pdfPath)
        {
            // The lambda captures path and sets it to null after the first OK answer, so any later
            // save dialog in the same run reaches Answer with null and gets Cancel.
            string path = pdfPath;
            using (Dialogs dialogs = new Dialogs(form =>
            {
                DialogResult result = Answer(form, path);
                if (result == DialogResult.OK)
                    path = null;
                return result;
            }))
            {
                // Dialogs shown while the message is handled go through the callback above, one
                // call per form.
                window.SendActiveXMessage(ActiveXMessage.eActiveXMessage.rtMessageStandardGUIshowWiringDiagram);
                // The caller reads Texts from this object after the using block has disposed it.
                return dialogs;
            }
        }

        private static DialogResult Answer(Form form, string pdfPath)
        {
            // A save dialog is recognised by a private "owner" field holding a SaveFileDialog; a
            // form without that field, or with another owner, is answered No.
            FieldInfo owner = form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance);
            if (owner == null || !(owner.GetValue(form) is SaveFileDialog))
                return DialogResult.No;
            if (pdfPath == null)
                return DialogResult.Cancel;
            // The file name box is taken as the ComboBox of exactly that type in DropDown style;
            // First throws if the dialog has none. Clicking AcceptButton then submits the typed
            // path.
            form.Controls.OfType<ComboBox>().First(box => box.GetType() == typeof(ComboBox) && box.DropDownStyle == ComboBoxStyle.DropDown).Text = pdfPath;
            ((Button)form.AcceptButton).PerformClick();
            // OK is what makes MakeDiagram's callback clear its path.
            return DialogResult.OK;
        }

        /// <summary>The text of each page of the PDF, laid out as on the page.</summary>
        private static string[] PdfPages(string pdfPath)
        {
            // "-layout" keeps the columns, so a label and its cell text stay on one line; "-"
            // writes the text to standard output. The quotes keep a path with spaces as one
            // argument.
            ProcessStartInfo start = new ProcessStartInfo("pdftotext", "-layout \"" + pdfPath + "\" -")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8
            };
            using (Process process = Process.Start(start))
            {
                // The output is read to the end before WaitForExit, so a full output pipe cannot
                // leave the child process blocked.
                string text = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                // pdftotext ends each page with a form feed. Trimming the trailing ones first
                // keeps Split from adding an empty last page, e.g. "p1\fp2\f" gives two pages, not
                // three.
                return text.TrimEnd('\f').Split('\f');
            }
        }

        /// <summary>
        /// Asserts that the page shows text in the cell right of the template label (its column
        /// holds the labels of the cells the diagram fills).
        /// </summary>
        private static void AssertCell(string page, string label, string text)
        {
            // In Multiline mode, ^ and $ work per line. The label must start the line or follow
            // whitespace, and the text must be followed by two or more spaces (the next column) or
            // the line end. So text "Hoist up" does not match a cell holding "Hoist up, Hoist
            // down".
            Assert.Matches(new Regex("(^|\\s)" + Regex.Escape(label) + " *" + Regex.Escape(text) + "( {2,}|$)", RegexOptions.Multiline), page);
        }

        private static string NewPdfPath()
        {
            // Format "N" gives 32 hex digits without hyphens, so each test writes its own PDF. Its
            // file name also names the xlsx copy that later checks look for.
            return Path.Combine(Path.GetTempPath(), "WiringDiagram-" + Guid.NewGuid().ToString("N") + ".pdf");
        }

        #endregion

        [Fact]
        public void DiagramHoldsTheNamesOfTheParameters()
        {
            string pdf = NewPdfPath();
            try
            {
                using (FrameWindow window = BuildKinos("XART12D", core =>
                {
                    // Value 5 sets bits 0 and 2, so Button2's name should appear at relay outputs
                    // 1 and 3.
                    SetKinosValue(core, "P_Relay_Assignment_Button2", "5");
                    SetKinosValue(core, "P_Relay_Assignment_Button2_Name", "Hoist down");
                    // 131072 is 1 << 17, which maps to relay output 18.
                    SetKinosValue(core, "P_Relay_Assignment_Button15", "131072");
                    SetKinosValue(core, "P_Relay_Assignment_Button15_Name", "Slew right");
                    SetKinosValue(core, "P_Relay_Assignment_Button6_Button7_Name", "Horn");
                    SetKinosValue(core, "P_Limit_Switches", "17");
                    // selector on (bit 0) at button 11 (bits 16 to 23), 3 positions
                    SetKinosValue(core, "P_Selector_ID", "51052545");
                    SetKinosValue(core, "P_Selector_Button_No", "11");
                    SetKinosValue(core, "P_Bases_Input_3_Assignment_ID", "259");
                    SetKinosValue(core, "P_UOCF_Relay1_ID", "519");
                }))
                {
                    // Button1's name is set through its text box rather than the core. DoEvents
                    // lets the GUI handle the change before the message is sent.
                    Find<TextBox>(window.Gui, "P_Relay_Assignment_Button1_Name").Text = "Hoist up";
                    Application.DoEvents();
                    Dialogs dialogs = MakeDiagram(window, pdf);

                    // Exactly two dialogs are expected: the save dialog and the offer to open the
                    // file. The second is answered No.
                    Assert.Equal(new[] { Resources.Message_Title_Wiring_Diagram, string.Format(Resources.Message_Wiring_Diagram_Open_File, pdf) }, dialogs.Texts);
                    // No temp folder may still hold the xlsx named after the PDF once the diagram
                    // is made.
                    Assert.Empty(Directory.GetDirectories(Path.GetTempPath()).Where(folder => File.Exists(Path.Combine(folder, Path.GetFileNameWithoutExtension(pdf) + ".xlsx"))));
                    string[] pages = PdfPages(pdf);
                    Assert.Equal(3, pages.Length);

                    // Relay output 1 joins Button1's and Button2's names, because both masks have
                    // bit 0.
                    AssertCell(pages[0], "Relay output 1 →", "Hoist up, Hoist down");
                    AssertCell(pages[0], "Relay output 3 →", "Hoist down");
                    AssertCell(pages[0], "Relay output 18 →", "Slew right");
                    AssertCell(pages[0], "Relay output 7 →", "Relay assigned to UOCF 01");
                    AssertCell(pages[0], "Limit switch 1 →", "Limit switch Hoist up");
                    AssertCell(pages[0], "Limit switch 3 →", "Limit switch Button 3");
                    AssertCell(pages[0], "Alarm input 3 →", "Alarm Overloaded");
                    AssertCell(pages[1], "Button 1 →", "Hoist up");
                    AssertCell(pages[1], "Buttons 5+7, 6+7 →", "Button 5 + 7, Horn");
                    AssertCell(pages[1], "Button 11 →", "Selector");
                    AssertCell(pages[1], "Button 15 →", "Slew right");
                    AssertCell(pages[2], "Relay 1 →", "Hoist up, Hoist down");
                    AssertCell(pages[2], "Relay 7 →", "Relay assigned to UOCF 01");
                    AssertCell(pages[2], "Limit 1 →", "Limit switch Hoist up");
                    AssertCell(pages[2], "Alarm in 3 →", "Alarm Overloaded");
                    // Every page carries the generated-on cell.
                    Assert.All(pages, page => Assert.Matches("Generated → *Generated on : ", page));
                }
            }
            finally
            {
                File.Delete(pdf);
            }
        }

        /// <summary>
        /// The expected template is the model name without its "XART" prefix, and each of the three
        /// page titles names it.
        /// </summary>
        [Theory]
        [InlineData("XART8L", "8L")]
        [InlineData("XART8D", "8D")]
        [InlineData("XART12D", "12D")]
        public void DeviceModelChoosesTheTemplate(string model, string template)
        {
            string pdf = NewPdfPath();
            try
            {
                using (FrameWindow window = BuildKinos(model))
                {
                    MakeDiagram(window, pdf);
                    string[] pages = PdfPages(pdf);
                    Assert.Equal(3, pages.Length);
                    Assert.Contains("Wiring diagram " + template + ": overview", pages[0]);
                    Assert.Contains("Wiring diagram " + template + ": remote buttons", pages[1]);
                    Assert.Contains("Wiring diagram " + template + ": relay and input terminals", pages[2]);
                }
            }
            finally
            {
                File.Delete(pdf);
            }
        }

        [Fact]
        public void RelayBitsAndAlarmCodesGiveTheirTexts()
        {
            // alarms and alarmTexts are parallel by index; input n gets alarms[n - 1] and should
            // show alarmTexts[n - 1].
            string[] alarms = { "1", "258", "3", "260", "5", "262" };
            string[] alarmTexts = { "Pre-Alarm overload", "Pre-Alarm overwind", "Alarm Overloaded", "Alarm Overwind", "Alarm over-speed", "Custom" };
            string pdf = NewPdfPath();
            try
            {
                using (FrameWindow window = BuildKinos("XART12D", core =>
                {
                    // button i switches relay i + 1, and button 20 relay 1 as well
                    for (int i = 0; i < Buttons.Length; i++)
                    {
                        // Indexes 0 to 17 get 1 << i, e.g. i = 5 (Button3_High_Speed) gets 32,
                        // which is relay 6. Index 20 gets 1, so it shares relay 1 with index 0.
                        // The rest get 0.
                        SetKinosValue(core, "P_Relay_Assignment_" + Buttons[i], i < 18 ? (1 << i).ToString() : i == 20 ? "1" : "0");
                        // Names run "Name A" to "Name X" by index, so index 20 is "Name U".
                        SetKinosValue(core, "P_Relay_Assignment_" + Buttons[i] + "_Name", "Name " + (char)('A' + i));
                    }
                    for (int input = 0; input < 6; input++)
                        SetKinosValue(core, "P_Bases_Input_" + (input + 1) + "_Assignment_ID", alarms[input]);
                    // Both UOCF relays get the same ID 530, and both are expected in relay output
                    // 18.
                    SetKinosValue(core, "P_UOCF_Relay2_ID", "530");
                    SetKinosValue(core, "P_UOCF_Relay3_ID", "530");
                }))
                {
                    MakeDiagram(window, pdf);
                    string[] pages = PdfPages(pdf);

                    // Index 20 adds its name to relay 1 after index 0's.
                    AssertCell(pages[0], "Relay output 1 →", "Name A, Name U");
                    AssertCell(pages[2], "Relay 1 →", "Name A, Name U");
                    // Bit 17 is left out here, because relay output 18 is checked below for the
                    // UOCF texts.
                    for (int bit = 1; bit < 17; bit++)
                        AssertCell(pages[0], "Relay output " + (bit + 1) + " →", "Name " + (char)('A' + bit));
                    // Only these bits are checked on the terminal page.
                    foreach (int bit in new[] { 1, 2, 5, 6, 7, 8, 9, 11, 12, 13, 14, 15, 16 })
                        AssertCell(pages[2], "Relay " + (bit + 1) + " →", "Name " + (char)('A' + bit));
                    AssertCell(pages[0], "Relay output 18 →", "Relay assigned to UOCF 02, Relay assigned to UOCF 03");
                    for (int input = 0; input < 6; input++)
                    {
                        AssertCell(pages[0], "Alarm input " + (input + 1) + " →", alarmTexts[input]);
                        AssertCell(pages[2], "Alarm in " + (input + 1) + " →", alarmTexts[input]);
                    }
                }
            }
            finally
            {
                File.Delete(pdf);
            }
        }

        [Fact]
        public void UnreadableTemplateGivesOneMessage()
        {
            // The template sits next to the KinosGUI assembly. Its bytes are kept so finally can
            // restore it whatever happens.
            string template = Path.Combine(Path.GetDirectoryName(typeof(KinosGUI.Helpers.DeviceType).Assembly.Location), "Wiring Diagram", "Wiring Diagram_8D.xlsx");
            byte[] content = File.ReadAllBytes(template);
            string pdf = NewPdfPath();
            // This snapshot lets finally tell apart the temp folders created during the test.
            string[] tempFolders = Directory.GetDirectories(Path.GetTempPath());
            try
            {
                using (FrameWindow window = BuildKinos("XART8D"))
                {
                    // The template is deleted after the window is built, so the failure comes
                    // while the diagram is made. That gives a second dialog starting with the
                    // exception type name.
                    File.Delete(template);
                    Dialogs dialogs = MakeDiagram(window, pdf);
                    Assert.Equal(2, dialogs.Texts.Count);
                    Assert.Equal(Resources.Message_Title_Wiring_Diagram, dialogs.Texts[0]);
                    Assert.StartsWith(typeof(FileNotFoundException).FullName, dialogs.Texts[1]);
                    Assert.Contains("Wiring Diagram_8D.xlsx", dialogs.Texts[1]);

                    // A file that is not a workbook must also give two dialogs, must not give a
                    // NullReferenceException message, and must not leave a PDF.
                    File.WriteAllText(template, "not a workbook");
                    dialogs = MakeDiagram(window, pdf);
                    Assert.Equal(2, dialogs.Texts.Count);
                    Assert.DoesNotContain(typeof(NullReferenceException).FullName, dialogs.Texts[1]);
                    Assert.False(File.Exists(pdf));
                }
            }
            finally
            {
                // The template is restored before cleanup, even if an assertion failed.
                File.WriteAllBytes(template, content);
                // the temporary folders the failed runs leave: empty, or with the copy of the template
                foreach (string folder in Directory.GetDirectories(Path.GetTempPath()).Except(tempFolders).Where(folder => Guid.TryParse(Path.GetFileName(folder), out Guid _)))
                {
                    // A new GUID-named folder is deleted only if every entry is the xlsx copy; an
                    // empty folder also passes All.
                    if (Directory.GetFileSystemEntries(folder).All(entry => Path.GetFileName(entry) == Path.GetFileNameWithoutExtension(pdf) + ".xlsx"))
                        Directory.Delete(folder, true);
                }
            }
        }
    }
}
