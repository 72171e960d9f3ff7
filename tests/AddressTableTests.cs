/*
 * Drives the ModbusTCP address table through its grid as a user would, then checks the result in
 * the channel's device list, in the core parameter and in the page's pending changes. Edits go
 * through EditAddress, which types into column 2 of the row whose column 0 holds the system tag,
 * so every test depends on that column order. Host messages are checked against both the grid and
 * the device tree. Build, Find, SelectTab, Call and CoreValue come from ModbusTCPTests.
 */
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using FdtFrame;
using Xunit;
using static Tests.ModbusTCPTests;

namespace Tests
{
    /// <summary>
    /// The address table of ModbusTCP and of the address-table-only window, and the host's
    /// child-device messages.
    /// </summary>
    public class AddressTableTests
    {
        private static DataGridView Grid(FrameWindow window)
        {
            return Find<DataGridView>(window.Gui, "dataGridViewAddressTable");
        }

        /// <summary>
        /// Matches column 0 against the system tag. SingleOrDefault gives null for a missing row,
        /// which the removal checks rely on, and throws if two rows share the tag.
        /// </summary>
        private static DataGridViewRow Row(FrameWindow window, string systemTag)
        {
            return Grid(window).Rows.Cast<DataGridViewRow>().SingleOrDefault(row => (string)row.Cells[0].Value == systemTag);
        }

        /// <summary>Types an address into the row of the device, as the user does; false when refused.</summary>
        internal static bool EditAddress(FrameWindow window, string systemTag, string address)
        {
            DataGridView grid = Grid(window);
            // Throws NullReferenceException when no row has the tag, so callers must pass a tag
            // that is in the table.
            grid.CurrentCell = Row(window, systemTag).Cells[2];
            // Opening the editor is what creates EditingControl, which is null outside an edit.
            grid.BeginEdit(true);
            grid.EditingControl.Text = address;
            bool accepted = grid.EndEdit();
            if (!accepted)
                grid.CancelEdit();
            return accepted;
        }

        [Fact]
        public void AddressTableEditIsAppliedToTheChannel()
        {
            using (FrameWindow window = Build())
            {
                // The table is filled only when its tab is first shown.
                Assert.False(window.Channel.IsAddressTableInitialized());
                SelectTab(window, "tabAddressTable");
                Assert.True(window.Channel.IsAddressTableInitialized());
                Assert.Equal(window.Channel.Devices.Count, Grid(window).Rows.Count);

                Assert.True(EditAddress(window, "DEV_2", "10.0.0.5"));
                // Pending changes are keyed by system tag; each is an ArrayList whose element 0 is
                // the new address.
                Hashtable changes = ((AddressTableLib.PageAddressTable)Find<Control>(window.Gui, "pageAddressTable1")).GetChangedEntries();
                Assert.Equal("10.0.0.5", ((ArrayList)changes["DEV_2"])[0]);
                Assert.True(window.Gui.ApplyChanges());
                Assert.Equal("10.0.0.5", window.Channel.Devices.Single(device => device.SystemTag == "DEV_2").Address);
                Assert.Contains("<Address>10.0.0.5</Address>", CoreValue(window, "P_AddressTable_ID"));
                // Applying empties the pending changes.
                Assert.Empty(((AddressTableLib.PageAddressTable)Find<Control>(window.Gui, "pageAddressTable1")).GetChangedEntries());
            }
        }

        [Fact]
        public void InvalidAddressIsRefusedAndOnlineLocksTheTable()
        {
            using (FrameWindow window = Build())
            {
                SelectTab(window, "tabAddressTable");
                // The last octet, 300, exceeds 255, so this is not a valid IPv4 address and the
                // edit is refused.
                Assert.False(EditAddress(window, "DEV_1", "192.168.1.300"));
                Assert.Contains("192.168.1.300", Find<Label>(window.Gui, "labelStatus").Text);
                Assert.Equal("192.168.1.11", Row(window, "DEV_1").Cells[2].Value);
                Assert.Empty(((AddressTableLib.PageAddressTable)Find<Control>(window.Gui, "pageAddressTable1")).GetChangedEntries());

                // Going online makes the address column read-only, and going offline makes it
                // writable again.
                window.SetOnline(true);
                Assert.True(Grid(window).Columns[2].ReadOnly);
                window.SetOnline(false);
                Assert.False(Grid(window).Columns[2].ReadOnly);
            }
        }

        [Fact]
        public void HostMessagesAddChangeAndRemoveRows()
        {
            using (FrameWindow window = Build())
            {
                TabControl tabs = Find<TabControl>(window.Gui, "tabControl");
                SelectTab(window, "tabAddressTable");
                Call(tabs, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.A));
                Call(tabs, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.P));
                tabs.SelectedIndex = 4;
                // DoEvents processes pending window messages so the tab switch takes effect before
                // the tree is read.
                Application.DoEvents();
                TreeView tree = Find<TreeView>(window.Gui, "treeViewDevices");

                // Each host message updates both the grid row and the tree node keyed by the same
                // system tag.
                window.SendDeviceAdded("DEV_7", "Crane", "192.168.1.77");
                Assert.Equal("Crane", Row(window, "DEV_7").Cells[1].Value);
                Assert.NotNull(tree.Nodes["DEV_7"]);

                window.SendDeviceChanged("DEV_7", "Gantry crane");
                Assert.Equal("Gantry crane", Row(window, "DEV_7").Cells[1].Value);
                Assert.StartsWith("Gantry crane", tree.Nodes["DEV_7"].Text);

                window.SendDeviceRemoved("DEV_7");
                Assert.Null(Row(window, "DEV_7"));
                Assert.Null(tree.Nodes["DEV_7"]);
            }
        }

        [Fact]
        public void AddressTableWindowAppliesEditedAddresses()
        {
            using (FrameWindow window = Build("ModbusTCPAddressTable"))
            {
                // The address-table-only window has its table filled at once, with no tab to
                // select.
                Assert.True(window.Channel.IsAddressTableInitialized());
                Assert.True(EditAddress(window, "DEV_3", "172.16.0.3"));
                Assert.True(window.Gui.ApplyChanges());
                Assert.Equal("172.16.0.3", window.Channel.Devices.Single(device => device.SystemTag == "DEV_3").Address);
                window.SendDeviceRemoved("DEV_1");
                Assert.Null(Row(window, "DEV_1"));
            }
        }
    }
}
