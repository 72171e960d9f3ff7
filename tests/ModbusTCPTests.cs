/*
 * Exercises the Modbus TCP DTM GUI through FdtFrame, and holds the control and reflection helpers
 * that the other test classes import. Build creates and shows the GUI with private dialogs
 * switched off, so messages land in the frame's list. Find and Text reach controls by name, and
 * Field and Call reach private members by reflection. Tests edit configuration, scan range,
 * logging and hidden-tab keys, then check what ApplyChanges returns, the core's parameter strings,
 * the channel's counters and flags, and the global data entries removed on close.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FdtFrame;
using JaldeMex.DtmGuiLibrary;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The Modbus TCP DTM GUI as FdtFrame builds it: one test per job.
    /// </summary>
    public class ModbusTCPTests
    {
        #region Helpers

        internal static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches every descendant, not just direct children, and takes the first match. A
            // missing name throws from First, and a control of another type throws from the cast.
            return (T)parent.Controls.Find(name, true).First();
        }

        internal static string Text(Control parent, string name)
        {
            // Reads the Text of the first descendant with that name, whatever its control type.
            return Find<Control>(parent, name).Text;
        }

        internal static object Field(object target, string name)
        {
            // Type.GetField does not return private fields declared on a base class, so the loop
            // climbs the inheritance chain until the field turns up. Reaching the top without a
            // match throws MissingFieldException.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                    return field.GetValue(target);
            }
            throw new MissingFieldException(name);
        }

        internal static object Call(object target, string name, params object[] args)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                // Only non-public instance methods are searched, climbing the chain one class at a
                // time for the same reason as Field. The parameter types come from the arguments'
                // runtime types, so every argument must be non-null and of a type that selects the
                // wanted overload.
                MethodInfo method = type.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance, null, args.Select(a => a.GetType()).ToArray(), null);
                if (method != null)
                    return method.Invoke(target, args);
            }
            throw new MissingMethodException(name);
        }

        /// <summary>The GUI shown, with its messages going to the frame instead of message boxes.</summary>
        internal static FrameWindow Build(string gui = "ModbusTCP", Action<ModbusCore> prepare = null)
        {
            // PrivateDialogEnabled is cleared before the caller's prepare runs, so a test's
            // prepare can still set it again. At 0, messages are expected in the frame rather than
            // in message boxes.
            FrameWindow window = FrameWindow.Build(new[] { gui }, core =>
            {
                core.PrivateDialogEnabled = 0;
                if (prepare != null)
                    prepare(core);
            });
            window.Show();
            // Pumping messages after Show lets the GUI finish loading before the test uses it.
            Application.DoEvents();
            return window;
        }

        internal static void SelectTab(FrameWindow window, string name)
        {
            TabControl tabs = Find<TabControl>(window.Gui, "tabControl");
            // Unlike SelectKinosTab, the page is matched with Single, so a page that is absent
            // from the control throws.
            tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(page => page.Name == name);
            Application.DoEvents();
        }

        internal static string CoreValue(FrameWindow window, string id)
        {
            // Returns the core's string as stored, for example "R;1;10;" for the scan
            // configuration.
            return window.Core.GetParameterValue(window.Core.GetParameterHandle(id));
        }

        private static void PressKeys(Control control, params Keys[] keys)
        {
            foreach (Keys key in keys)
            {
                // Only KeyDown is raised, through the protected handler. A chord such as Ctrl+A
                // followed by Ctrl+P is sent as two separate key-down events.
                Call(control, "OnKeyDown", new KeyEventArgs(key));
            }
        }

        #endregion

        /// <summary>
        /// A fresh GUI shows the core's DTM version in the description label and a timeout of 1000,
        /// and leaves the core's GUI function disabled.
        /// </summary>
        [Fact]
        public void StartShowsDtmVersionAndTimeout()
        {
            using (FrameWindow window = Build())
            {
                Assert.Equal(window.Core.GetDTMVersion(), ((Label)Field(window.Gui, "labelDeviceDescription")).Text);
                Assert.Equal("1000", Find<dcTextBox>(window.Gui, "dcTextBoxTimeout").dscTextBox1.Text);
                Assert.False(window.Core.GuiFunctionEnabled);
            }
        }

        /// <summary>
        /// Apply writes a new timeout and retry count, and a non-numeric timeout makes Apply fail.
        /// Cancel then restores the last applied 2500 in both the box and the core, with nothing
        /// left marked as changed.
        /// </summary>
        [Fact]
        public void ConfigurationApplyWritesAndCancelRestores()
        {
            using (FrameWindow window = Build())
            {
                dcTextBox timeout = Find<dcTextBox>(window.Gui, "dcTextBoxTimeout");
                ComboBox retries = Find<dcComboBoxLabel>(window.Gui, "dcComboBoxRetry").Controls[0].Controls.OfType<ComboBox>().Single();
                timeout.dscTextBox1.Text = "2500";
                // Retry index 5 ends up stored as "5".
                retries.SelectedIndex = 5;
                Assert.True(window.Gui.ApplyChanges());
                Assert.Equal("2500", CoreValue(window, "P_Timeout_ID"));
                Assert.Equal("5", CoreValue(window, "P_RetryNb_ID"));

                timeout.dscTextBox1.Text = "abc";
                Assert.False(window.Gui.ApplyChanges());
                timeout.dscTextBox1.Text = "700";
                Find<Button>(window.Gui, "buttonCancel").PerformClick();
                Assert.Equal("2500", timeout.dscTextBox1.Text);
                Assert.Empty(window.Gui.DataManager.GetChangedParameterData());
                Assert.Equal("2500", CoreValue(window, "P_Timeout_ID"));
            }
        }

        /// <summary>
        /// The channel's counters are bumped before the GUI loads, so the runtime boxes start with
        /// values: 10 appears as sent and 2 as timeouts. Reset on the runtime tab clears both the
        /// boxes and the channel, whose counters then read M:0:0:0:0:0.
        /// </summary>
        [Fact]
        public void RuntimeCountersResetAndConnectionMessage()
        {
            using (FrameWindow window = Build(prepare: core => core.Channel.BumpCounters(10, 9, 1, 2)))
            {
                Assert.Equal("10", Find<TextBox>(window.Gui, "textBoxSend").Text);
                Assert.Equal("2", Find<TextBox>(window.Gui, "textBoxTimeout").Text);
                SelectTab(window, "tabRuntime");
                Find<Button>(window.Gui, "bReset").PerformClick();
                Assert.Equal("0", Find<TextBox>(window.Gui, "textBoxSend").Text);
                Assert.Equal("M:0:0:0:0:0", window.Channel.GetConnectionCounters());
                // The count returned by SendConnectionCounter is what the connection box must
                // show.
                int connections = window.SendConnectionCounter();
                Assert.Equal(connections.ToString(), Find<TextBox>(window.Gui, "textBoxConnection").Text);
            }
        }

        /// <summary>
        /// The log file box is invalid when empty or relative, each case with its own message, and
        /// Apply fails until an absolute path is entered.
        /// </summary>
        [Fact]
        public void LogFileNameMustBeAbsolute()
        {
            using (FrameWindow window = Build())
            {
                dcTextBox logFile = Find<dcTextBox>(window.Gui, "dcTextBoxLogfile");
                dci icon = logFile.Controls[0].Controls.OfType<dci>().Single();
                logFile.dscTextBox1.Text = string.Empty;
                Assert.Equal(ControlState.INVALID, icon.ControlState);
                Assert.Equal(ModbusCommDTM.LocalizedLiterals.Please_enter_a_filename, icon.Message);
                Assert.False(window.Gui.ApplyChanges());
                logFile.dscTextBox1.Text = "relative.log";
                Assert.Equal(ModbusCommDTM.LocalizedLiterals.Please_enter_an_absolute_filename, icon.Message);
                Assert.False(window.Gui.ApplyChanges());
                logFile.dscTextBox1.Text = Path.Combine(Path.GetTempPath(), "valid.log");
                Assert.Equal(ControlState.VALIDATED, icon.ControlState);
                Assert.True(window.Gui.ApplyChanges());
            }
        }

        [Fact]
        public void LoggingStartsOnApplyAndStopsWithModeZero()
        {
            // A new GUID names a folder that does not exist yet, so the run starts without an
            // earlier log; the log file goes into a logs subfolder.
            string folder = Path.Combine(Path.GetTempPath(), "ModbusTCPTests" + Guid.NewGuid().ToString("N"), "logs");
            string file = Path.Combine(folder, "modbus.log");
            using (FrameWindow window = Build())
            {
                dcTextBox logFile = Find<dcTextBox>(window.Gui, "dcTextBoxLogfile");
                ComboBox mode = Find<dcComboBoxLabel>(window.Gui, "dcDynamicLabelComboBox1").Controls[0].Controls.OfType<ComboBox>().Single();
                logFile.dscTextBox1.Text = file;
                // Applying mode index 2 starts logging. The channel reports status 1, the file box
                // turns read-only and a frame message names the folder.
                mode.SelectedIndex = 2;
                Assert.True(window.Gui.ApplyChanges());
                Assert.Equal(1, window.Channel.GetLogStatus());
                Assert.True(logFile.ReadOnly);
                Assert.Contains(window.Frame.Messages, message => message.Contains(folder));

                // Applying mode 0 stops logging and makes the box editable again; by then the file
                // has received data.
                mode.SelectedIndex = 0;
                Assert.True(window.Gui.ApplyChanges());
                Assert.Equal(0, window.Channel.GetLogStatus());
                Assert.False(logFile.ReadOnly);
                Assert.True(new FileInfo(file).Length > 0);
            }
        }
    
        /// <summary>
        /// Walks the scan modes through Apply and checks the stored P_ScanConfiguration_ID. The
        /// value is a mode letter and two address fields, each followed by a semicolon: R;1;10; for
        /// a range, S;17;; for a single address and A;;; for all addresses.
        /// </summary>
        [Fact]
        public void ScanRangeWritesSingleRangeAndAll()
        {
            using (FrameWindow window = Build())
            {
                SelectTab(window, "tabScanRange");
                Control ranges = Find<dcModbusAddressRanges>(window.Gui, "dcModbus1");
                Find<RadioButton>(ranges, "radioButtonSingle").PerformClick();
                TextBox single = Find<TextBox>(ranges, "textBoxSingle");
                single.Focus();
                // An empty single address makes Apply fail and disables the Apply button, and the
                // stored range stays R;1;10;.
                Assert.False(window.Gui.ApplyChanges());
                Assert.False(Find<Button>(window.Gui, "buttonApply").Enabled);
                Assert.Equal("R;1;10;", CoreValue(window, "P_ScanConfiguration_ID"));
                single.Text = "17";
                Assert.True(window.Gui.ApplyChanges());
                Assert.Equal("S;17;;", CoreValue(window, "P_ScanConfiguration_ID"));

                // 300 is not taken as a single address: Apply still returns true, but the stored
                // value stays S;17;;.
                single.Text = "300";
                Assert.True(window.Gui.ApplyChanges());
                Assert.Equal("S;17;;", CoreValue(window, "P_ScanConfiguration_ID"));

                Find<RadioButton>(ranges, "radioButtonRange").PerformClick();
                TextBox max = Find<TextBox>(ranges, "textBoxMax");
                max.Focus();
                max.Text = "200";
                Assert.True(window.Gui.ApplyChanges());
                Assert.Equal("R;1;200;", CoreValue(window, "P_ScanConfiguration_ID"));

                // A range maximum of 300, left in place while the mode switches to All and back to
                // Range, makes Apply fail and keeps R;1;200;.
                max.Text = "300";
                Find<RadioButton>(ranges, "radioButtonAll").PerformClick();
                Find<RadioButton>(ranges, "radioButtonRange").PerformClick();
                Assert.False(window.Gui.ApplyChanges());
                Assert.False(Find<Button>(window.Gui, "buttonApply").Enabled);
                Assert.Equal("R;1;200;", CoreValue(window, "P_ScanConfiguration_ID"));

                Find<RadioButton>(ranges, "radioButtonAll").PerformClick();
                // In All mode the target network is applied along with A;;;.
                Find<dcIPAddress>(window.Gui, "dcIPAddress1").dscTextBox1.Text = "10.1.2.0";
                Assert.True(window.Gui.ApplyChanges());
                Assert.Equal("A;;;", CoreValue(window, "P_ScanConfiguration_ID"));
                Assert.Equal("10.1.2.0", CoreValue(window, "P_TargetNetwork_ID"));
            }
        }

        /// <summary>
        /// IsInputValid judges the text the box would hold with the key typed over the current
        /// selection. In "200", replacing the last 0 with 9 gives 209 and passes, replacing the 2
        /// with 3 gives 300 and fails, and appending 0 gives 2000 and fails. A letter always fails.
        /// </summary>
        [Fact]
        public void ScanRangeKeysArePredictedAtTheSelection()
        {
            using (FrameWindow window = Build())
            {
                Control ranges = Find<dcModbusAddressRanges>(window.Gui, "dcModbus1");
                TextBox box = new TextBox { Text = "200" };
                box.Select(2, 1);
                Assert.True((bool)Call(ranges, "IsInputValid", '9', box));
                box.Select(0, 1);
                Assert.False((bool)Call(ranges, "IsInputValid", '3', box));
                box.Select(3, 0);
                Assert.False((bool)Call(ranges, "IsInputValid", '0', box));
                Assert.False((bool)Call(ranges, "IsInputValid", 'x', box));
            }
        }

        /// <summary>
        /// With P_FlagScanTab_ID set to False, the scan range page is left out of the tab control.
        /// </summary>
        [Fact]
        public void ScanRangeTabHiddenByFlag()
        {
            using (FrameWindow window = Build(prepare: core => core.SetParameterValue(core.GetParameterHandle("P_FlagScanTab_ID"), "False")))
            {
                Assert.DoesNotContain(Find<TabControl>(window.Gui, "tabControl").TabPages.Cast<TabPage>(), page => page.Name == "tabScanRange");
            }
        }

        /// <summary>
        /// The channel validation page is hidden until Ctrl+A then Ctrl+P is pressed. An address is
        /// changed and a device removed first, so the device tree must reflect both.
        /// </summary>
        [Fact]
        public void HiddenChannelTabShowsDeviceAndChannelData()
        {
            using (FrameWindow window = Build())
            {
                TabControl tabs = Find<TabControl>(window.Gui, "tabControl");
                SelectTab(window, "tabAddressTable");
                Assert.True(AddressTableTests.EditAddress(window, "DEV_2", "10.0.0.42"));
                Assert.True(window.Gui.ApplyChanges());
                window.SendDeviceRemoved("DEV_3");
                // The key pair adds the hidden page as the fifth tab; the same pair pressed later
                // removes it again.
                PressKeys(tabs, Keys.Control | Keys.A, Keys.Control | Keys.P);
                Assert.Equal(5, tabs.TabPages.Count);
                tabs.SelectedIndex = 4;
                Application.DoEvents();
                TreeView tree = Find<TreeView>(window.Gui, "treeViewDevices");
                // The tree has one node per channel device, keyed by device name. The removed
                // DEV_3 is missing, and DEV_2 shows its new address.
                Assert.Equal(window.Channel.Devices.Count, tree.Nodes.Count);
                Assert.Null(tree.Nodes["DEV_3"]);
                Assert.Contains("10.0.0.42", tree.Nodes["DEV_2"].Text);
                window.Channel.RenameDevice("DEV_2", "Valve block B");
                // ChangeEntry is private, so it is invoked directly to refresh the renamed node,
                // whose text becomes the name followed by the address.
                Call(Find<Control>(window.Gui, "pageProcessChannelValidation1"), "ChangeEntry", "DEV_2");
                Assert.Equal("Valve block B 10.0.0.42", tree.Nodes["DEV_2"].Text);
                tree.SelectedNode = tree.Nodes["DEV_2"];
                // Selecting a device shows its parameter text. The box's newlines are turned into
                // \n before looking for the first ten characters of the channel's parameter.
                Assert.Contains(window.Channel.GetParameter("DEV_2").Substring(0, 10), Find<TextBox>(window.Gui, "textBoxUDB").Text.Replace(Environment.NewLine, "\n"));
                // The device node has one child for each channel the channel object reports.
                Assert.Equal(window.Channel.GetChannels("DEV_2"), tree.Nodes["DEV_2"].Nodes.Count);
                tree.SelectedNode = tree.Nodes["DEV_2"].Nodes[0];
                Assert.NotEmpty(Find<TextBox>(window.Gui, "textBoxData").Text);

                PressKeys(tabs, Keys.Control | Keys.A, Keys.Control | Keys.P);
                Assert.Equal(4, tabs.TabPages.Count);
            }
        }

        /// <summary>
        /// Ctrl+A then Ctrl+L toggles the channel's debug mode; switching it on posts the
        /// activation message to the frame.
        /// </summary>
        [Fact]
        public void AdvancedLoggingToggles()
        {
            using (FrameWindow window = Build())
            {
                TabControl tabs = Find<TabControl>(window.Gui, "tabControl");
                PressKeys(tabs, Keys.Control | Keys.A, Keys.Control | Keys.L);
                Assert.True(window.Channel.GetFlagDebugMode());
                Assert.Contains(window.Frame.Messages, message => message.EndsWith(ModbusCommDTM.LocalizedLiterals.Advanced_logging_has_been_activated));
                PressKeys(tabs, Keys.Control | Keys.A, Keys.Control | Keys.L);
                Assert.False(window.Channel.GetFlagDebugMode());
            }
        }

        /// <summary>
        /// Going online discards an unapplied timeout edit, restoring 1000, and disables the
        /// configuration page until the GUI goes offline again.
        /// </summary>
        [Fact]
        public void OnlineRestoresConfigurationAndLocksPages()
        {
            using (FrameWindow window = Build())
            {
                dcTextBox timeout = Find<dcTextBox>(window.Gui, "dcTextBoxTimeout");
                timeout.dscTextBox1.Text = "4000";
                window.SetOnline(true);
                Assert.Equal("1000", timeout.dscTextBox1.Text);
                Assert.Empty(window.Gui.DataManager.GetChangedParameterData());
                Assert.False(Find<Control>(window.Gui, "pageConfigurationTCP").Enabled);
                window.SetOnline(false);
                Assert.True(Find<Control>(window.Gui, "pageConfigurationTCP").Enabled);
            }
        }

        /// <summary>
        /// The help topic follows the selected tab, and the help file is the install path followed
        /// by the localized help file name.
        /// </summary>
        [Fact]
        public void HelpFollowsTheTabAndTheLanguage()
        {
            using (FrameWindow window = Build())
            {
                Assert.Equal("MBTCPDTM_D-SG-0028378.htm", Field(window.Gui, "helpTopic"));
                SelectTab(window, "tabScanRange");
                Assert.Equal("MBTCPDTM_D-SG-0027467.htm", Field(window.Gui, "helpTopic"));
                Assert.Equal(CoreValue(window, "P_InstallPath_ID") + ModbusCommDTM.LocalizedLiterals.HelpFile, Field(window.Gui, "helpFile"));
                // The base class's private field is cleared directly, so UpdateLanguage has to set
                // the topic again from the tab that is still selected.
                typeof(StdDtmFormControl).GetField("helpTopic", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(window.Gui, null);
                Assert.True(window.UpdateLanguage());
                Assert.Equal("MBTCPDTM_D-SG-0027467.htm", Field(window.Gui, "helpTopic"));
            }
        }

        [Fact]
        public void CloseEnablesTheGuiFunctionAndRemovesEntries()
        {
            // The window is not in a using block because the test checks the state after CloseGui
            // and only then disposes it.
            FrameWindow window = Build();
            // The GUI's private guid field is the prefix of its entries in the global data
            // manager, here the CommChannel entry.
            string guid = (string)typeof(ModbusCommDTM.ModbusTCP).GetField("guid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window.Gui);
            Assert.NotNull(ToolLib.GlobalDataManager.GetEntry(guid + "CommChannel"));
            // Closing enables the core's GUI function again and removes the CommChannel entry.
            window.CloseGui();
            Assert.True(window.Core.GuiFunctionEnabled);
            Assert.Null(ToolLib.GlobalDataManager.GetEntry(guid + "CommChannel"));
            window.Dispose();
        }
    }
}
