/*
 * Checks the Alarm assignment and Interlocking tabs of the Kinos GUI by clicking grid cells and
 * radio buttons through reflection. Each test then reads either the pending value held by the data
 * manager or the core value written by ApplyChanges. An alarm input parameter holds the alarm code
 * (grid row + 1) in its low byte and the level (1 for High) in its high byte. An interlock
 * parameter for row r holds a mask with bit c - 1 set for each paired column c, and every pairing
 * is mirrored in the partner's row. Reload tests set core values through the prepare callback of
 * BuildKinos.
 */
using System.Linq;
using System.Windows.Forms;
using FdtFrame;
using ISFDTTEMPLATE4Lib;
using JaldeMex.DtmGuiLibrary;
using KinosGUI.Helpers;
using Xunit;
using static Tests.KinosTests;
using static Tests.ModbusTCPTests;
using Resources = KinosGUI.Properties.Resources;

namespace Tests
{
    /// <summary>
    /// The Alarm assignment and Interlocking tabs of the Kinos GUI (StandardGUI) as FdtFrame builds
    /// it: one test per job, and the rules they rest on.
    /// </summary>
    public class AlarmInterlockingTests
    {
        #region Helpers

        private const string Input1 = "P_Bases_Input_1_Assignment_ID";
        private const string Button1 = "P_Interlocking_Button1_ID";

        /// <summary>The alarm grid (rows = alarms 1..6, columns 2..7 = base inputs 1..6).</summary>
        private static DataGridView AlarmGrid(FrameWindow window)
        {
            return Find<DataGridView>(SelectKinosTab(window, "tpAlarmAssignment"), "dataGridBase1");
        }

        /// <summary>The interlock grid (row r = button r, column c = button c - 1).</summary>
        private static DataGridView InterlockGrid(FrameWindow window)
        {
            return Find<DataGridView>(SelectKinosTab(window, "tpInterlocking"), "dataGridView1");
        }

        /// <summary>
        /// Raises the grid's protected OnCellClick through reflection. DataGridViewCellEventArgs
        /// takes the column first, while Click takes the row first.
        /// </summary>
        private static void Click(DataGridView grid, int row, int column)
        {
            Call(grid, "OnCellClick", new DataGridViewCellEventArgs(column, row));
        }

        /// <summary>The High or Low radio button of a base input (1..6).</summary>
        private static RadioButton Level(FrameWindow window, bool high, int input)
        {
            // Reads private fields by name: first the GUI's alarm assignment control, then its
            // rBtnHigh_N or rBtnLow_N button. Renaming either field breaks these tests.
            return (RadioButton)Field(Field(window.Gui, "ctrlAlarmAssignment"), (high ? "rBtnHigh_" : "rBtnLow_") + input);
        }

        /// <summary>The value the GUI holds for a parameter (what Apply writes).</summary>
        private static string Pending(FrameWindow window, string id)
        {
            // Reads the value not yet applied, so tests can check the encoding without calling
            // ApplyChanges.
            window.Gui.DataManager.GetParameterData(id, out ParameterData data);
            return data.GetControlString();
        }

        #endregion

        #region Alarm assignment

        [Fact]
        public void AlarmCellAssignsAndClearsAnAlarm()
        {
            using (FrameWindow window = BuildKinos())
            {
                DataGridView grid = AlarmGrid(window);
                TableLayoutPanel table = (TableLayoutPanel)grid.Parent;
                // Column input + 1 of row 1 in the surrounding table carries the label of each
                // base input 1..6, lining the headers up with grid columns 2..7.
                Assert.All(Enumerable.Range(1, 6), input => Assert.Equal(input.ToString(), table.GetControlFromPosition(input + 1, 1).Text));
                // Row 2, column 2 is alarm 3 on input 1, so input 1's parameter becomes 3.
                Click(grid, 2, 2);
                Assert.True(window.Gui.ApplyChanges());
                Assert.Equal("3", KinosValue(window, Input1));

                // A second click on the same cell clears the assignment to 0; the next click puts
                // alarm 3 on input 2.
                Click(grid, 2, 2);
                Click(grid, 2, 3);
                Assert.True(window.Gui.ApplyChanges());
                Assert.Equal("0", KinosValue(window, Input1));
                Assert.Equal("3", KinosValue(window, "P_Bases_Input_2_Assignment_ID"));
                Assert.Empty(window.Frame.Messages);
            }
        }

        [Fact]
        public void AlarmConflictsGoToTheFrameAndWriteNothing()
        {
            using (FrameWindow window = BuildKinos())
            {
                DataGridView grid = AlarmGrid(window);
                Click(grid, 2, 2);
                // Alarm 3 already sits on input 1, so giving it to input 4 (column 5) is refused
                // with a message naming input 1.
                Click(grid, 2, 5);
                // Input 1 already holds an alarm, so a second one on it is refused as overloaded.
                Click(grid, 4, 2);
                string prefix = window.KinosCore.GetSystemTag() + ": " + Resources.Dialog_Title_Warning + ": ";
                Assert.Equal(new[]
                {
                    prefix + Resources.AlarmAssignment_Alarm_Already_Assigned + ": 1",
                    prefix + Resources.AlarmAssignment_Input_Assigned + ": " + Resources.AlarmAssignment_Alarm_Overloaded
                }, window.Frame.Messages);
                // Refused clicks leave their cells unselected, and only Input1 is changed.
                Assert.NotEqual("Selected", grid.Rows[2].Cells[5].Tag);
                Assert.NotEqual("Selected", grid.Rows[4].Cells[2].Tag);
                Assert.Equal(new[] { Input1 }, window.Gui.DataManager.GetChangedParameterData().Select(data => data.ParameterID));
            }
        }

        [Fact]
        public void AlarmValueIsCodeInTheLowByteAndLevelInTheHighByte()
        {
            using (FrameWindow window = BuildKinos())
            {
                DataGridView grid = AlarmGrid(window);
                // High sets the high byte: 1 * 256 = 256 with no alarm. Adding alarm 6 (row 5)
                // gives 256 + 6 = 262, and choosing Low drops the high byte, leaving 6.
                Level(window, true, 1).Checked = true;
                Assert.Equal("256", Pending(window, Input1));
                Click(grid, 5, 2);
                Assert.Equal("262", Pending(window, Input1));
                Level(window, false, 1).Checked = true;
                Assert.Equal("6", Pending(window, Input1));
            }
        }

        [Fact]
        public void AlarmTabReloadsFromTheParameters()
        {
            // 261 = 256 + 5 means High level with alarm 5, which shows as row 4 in column 5 (input
            // 4).
            using (FrameWindow window = BuildKinos(prepare: core => SetKinosValue(core, "P_Bases_Input_4_Assignment_ID", "261")))
            {
                DataGridView grid = AlarmGrid(window);
                Assert.Equal("Selected", grid.Rows[4].Cells[5].Tag);
                Assert.True(Level(window, true, 4).Checked);

                Click(grid, 4, 5);
                Level(window, false, 4).Checked = true;
                // Clearing the alarm and choosing Low leaves 0 pending. Opening the section again
                // reloads from the core parameter and discards that pending value.
                Assert.Equal("0", Pending(window, "P_Bases_Input_4_Assignment_ID"));
                window.SendActiveXMessage(ActiveXMessage.eActiveXMessage.rtMessageStandardGUIopenSection);
                Assert.Equal("Selected", grid.Rows[4].Cells[5].Tag);
                Assert.True(Level(window, true, 4).Checked);
            }
        }

        [Fact]
        public void LevelsStayWritableAfterAFailedReload()
        {
            using (FrameWindow window = BuildKinos())
            {
                AlarmGrid(window);
                window.Gui.DataManager.GetParameterData("P_Bases_Input_6_Assignment_ID", out ParameterData input6);
                // 40000 = 156 * 256 + 64 is neither a level 0 or 1 nor an alarm 1..6, so the
                // reload triggered by the upload message meets an invalid value. The radio buttons
                // must still write after it.
                input6.SetControlString("40000");
                window.SendActiveXMessage(ActiveXMessage.eActiveXMessage.rtMessageStandardGUIuploadCorepInfoBeforeUploadCoreData);
                Level(window, true, 1).Checked = true;
                Assert.Equal("256", Pending(window, Input1));
            }
        }

        [Fact]
        public void AlarmTabOfAnXart8lTandemStaysDisabled()
        {
            // P_Machine_system 1 on an XART8L is the tandem case. The enabled message must not
            // switch the grid back on.
            using (FrameWindow window = BuildKinos("XART8L", core => SetKinosValue(core, "P_Machine_system", "1")))
            {
                DataGridView grid = AlarmGrid(window);
                Assert.False(grid.Enabled);
                window.SendActiveXMessage(ActiveXMessage.eActiveXMessage.rtMessageStandardGUIenabled);
                Assert.False(grid.Enabled);
            }
        }

        #endregion

        #region Interlocking

        [Fact]
        public void InterlockCellSetsBothButtons()
        {
            using (FrameWindow window = BuildKinos())
            {
                DataGridView grid = InterlockGrid(window);
                // Row 0, column 4 pairs button 1 with the button of row 3, and the mirrored cell
                // is row 3, column 1. Column 4 sets bit 3 of row 0's mask (8), and column 1 sets
                // bit 0 of row 3's mask (1).
                Click(grid, 0, 4);
                // Column 1 of row 0 is the diagonal cell (tag -1), a button paired with itself;
                // clicking it changes nothing.
                Click(grid, 0, 1);
                Assert.Equal("Selected", grid.Rows[0].Cells[4].Tag);
                Assert.Equal("Selected", grid.Rows[3].Cells[1].Tag);
                Assert.Equal(string.Format(Resources.Interlock_Cell_Tooltip, "2H", "1"), grid.Rows[0].Cells[4].ToolTipText);
                Assert.True(window.Gui.ApplyChanges());
                Assert.Equal("8", KinosValue(window, Button1));
                Assert.Equal("1", KinosValue(window, "P_Interlocking_Button2_High_Speed_ID"));

                // Clicking the mirrored cell clears the pairing in both parameters.
                Click(grid, 3, 1);
                Assert.True(window.Gui.ApplyChanges());
                Assert.Equal("0", KinosValue(window, Button1));
                Assert.Equal("0", KinosValue(window, "P_Interlocking_Button2_High_Speed_ID"));
            }
        }

        [Fact]
        public void InterlockMaskBitIsTheButtonIndexOfTheXml()
        {
            using (FrameWindow window = BuildKinos())
            {
                // Column 24 sets bit 23, so 2^23 = 8388608, and row 23's parameter gets bit 0.
                Click(InterlockGrid(window), 0, 24);
                Assert.Equal("8388608", Pending(window, Button1));
                Assert.Equal("1", Pending(window, "P_Interlocking_Button15_plus_7_ID"));
            }
        }

        [Fact]
        public void InterlockGridReloadsFromTheParameters()
        {
            using (FrameWindow window = BuildKinos(prepare: core =>
            {
                // 4 is bit 2, shown in column 3 of row 0. A value of 1 on button 2 is bit 0, shown
                // in column 1 of row 2.
                SetKinosValue(core, Button1, "4");
                SetKinosValue(core, "P_Interlocking_Button2_ID", "1");
            }))
            {
                DataGridView grid = InterlockGrid(window);
                Assert.Equal("Selected", grid.Rows[0].Cells[3].Tag);
                Assert.Equal("Selected", grid.Rows[2].Cells[1].Tag);

                Click(grid, 0, 3);
                Assert.Equal("0", Pending(window, Button1));
                // Reopening the section reloads both the cell marks and the pending value from the
                // core.
                window.SendActiveXMessage(ActiveXMessage.eActiveXMessage.rtMessageStandardGUIopenSection);
                Assert.Equal("Selected", grid.Rows[0].Cells[3].Tag);
                Assert.Equal("4", Pending(window, Button1));
            }
        }

        [Theory]
        [InlineData("XART8L", 16)]
        [InlineData("XART12D", 24)]
        public void InterlockGridHasOneRowAndColumnPerButton(string model, int buttons)
        {
            using (FrameWindow window = BuildKinos(model))
            {
                DataGridView grid = InterlockGrid(window);
                Assert.Equal(buttons, grid.RowCount);
                // There is one visible column per button plus one extra, and each diagonal cell
                // carries tag -1.
                Assert.Equal(buttons + 1, grid.Columns.Cast<DataGridViewColumn>().Count(column => column.Visible));
                Assert.All(Enumerable.Range(0, buttons), row => Assert.Equal("-1", grid.Rows[row].Cells[row + 1].Tag));
                // Row tags hold the parameter ID, and column c's header names the button of row c
                // - 1: here row 15 and column 16 for 11+7.
                Assert.Equal("P_Interlocking_Button11_plus_7_ID", grid.Rows[15].Tag);
                Assert.Equal("11+7", grid.Columns[16].HeaderText);
            }
        }

        #endregion
    }
}
