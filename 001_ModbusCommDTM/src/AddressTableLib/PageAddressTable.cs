/*
 * Shows the DTM parameter P_AddressTable_ID as a grid and keeps the addresses the user has edited
 * in changes until ResetChanges or the next Init. Init parses the parameter's XML, a DeviceList
 * root whose Device elements carry Systemtag, Name and Address children, into one row per device.
 * The CoreSync_ methods add, refresh or drop single rows as the parameter changes. An Address edit
 * is checked in grid_CellValidating and compared with the stored address in grid_CellEndEdit,
 * which records or clears the entry; NotifyForm then passes the pending state to the form through
 * DataManagement. Init has to run first, because it sets guid and dataManager.
 */
namespace AddressTableLib
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;
    using JaldeMex.DtmGuiLibrary;

    /// <summary>
    /// The address table of a communication DTM: one row per child device (system tag, name,
    /// address) from P_AddressTable_ID; the addresses are edited and the changes tracked.
    /// </summary>
    public class PageAddressTable : UserControl
    {
        #region Fields

        /// <summary>
        /// Set by Init; dataManager is looked up under this value followed by "DataManager".
        /// </summary>
        protected string guid;
        /// <summary>
        /// Null when the global entry is missing or is not a DataManagement; reads then give an
        /// empty device list and NotifyForm does nothing.
        /// </summary>
        private DataManagement dataManager;
        private readonly DataGridView grid;
        private readonly Label labelStatus;
        /// <summary>System tag → ArrayList whose first element is the new address.</summary>
        private readonly Hashtable changes = new Hashtable();

        #endregion

        #region Constructor

        public PageAddressTable()
        {
            // Rows cannot be added or deleted by the user, so each row always comes from a Device
            // element of the address table.
            grid = new DataGridView
            {
                Name = "dataGridViewAddressTable",
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                SelectionMode = DataGridViewSelectionMode.CellSelect
            };
            grid.Columns.Add("Systemtag", "System tag");
            grid.Columns.Add("Name", "Name");
            grid.Columns.Add("Address", "Address");
            // Columns are addressed by index everywhere: 0 system tag, 1 name, 2 address; only
            // column 2 can be edited, and SetOnline toggles that too.
            grid.Columns[0].ReadOnly = true;
            grid.Columns[1].ReadOnly = true;
            // CellValidating runs before CellEndEdit, so a cancelled validation keeps the editor
            // open and no change is recorded.
            grid.CellValidating += new DataGridViewCellValidatingEventHandler(grid_CellValidating);
            grid.CellEndEdit += new DataGridViewCellEventHandler(grid_CellEndEdit);
            labelStatus = new Label { Name = "labelStatus", Dock = DockStyle.Bottom, Height = 20, ForeColor = Color.Red };
            Controls.Add(grid);
            Controls.Add(labelStatus);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the table from P_AddressTable_ID. When the channel has no address table yet
        /// (forceInit false), the table is built and handed to StoreAddressResults.
        /// </summary>
        public void Init(string guid, bool forceInit, int mode)
        {
            this.guid = guid;
            dataManager = ToolLib.GlobalDataManager.GetEntry(guid + "DataManager") as DataManagement;
            grid.Rows.Clear();
            changes.Clear();
            // Each Device element must have Systemtag, Name and Address children, or the indexer
            // returns null and InnerText throws.
            foreach (XmlNode device in ReadDevices())
            {
                grid.Rows.Add(device["Systemtag"].InnerText, device["Name"].InnerText, device["Address"].InnerText);
            }
            // The parameter is read and parsed a second time here; forceInit true skips the
            // hand-over.
            if (!forceInit)
                StoreAddressResults(ReadAddressTable());
        }

        /// <summary>The changed addresses: system tag → ArrayList with the new address.</summary>
        public Hashtable GetChangedEntries()
        {
            // Hashtable.Clone is shallow, so the ArrayList values are shared with the internal
            // table.
            return (Hashtable)changes.Clone();
        }

        /// <summary>The shown addresses become the unchanged state.</summary>
        public void ResetChanges()
        {
            changes.Clear();
            NotifyForm();
        }

        /// <summary>The addresses cannot be edited while online.</summary>
        public void SetOnline(bool online)
        {
            grid.Columns[2].ReadOnly = online;
        }

        public void CoreSync_AddEntry(string systemTag)
        {
            XmlNode device = FindDevice(systemTag);
            // The row check keeps a tag that is already shown from being added twice.
            if (device != null && FindRow(systemTag) == null)
                grid.Rows.Add(systemTag, device["Name"].InnerText, device["Address"].InnerText);
        }

        public void CoreSync_ChangeEntry(string systemTag)
        {
            XmlNode device = FindDevice(systemTag);
            DataGridViewRow row = FindRow(systemTag);
            if (device == null || row == null)
                return;
            row.Cells[1].Value = device["Name"].InnerText;
            // A pending edit survives the sync; only an unedited address is overwritten from the
            // parameter.
            if (!changes.ContainsKey(systemTag))
                row.Cells[2].Value = device["Address"].InnerText;
        }

        public void CoreSync_RemoveEntry(string systemTag)
        {
            DataGridViewRow row = FindRow(systemTag);
            if (row != null)
                grid.Rows.Remove(row);
            // Removing an absent key does nothing; NotifyForm runs so Apply is dropped when this
            // was the last pending address.
            changes.Remove(systemTag);
            NotifyForm();
        }

        /// <summary>Receives the address table built at Init; the DTM stores it.</summary>
        public virtual void StoreAddressResults(string addressTable)
        {
        }

        private string ReadAddressTable()
        {
            ParameterData data;
            // A non-null ErrorItem means the id is unknown; the empty DeviceList then parses to
            // zero devices.
            if (dataManager == null || dataManager.GetParameterData("P_AddressTable_ID", out data) != null)
                return "<DeviceList />";
            // UpdateValueImage re-reads the DTM value but keeps an edited one, so GetControlString
            // returns the edited text or the DTM's current text.
            data.UpdateValueImage();
            return data.GetControlString();
        }

        private XmlNodeList ReadDevices()
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(ReadAddressTable());
            return document.SelectNodes("/DeviceList/Device");
        }

        private XmlNode FindDevice(string systemTag)
        {
            foreach (XmlNode device in ReadDevices())
            {
                if (device["Systemtag"].InnerText == systemTag)
                    return device;
            }
            return null;
        }

        private DataGridViewRow FindRow(string systemTag)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                if ((string)row.Cells[0].Value == systemTag)
                    return row;
            }
            return null;
        }

        private void grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // CellValidating also fires when focus merely leaves a cell, so only an active edit of
            // the address column is checked.
            if (e.ColumnIndex != 2 || !grid.IsCurrentCellInEditMode)
                return;
            string address = Convert.ToString(e.FormattedValue);
            if (dcIPAddress.IsIPAddress(address))
            {
                labelStatus.Text = string.Empty;
                return;
            }
            labelStatus.Text = "Invalid IP address: " + address;
            // Cancelling keeps the cell in edit mode with the rejected text until the user
            // corrects it.
            e.Cancel = true;
        }

        private void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewRow row = grid.Rows[e.RowIndex];
            string systemTag = (string)row.Cells[0].Value;
            XmlNode device = FindDevice(systemTag);
            string address = Convert.ToString(row.Cells[2].Value);
            if (device != null && device["Address"].InnerText == address)
                changes.Remove(systemTag);
            else
                changes[systemTag] = new ArrayList { address };
            NotifyForm();
        }

        /// <summary>Lets the form enable Apply for changed addresses.</summary>
        private void NotifyForm()
        {
            if (dataManager == null)
                return;
            // DataManagement.NotifyForm ORs this flag with its changed parameters when it sets
            // Modified and enables Apply.
            dataManager.HasOtherChanges = changes.Count > 0;
            dataManager.NotifyForm();
        }

        #endregion
    }
}
