using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using JaldeMex.DtmGuiLibrary;
using KinosGUI.Helpers;
using DDXML_V39;

namespace KinosGUI
{
    /// <summary>
    /// The Relay assignment tab: for each remote button (a row) the relays it switches (a check box
    /// per relay), stored as a bit mask (bit n = relay n+1) in the button's parameter of the DDXML
    /// group Relay_Assignment_ButtonNumber_ID. It also hosts the selector settings.
    /// </summary>
    public partial class RelayAssignment : DtmControl
    {
        #region Constants

        private const string RelayGroupId = "Relay_Assignment_ButtonNumber_ID";
        private const string parIdKCFVersion = "P_KCFVersion_ID";
        private const string NameSuffix = "_Name";
        private const string ButtonColumnName = "columnButton";

        /// <summary>
        /// Relay outputs of the bases: 12 for the XART8L systems, 18 for the others.
        /// </summary>
        private const int RelayCount8L = 12;
        private const int RelayCountMax = 18;

        /// <summary>
        /// Remote buttons: 16 for the XART8 remotes, 24 for the XART12D.
        /// </summary>
        private const int ButtonCount8 = 16;
        private const int ButtonCount12 = 24;

        /// <summary>
        /// Highest selector button number: buttons 10 and 11 exist on the XART8 remotes, 10 to 15
        /// on the XART12D.
        /// </summary>
        private const int SelectorButtonMaximum8 = 11;
        private const int SelectorButtonMaximum12 = 15;

        #endregion

        #region Fields

        /// <summary>
        /// While true, the grid and the selector store nothing.
        /// </summary>
        private bool loading;
        private bool isEnabled = true;
        private string shownKcfVersion;

        #endregion

        #region Properties

        /// <summary>
        /// Get or Set Selected Device Type
        /// </summary>
        public MachineSystem SelectedDeviceType { get; set; }

        /// <summary>
        /// Get or set the project locked state
        /// </summary>
        public bool IsProjectLocked { get; set; }

        #endregion

        #region Constructor

        public RelayAssignment()
        {
            InitializeComponent();
            relayAssignmentSelector1.NumberPositionChanged += new EventHandler(relayAssignmentSelector1_SelectorChanged);
            relayAssignmentSelector1.ButtonNumberChanged += new EventHandler(relayAssignmentSelector1_SelectorChanged);
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Builds the grid for the device and the KCF version and shows the parameter values.
        /// </summary>
        internal void InitializeControls()
        {
            lblLockGUI.Location = new Point(10, 100);
            BuildGrid(GetKcfVersion());
            LoadDefaultValues();
            ApplyMachineSystem();
            EnableDtmFormControl(!DataManager.DtmFormControlObject.IsOnline);
            LockProject(IsProjectLocked);
        }

        /// <summary>
        /// Shows the masks and the selector settings of the parameters (their edited values).
        /// </summary>
        internal void LoadDefaultValues()
        {
            loading = true;
            try
            {
                foreach (DataGridViewRow row in dgvRelays.Rows)
                {
                    ParameterData data;
                    DataManager.GetParameterData((string)row.Tag, out data);
                    uint mask;
                    if (data == null || !uint.TryParse(data.GetControlString(), NumberStyles.None, CultureInfo.InvariantCulture, out mask))
                    {
                        mask = 0;
                    }
                    for (int relay = 0; relay < RelayCountMax; relay++)
                    {
                        row.Cells[relay + 1].Value = (mask & (1u << relay)) != 0;
                    }
                }
                ShowButtonNames();
                relayAssignmentSelector1.GetSelectorParameters();
            }
            finally
            {
                loading = false;
            }
        }

        /// <summary>
        /// Single: the selector is free. Tandem: the selector is on with 3 positions. Another
        /// remote family gets its own grid.
        /// </summary>
        internal void DeviceTypeChanged(MachineSystem machineSystem)
        {
            bool layoutChanged = GetButtonCount(machineSystem) != GetButtonCount(SelectedDeviceType) || GetRelayCount(machineSystem) != GetRelayCount(SelectedDeviceType);
            SelectedDeviceType = machineSystem;
            if (layoutChanged)
            {
                BuildGrid(shownKcfVersion);
                LoadDefaultValues();
            }
            ApplyMachineSystem();
        }

        /// <summary>
        /// Applies the KCF version rule of the selector and shows the layout of that version.
        /// </summary>
        internal void KCFVersionChanged(string kcfVersion)
        {
            BuildGrid(kcfVersion);
            LoadDefaultValues();
            relayAssignmentSelector1.ChangeRelayAssignmentSelector(kcfVersion);
            ApplyMachineSystem();
            EnableDtmFormControl(isEnabled);
        }

        /// <summary>
        /// locks the project
        /// </summary>
        /// <param name="bLockProject">bool ,true-lock, false -no lock</param>
        internal void LockProject(bool bLockProject)
        {
            IsProjectLocked = bLockProject;
            if (bLockProject)
            {
                lblLockGUI.Visible = true;
                pnlLockGUI.Visible = true;
                pnlLockGUI.Dock = DockStyle.Fill;
                pnlLockGUI.BringToFront();
            }
            else
            {
                lblLockGUI.Visible = false;
                pnlLockGUI.Visible = false;
                pnlLockGUI.Dock = DockStyle.None;
            }
        }

        /// <summary>
        /// Enable/Disable the DtmFormControl
        /// </summary>
        /// <param name="enabled">Enable flag</param>
        internal void EnableDtmFormControl(bool enabled)
        {
            isEnabled = enabled;
            dgvRelays.Enabled = enabled;
            relayAssignmentSelector1.Enabled = enabled;
        }

        #endregion

        #region Private methods

        private string GetKcfVersion()
        {
            ParameterData data;
            DataManager.GetParameterData(parIdKCFVersion, out data);
            return data == null ? null : data.GetControlString();
        }

        internal static int GetButtonCount(MachineSystem machineSystem)
        {
            return (machineSystem == MachineSystem.XART12D_Single || machineSystem == MachineSystem.XART12D_Tandem) ? ButtonCount12 : ButtonCount8;
        }

        internal static int GetRelayCount(MachineSystem machineSystem)
        {
            return (machineSystem == MachineSystem.XART8L_Single || machineSystem == MachineSystem.XART8L_Tandem) ? RelayCount8L : RelayCountMax;
        }

        private static bool IsTandem(MachineSystem machineSystem)
        {
            return machineSystem == MachineSystem.XART8L_Tandem || machineSystem == MachineSystem.XART8D_Tandem || machineSystem == MachineSystem.XART12D_Tandem;
        }

        /// <summary>
        /// One row per button of the group (as many as the remote has), one check box column per
        /// relay; the relays the bases do not have are hidden and keep their bits.
        /// </summary>
        private void BuildGrid(string kcfVersion)
        {
            shownKcfVersion = kcfVersion;
            loading = true;
            try
            {
                dgvRelays.Rows.Clear();
                dgvRelays.Columns.Clear();
                DataGridViewTextBoxColumn buttonColumn = new DataGridViewTextBoxColumn
                {
                    Name = ButtonColumnName,
                    HeaderText = "Button",
                    ReadOnly = true,
                    Width = 150,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                };
                buttonColumn.DefaultCellStyle.BackColor = Color.LightGray;
                buttonColumn.DefaultCellStyle.SelectionBackColor = Color.LightGray;
                buttonColumn.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
                buttonColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                dgvRelays.Columns.Add(buttonColumn);

                int relayCount = GetRelayCount(SelectedDeviceType);
                for (int relay = 1; relay <= RelayCountMax; relay++)
                {
                    DataGridViewCheckBoxColumn relayColumn = new DataGridViewCheckBoxColumn
                    {
                        Name = relay.ToString(CultureInfo.InvariantCulture),
                        HeaderText = relay.ToString(CultureInfo.InvariantCulture),
                        Width = 30,
                        SortMode = DataGridViewColumnSortMode.NotSortable,
                        Visible = relay <= relayCount
                    };
                    dgvRelays.Columns.Add(relayColumn);
                }

                parameterGroup[] rootGroups = Parameters.GetRootGroups(DataManager, kcfVersion);
                parameterGroup relayGroup = rootGroups == null ? null : rootGroups.FirstOrDefault(g => g.uniqueID == RelayGroupId);
                if (relayGroup != null)
                {
                    foreach (parameterRef reference in relayGroup.parameterRef.Take(GetButtonCount(SelectedDeviceType)))
                    {
                        ParameterData data;
                        DataManager.GetParameterData(reference.uniqueIDRef, out data);
                        if (data == null)
                        {
                            continue;
                        }
                        int index = dgvRelays.Rows.Add();
                        dgvRelays.Rows[index].Tag = reference.uniqueIDRef;
                        dgvRelays.Rows[index].Height = 24;
                    }
                }
            }
            finally
            {
                loading = false;
            }
            relayAssignmentSelector1.ButtonNumberMaximum = GetButtonCount(SelectedDeviceType) == ButtonCount12 ? SelectorButtonMaximum12 : SelectorButtonMaximum8;
        }

        /// <summary>
        /// The first column shows each button's name parameter, or the label of its mask when it
        /// has no name.
        /// </summary>
        private void ShowButtonNames()
        {
            foreach (DataGridViewRow row in dgvRelays.Rows)
            {
                string parameterId = (string)row.Tag;
                ParameterData name;
                DataManager.GetParameterData(parameterId + NameSuffix, out name);
                if (name != null && !string.IsNullOrEmpty(name.GetControlString()))
                {
                    row.Cells[0].Value = name.GetControlString();
                }
                else
                {
                    ParameterData mask;
                    DataManager.GetParameterData(parameterId, out mask);
                    row.Cells[0].Value = mask.GetLabel();
                }
            }
        }

        /// <summary>
        /// Single or tandem settings of the selector; the tandem settings are saved at once.
        /// </summary>
        private void ApplyMachineSystem()
        {
            if (IsTandem(SelectedDeviceType))
            {
                relayAssignmentSelector1.TandemSettings();
                relayAssignmentSelector1.SetSelectorParameters();
            }
            else
            {
                relayAssignmentSelector1.SingleSettings();
            }
        }

        /// <summary>
        /// Writes the mask of a button: bit n for the checked relay n+1.
        /// </summary>
        private void WriteMask(int rowIndex)
        {
            DataGridViewRow row = dgvRelays.Rows[rowIndex];
            uint mask = 0;
            for (int relay = 0; relay < RelayCountMax; relay++)
            {
                if (Convert.ToBoolean(row.Cells[relay + 1].Value))
                {
                    mask |= 1u << relay;
                }
            }
            DataManager.GetParameterData((string)row.Tag, out parameterData);
            if (parameterData != null)
            {
                parameterData.SetControlString(mask.ToString(CultureInfo.InvariantCulture));
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// A check box click is committed at once, so CellValueChanged follows; Mono does not
        /// mark the toggled cell dirty, so the edit is committed without asking.
        /// </summary>
        private void dgvRelays_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            dgvRelays.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void dgvRelays_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (loading || e.RowIndex < 0 || e.ColumnIndex < 1)
            {
                return;
            }
            WriteMask(e.RowIndex);
        }

        /// <summary>
        /// The selector saves itself only on its check boxes; a new number of positions or
        /// selector button is saved here.
        /// </summary>
        private void relayAssignmentSelector1_SelectorChanged(object sender, EventArgs e)
        {
            if (!loading)
            {
                relayAssignmentSelector1.SetSelectorParameters();
            }
        }

        /// <summary>
        /// The button names are edited on the Parameters tab; they are shown again whenever this
        /// tab is shown.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible && dgvRelays.Rows.Count > 0)
            {
                ShowButtonNames();
            }
        }

        #endregion
    }
}
