/*
 * Exercises the Kinos DTM GUI as FdtFrame hosts it, and supplies the Kinos helpers that
 * IdentityTests imports. BuildKinos creates and shows a window for a device model. KinosValue and
 * SetKinosValue resolve a parameter id to its core handle and read or write its string value, and
 * SelectKinosTab switches tabs and pumps messages. Tests change controls, send ActiveX messages or
 * toggle online mode and user level on the window. They then check control states, core values,
 * status strip tooltips and dialog texts captured by Dialogs, using the control helpers from
 * ModbusTCPTests.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FdtFrame;
using ISFDTTEMPLATE4Lib;
using JaldeMex.DtmGuiLibrary;
using KinosGUI.Helpers;
using Xunit;
using static Tests.ModbusTCPTests;
using Resources = KinosGUI.Properties.Resources;

namespace Tests
{
    /// <summary>
    /// The Kinos DTM GUI (StandardGUI) as FdtFrame builds it.
    /// </summary>
    public class KinosTests
    {
        #region Helpers

        /// <summary>The Kinos window shown (StandardGUI builds its screens when it is loaded).</summary>
        internal static FrameWindow BuildKinos(string model = "XART12D", System.Action<KinosCore> prepare = null)
        {
            // The first name selects the GUI and the second the device model. The prepare delegate
            // is handed to the Kinos core, so tests can seed parameters or flags that the screens
            // later show.
            FrameWindow window = FrameWindow.Build(new[] { "Kinos", model }, prepareKinos: prepare);
            window.Show();
            // The window is shown and pending messages are pumped, so StandardGUI's load handlers
            // have built the screens before the window is returned.
            Application.DoEvents();
            return window;
        }

        internal static string KinosValue(FrameWindow window, string id)
        {
            // The id is resolved to a handle on every call, and the value comes back as the core's
            // string.
            return window.KinosCore.GetParameterValue(window.KinosCore.GetParameterHandle(id));
        }

        internal static void SetKinosValue(KinosCore core, string id, string value)
        {
            core.SetParameterValue(core.GetParameterHandle(id), value);
        }

        internal static TabPage SelectKinosTab(FrameWindow window, string name)
        {
            TabControl tabs = Find<TabControl>(window.Gui, "tabControlDTM");
            // TabPages[name] finds the page by its Name. DoEvents lets the selection handlers
            // finish before the selected page is returned.
            tabs.SelectedTab = tabs.TabPages[name];
            Application.DoEvents();
            return tabs.SelectedTab;
        }

        private static ToolStripItem StatusItem(FrameWindow window, int index)
        {
            // Items are addressed by position. The tests use index 1 for the cyclic refresh
            // tooltip and index 5 for the invalid value tooltip.
            return Find<StatusStrip>(window.Gui, "statusstrip1").Items[index];
        }

        #endregion

        /// <summary>
        /// With model XART8D, the header must show the model, the description resource, a "DTM
        /// Version: " line and a device picture. Every tab page must hold exactly one DtmControl
        /// once it has been selected.
        /// </summary>
        [Fact]
        public void StartShowsHeaderAndFiveScreens()
        {
            using (FrameWindow window = BuildKinos("XART8D"))
            {
                Assert.Equal("XART8D", ((Label)Field(window.Gui, "labelDeviceNameAndType")).Text);
                Assert.Equal(Resources.DTMDescription, ((Label)Field(window.Gui, "labelDeviceDescription")).Text);
                Assert.StartsWith("DTM Version: ", ((Label)Field(window.Gui, "labelDtmSpecificLine")).Text);
                Assert.NotNull(((PictureBox)Field(window.Gui, "devicePicture")).Image);
                foreach (TabPage page in Find<TabControl>(window.Gui, "tabControlDTM").TabPages)
                {
                    // Each page is selected before its controls are counted, so the DtmControl is
                    // looked for after the tab has been shown.
                    SelectKinosTab(window, page.Name);
                    Assert.Single(page.Controls.OfType<DtmControl>());
                }
            }
        }

        [Fact]
        public void MissingDdxmlOrDeviceNameGivesItsMessage()
        {
            // Every dialog is answered OK; the texts it collects show which error was reported.
            using (Dialogs dialogs = new Dialogs(form => DialogResult.OK))
            {
                // Without a DDXML folder, the no-valid-DDXML message appears and every tab page
                // stays empty.
                using (FrameWindow window = BuildKinos(prepare: core => core.DdxmlFolder = null))
                {
                    Assert.Contains(Resources.StandardGUI_No_valid_DDXML, dialogs.Texts);
                    Assert.All(Find<TabControl>(window.Gui, "tabControlDTM").TabPages.Cast<TabPage>(), page => Assert.Empty(page.Controls));
                }
                // Removing P_DeviceName from the core makes loading the device fail with its own
                // message.
                using (FrameWindow window = BuildKinos(prepare: core => core.RemoveParameter("P_DeviceName")))
                {
                    Assert.Contains(Resources.StandardGUI_Load_Device_Failed, dialogs.Texts);
                }
            }
        }

        /// <summary>
        /// On model XART8L, index 1 of the machine system combo selects XART8L_Tandem. The change
        /// must reach the GUI's own type field and both assignment controls, and Apply stores 1 in
        /// the core.
        /// </summary>
        [Fact]
        public void MachineSystemChangeReachesTheOtherTabs()
        {
            using (FrameWindow window = BuildKinos("XART8L"))
            {
                SelectKinosTab(window, "tpAlarmAssignment");
                SelectKinosTab(window, "tpParameters");
                // Before the change, the parameters screen has a name box for the Button11_plus_7
                // relay entry but none for Button12, and the relay 3 combo offers 13 entries.
                Assert.NotEmpty(window.Gui.Controls.Find("P_Relay_Assignment_Button11_plus_7_Name", true));
                Assert.Empty(window.Gui.Controls.Find("P_Relay_Assignment_Button12_Name", true));
                Assert.Equal(13, Find<ComboBox>(window.Gui, "P_UOCF_Relay3_ID").Items.Count);
                ComboBox machineSystem = Find<ComboBox>(window.Gui, "P_Machine_system");
                machineSystem.SelectedIndex = 1;
                Assert.Equal(MachineSystem.XART8L_Tandem, Field(window.Gui, "type"));
                Assert.Equal(MachineSystem.XART8L_Tandem, ((KinosGUI.RelayAssignment)Field(window.Gui, "ctrlRelayAssignment")).SelectedDeviceType);
                Assert.Equal(MachineSystem.XART8L_Tandem, ((KinosGUI.AlarmAssignment)Field(window.Gui, "ctrlAlarmAssignment")).SelectedDeviceType);
                Assert.True(window.Gui.ApplyChanges());
                Assert.Equal("1", KinosValue(window, "P_Machine_system"));
            }
        }

        /// <summary>
        /// An out-of-range access sequence blocks leaving the parameters tab and blocks Apply. It
        /// also marks status item 5 as invalid and leaves the core at 0.
        /// </summary>
        [Fact]
        public void InvalidParameterBlocksTabsAndApply()
        {
            using (FrameWindow window = BuildKinos())
            {
                TextBox sequence = Find<TextBox>(window.Gui, "P_Acces_Sequence_ID");
                sequence.Text = "99999";
                Application.DoEvents();
                // The request for another tab does not take effect while the value is invalid, so
                // the parameters tab stays selected.
                Find<TabControl>(window.Gui, "tabControlDTM").SelectedIndex = 1;
                Assert.Equal("tpParameters", Find<TabControl>(window.Gui, "tabControlDTM").SelectedTab.Name);
                Assert.False(window.Gui.ApplyChanges());
                Assert.Equal(Resources.InvalidValue, StatusItem(window, 5).ToolTipText);
                Assert.Equal("0", KinosValue(window, "P_Acces_Sequence_ID"));
            }
        }
    
        /// <summary>
        /// Clicks the relay cell at column 6, row 0, enables the selector, then checks the bits
        /// written to the core. The relay mask must gain bit 5 (value 32) and keep its earlier
        /// bits.
        /// </summary>
        [Fact]
        public void RelayAssignmentWritesMasksAndSelector()
        {
            using (FrameWindow window = BuildKinos())
            {
                SelectKinosTab(window, "tpRLAssignment");
                DataGridView relays = Find<DataGridView>(window.Gui, "dgvRelays");
                uint mask = uint.Parse(KinosValue(window, "P_Relay_Assignment_Button1"));
                Rectangle cell = relays.GetCellDisplayRectangle(6, 0, false);
                // The click lands on the centre of the cell's displayed rectangle. It goes through
                // OnMouseDown, OnMouseUp and OnMouseClick in that order, the sequence a real click
                // produces.
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
                Call(relays, "OnMouseDown", click);
                Call(relays, "OnMouseUp", click);
                Call(relays, "OnMouseClick", click);
                Assert.True(Find<Button>(window.Gui, "buttonApply").Enabled);
                Find<CheckBox>(window.Gui, "chSelector_Enable").Checked = true;
                Find<NumericUpDown>(window.Gui, "ncNoPositions").Value = 2;
                Find<NumericUpDown>(window.Gui, "ncButtonNo").Value = 11;
                Assert.True(window.Gui.ApplyChanges());
                Assert.Equal((mask | 32u).ToString(), KinosValue(window, "P_Relay_Assignment_Button1"));
                // The selector holds the position count from bit 24 up, the button number in bits
                // 16 to 23 and the enable flag in bit 0. For 2 positions, button 11 and enabled,
                // those fields hold 2, 11 and 1, which is 0x020B0001 when no other bits are set.
                uint selector = uint.Parse(KinosValue(window, "P_Selector_ID"));
                Assert.Equal(2u, selector >> 24);
                Assert.Equal(11u, (selector >> 16) & 0xFF);
                Assert.Equal(1u, selector & 1);
                Assert.Equal("11", KinosValue(window, "P_Selector_Button_No"));

                // Switching the machine system to index 1 forces three positions and disables the
                // box.
                Find<ComboBox>(window.Gui, "P_Machine_system").SelectedIndex = 1;
                Assert.Equal(3m, Find<NumericUpDown>(window.Gui, "ncNoPositions").Value);
                Assert.False(Find<NumericUpDown>(window.Gui, "ncNoPositions").Enabled);
            }
        }

        /// <summary>
        /// With P_Tool_Info set to 1 the window has no OK button. The button in panel2 with an
        /// empty name is the cancel button, and it stays disabled until something changes.
        /// </summary>
        [Fact]
        public void CancelOfTheToolApplicationRestoresTheScreens()
        {
            using (FrameWindow window = BuildKinos(prepare: core => SetKinosValue(core, "P_Tool_Info", "1")))
            {
                Control buttons = Find<Panel>(window.Gui, "panel2");
                Assert.Null(buttons.Controls["buttonOK"]);
                Button cancel = buttons.Controls.OfType<Button>().Single(button => button.Name == string.Empty);
                Assert.False(cancel.Enabled);
                TextBox name = Find<TextBox>(window.Gui, "P_Relay_Assignment_Button1_Name");
                string before = name.Text;
                name.Text = "Hoist up";
                Application.DoEvents();
                Assert.True(cancel.Enabled);
                // Cancel puts the old name back and leaves no changed parameter data.
                cancel.PerformClick();
                Assert.Equal(before, name.Text);
                Assert.Empty(window.Gui.DataManager.GetChangedParameterData());
            }
        }

        /// <summary>
        /// Answers Yes to every dialog and checks how each section message treats an unapplied
        /// access sequence. Closing the section asks about the changes and writes the value,
        /// opening it reloads the core value over the edit, and the upload message writes the edit.
        /// </summary>
        [Fact]
        public void SectionsAndUploadHandleTheChanges()
        {
            using (Dialogs dialogs = new Dialogs(form => DialogResult.Yes))
            using (FrameWindow window = BuildKinos())
            {
                Find<TextBox>(window.Gui, "P_Acces_Sequence_ID").Text = "1234";
                window.SendActiveXMessage(ActiveXMessage.eActiveXMessage.rtMessageStandardGUIcloseSection);
                Assert.Contains(Resources.GUI_Changed, dialogs.Texts);
                Assert.Equal("1234", KinosValue(window, "P_Acces_Sequence_ID"));

                Find<TextBox>(window.Gui, "P_Acces_Sequence_ID").Text = "42";
                window.SendActiveXMessage(ActiveXMessage.eActiveXMessage.rtMessageStandardGUIopenSection);
                Assert.Equal("1234", Find<TextBox>(window.Gui, "P_Acces_Sequence_ID").Text);

                Find<TextBox>(window.Gui, "P_Acces_Sequence_ID").Text = "77";
                window.SendActiveXMessage(ActiveXMessage.eActiveXMessage.rtMessageStandardGUIuploadCorepInfoBeforeUploadCoreData);
                Assert.Equal("77", KinosValue(window, "P_Acces_Sequence_ID"));
            }
        }

        /// <summary>
        /// With DataSetLocked false from the start, the test checks online mode, the GUI disable
        /// messages, the project lock and the user level against the parameters panel.
        /// </summary>
        [Fact]
        public void OnlineLockAndUserLevelDisableTheScreens()
        {
            using (FrameWindow window = BuildKinos(prepare: core => core.DataSetLocked = false))
            {
                Control parameters = Find<Control>(window.Gui, "tlpParameters");
                window.SetOnline(true);
                Assert.False(parameters.Enabled);
                // While online, status item 1 carries the cyclic refresh tooltip and Apply is
                // disabled.
                Assert.Equal(Resources.Cyclic_Refresh, StatusItem(window, 1).ToolTipText);
                Assert.False(Find<Button>(window.Gui, "buttonApply").Enabled);
                window.SetOnline(false);
                Assert.True(parameters.Enabled);

                window.SendActiveXMessage(ActiveXMessage.eActiveXMessage.rtMessageStandardGUIdisabled);
                Assert.False(parameters.Enabled);
                window.SendActiveXMessage(ActiveXMessage.eActiveXMessage.rtMessageStandardGUIenabled);
                Assert.True(parameters.Enabled);

                // The core value is set and its ParameterData refreshed with UpdateValueImage
                // before the lock message is sent. The lock panel then shows until the unlock
                // message.
                SetKinosValue(window.KinosCore, "P_IsProjectLocked", "1");
                window.Gui.DataManager.GetParameterData("P_IsProjectLocked", out ParameterData locked);
                locked.UpdateValueImage();
                window.SendActiveXMessage(ActiveXMessage.eActiveXMessage.rtMessageStandardGUIinDCTobjectIsLocked);
                Assert.True(Find<Control>((Control)Field(window.Gui, "ctrlParameters"), "pnlLockGUI").Visible);
                window.SendActiveXMessage(ActiveXMessage.eActiveXMessage.rtMessageStandardGUIinDCTobjectIsUnLocked);
                Assert.False(Find<Control>((Control)Field(window.Gui, "ctrlParameters"), "pnlLockGUI").Visible);

                // Switching to the second entry of FrameWindow.UserLevels disables the parameters
                // panel again.
                window.SetUserLevel(FrameWindow.UserLevels[1]);
                Assert.False(parameters.Enabled);
            }
        }

        /// <summary>
        /// The help topic starts as 130, moves to 150 on the interlocking tab, and is looked up by
        /// topic id.
        /// </summary>
        [Fact]
        public void HelpFollowsTheTab()
        {
            using (FrameWindow window = BuildKinos())
            {
                Assert.Equal("130", Field(window.Gui, "helpTopic"));
                SelectKinosTab(window, "tpInterlocking");
                Assert.Equal("150", Field(window.Gui, "helpTopic"));
                Assert.Equal(HelpNavigator.TopicId, Field(window.Gui, "helpNavigator"));
            }
        }

        /// <summary>
        /// Every dialog is answered No. Three firmware update attempts each end with their own
        /// message, and after each one the core's state thread must not be left stopped.
        /// </summary>
        [Fact]
        public void FirmwareUpdateExitsResumeTheCoreThread()
        {
            using (Dialogs dialogs = new Dialogs(form => DialogResult.No))
            using (FrameWindow window = BuildKinos())
            {
                // Offline, the update ends with a message that starts "Device not responding".
                window.SendActiveXMessage(ActiveXMessage.eActiveXMessage.rtMessageStandardUserInterfaceFirmwareUpdate);
                Assert.Contains(dialogs.Texts, text => text.StartsWith("Device not responding"));
                Assert.False(window.KinosCore.StateThreadStopped);

                window.SetOnline(true);
                window.SendActiveXMessage(ActiveXMessage.eActiveXMessage.rtMessageStandardUserInterfaceFirmwareUpdate);
                // Online, the firmware update warning appears, and answering No ends the update.
                Assert.Contains(Resources.Message_FirmwareUpdateWarning, dialogs.Texts);
                Assert.False(window.KinosCore.StateThreadStopped);

                // A remote firmware version of 001.005 gets the older-remote message, with that
                // version filled in.
                window.KinosCore.Device.RemoteFirmwareVersion = "001.005";
                window.SendActiveXMessage(ActiveXMessage.eActiveXMessage.rtMessageStandardUserInterfaceFirmwareUpdate);
                Assert.Contains(string.Format(Resources.Message_FirmwareUpdateNotSupportedOnOlderRemote, "001.005"), dialogs.Texts);
                Assert.False(window.KinosCore.StateThreadStopped);
            }
        }
    }
}
