using System;
using System.Collections.Generic;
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
    /// The Parameters tab: the device's configuration parameters from the DDXML groups that no
    /// other tab edits, each as a label and an editor (a combo box for an enumeration, a text box
    /// otherwise). Edits are checked against the DDXML data type and range; an invalid value marks
    /// its parameter invalid and is not stored. Choosing the machine system raises DeviceTypeChange.
    /// </summary>
    public partial class Parameters : DtmControl
    {
        #region Constants

        private const string parIdMachineSystem = "P_Machine_system";
        private const string parIdBleIdBase2 = "P_BleIDBase2";
        private const string parIdKCFVersion = "P_KCFVersion_ID";
        private const string parIdDeviceName = "P_DeviceName";

        /// <summary>
        /// P_Machine_system values.
        /// </summary>
        private const ushort MachineSystemSingle = 0;
        private const ushort MachineSystemTandem = 1;

        /// <summary>
        /// Root groups whose parameters other tabs edit: Relay assignment (relay masks and
        /// selector), Interlocking and Alarm assignment.
        /// </summary>
        private static readonly string[] GroupsOfOtherTabs =
        {
            "Relay_Assignment_ButtonNumber_ID", "Selector_ID", "Interlocking_ID", "Alarm_Assignment_ID"
        };

        /// <summary>
        /// Root groups that hold no configuration: the identification shown on the Device
        /// identity tab, the DTM's own state and the extended identification cards.
        /// </summary>
        private static readonly string[] GroupsNotConfiguration =
        {
            "Device_Identification_ID", "Manufacturer_ID", "Remote_Radio_ID", "Firmware_Version_ID",
            "KCF_Version_ID", "Application_ID", "Generation_ID", "DTM_ID", "Project_Protection_ID",
            "ExtId_Card_CRC_ID", "ExtId_Remote_ID", "ExtId_Base1_ID", "ExtId_Base2_ID"
        };

        #endregion

        #region Fields

        /// <summary>
        /// The editor of each shown parameter, by parameter id, in display order.
        /// </summary>
        private readonly Dictionary<string, Control> editors = new Dictionary<string, Control>();

        /// <summary>
        /// While true, the editors' change events store nothing.
        /// </summary>
        private bool loading;
        private bool isEnabled = true;

        #endregion

        #region Properties and events

        /// <summary>
        /// Get or Set Selected Device Type
        /// </summary>
        public MachineSystem SelectedDeviceType { get; set; }

        /// <summary>
        /// Get or set the project locked state
        /// </summary>
        public bool IsProjectLocked { get; set; }

        /// <summary>
        /// Raised with the new machine system when P_Machine_system changes.
        /// </summary>
        public event EventHandler<DeviceTypeChangedEventArgs> DeviceTypeChange;

        #endregion

        #region Constructor

        public Parameters()
        {
            InitializeComponent();
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Builds the editors for the current KCF version and shows the parameter values.
        /// </summary>
        internal void InitializeControls()
        {
            lblLockGUI.Location = new Point(10, 100);
            BuildEditors(GetKcfVersion());
            LoadDefaultValues();
            EnableDtmFormControl(!DataManager.DtmFormControlObject.IsOnline);
            LockProject(IsProjectLocked);
        }

        /// <summary>
        /// Shows the groups of the other KCF layout.
        /// </summary>
        internal void KCFVersionChanged(string kcfVersion)
        {
            BuildEditors(kcfVersion);
            LoadDefaultValues();
            EnableDtmFormControl(isEnabled);
            LockProject(IsProjectLocked);
        }

        /// <summary>
        /// Shows the current (edited) value of every parameter and checks it. A machine system
        /// that differs from SelectedDeviceType (for example after Cancel) is announced.
        /// </summary>
        internal void LoadDefaultValues()
        {
            loading = true;
            try
            {
                foreach (KeyValuePair<string, Control> entry in editors)
                {
                    ParameterData data;
                    DataManager.GetParameterData(entry.Key, out data);
                    if (data == null)
                    {
                        continue;
                    }
                    string value = data.GetControlString();
                    ComboBox comboBox = entry.Value as ComboBox;
                    if (comboBox != null)
                    {
                        parameter definition = GetDefinition(entry.Key);
                        int index = Array.FindIndex(definition.enumeration, e => e.value == value);
                        comboBox.SelectedIndex = index < comboBox.Items.Count ? index : -1;
                    }
                    else
                    {
                        entry.Value.Text = value;
                    }
                    SetValidationState(entry.Key, entry.Value, data, value);
                }
            }
            finally
            {
                loading = false;
            }
            UpdateTandemEditors();
            MachineSystem machineSystem = ReadMachineSystem();
            if (machineSystem != MachineSystem.NONE && machineSystem != SelectedDeviceType)
            {
                OnDeviceTypeChange(machineSystem);
            }
        }

        /// <summary>
        /// True when every shown parameter holds a valid value.
        /// </summary>
        internal bool CheckValidations()
        {
            foreach (KeyValuePair<string, Control> entry in editors)
            {
                ParameterData data;
                DataManager.GetParameterData(entry.Key, out data);
                if (data != null && data.StatesOverride != null)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True when a shown parameter holds an invalid value.
        /// </summary>
        internal bool GetParameterErrorState()
        {
            return !CheckValidations();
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
            tlpParameters.Enabled = enabled;
        }

        /// <summary>
        /// The root groups of the DDXML layout of a KCF version: null or "V1" is the first tree,
        /// any other version the second. Null when no DDXML is loaded.
        /// </summary>
        internal static parameterGroup[] GetRootGroups(DataManagement dataManager, string kcfVersion)
        {
            StandardGUI standardGui = dataManager.DtmFormControlObject as StandardGUI;
            if (standardGui == null || standardGui.XAR_DDXML_Object == null)
            {
                return null;
            }
            List<ParameterGroupListElement> trees = standardGui.XAR_DDXML_Object.parameterGroupListList;
            int index = (kcfVersion == null || kcfVersion == "V1") ? 0 : 1;
            return trees[Math.Min(index, trees.Count - 1)].rootGroups;
        }

        #endregion

        #region Private methods

        private string GetKcfVersion()
        {
            ParameterData data;
            DataManager.GetParameterData(parIdKCFVersion, out data);
            return data == null ? null : data.GetControlString();
        }

        private parameter GetDefinition(string parameterId)
        {
            StandardGUI standardGui = DataManager.DtmFormControlObject as StandardGUI;
            return standardGui == null || standardGui.XAR_DDXML_Object == null ? null : standardGui.XAR_DDXML_Object.GetParameter(parameterId);
        }

        /// <summary>
        /// One row per group heading and per parameter (label, editor) for the configuration
        /// groups of the layout of the KCF version.
        /// </summary>
        private void BuildEditors(string kcfVersion)
        {
            tlpParameters.SuspendLayout();
            errorProvider1.Clear();
            foreach (Control control in tlpParameters.Controls.Cast<Control>().ToList())
            {
                control.Dispose();
            }
            tlpParameters.Controls.Clear();
            tlpParameters.RowStyles.Clear();
            tlpParameters.RowCount = 0;
            editors.Clear();

            parameterGroup[] rootGroups = GetRootGroups(DataManager, kcfVersion);
            if (rootGroups != null)
            {
                foreach (parameterGroup group in rootGroups)
                {
                    if (!GroupsOfOtherTabs.Contains(group.uniqueID) && !GroupsNotConfiguration.Contains(group.uniqueID))
                    {
                        AddGroup(group);
                    }
                }
            }
            tlpParameters.ResumeLayout(true);
        }

        private void AddGroup(parameterGroup group)
        {
            Label heading = new Label
            {
                Text = group.label,
                AutoSize = true,
                Font = new Font(Font, FontStyle.Bold),
                ForeColor = Color.FromArgb(61, 149, 255),
                Margin = new Padding(3, 12, 3, 3)
            };
            AddRow(heading, null);

            // The names of the buttons and the standstill relays of the model only, as on the Relay
            // assignment tab.
            IEnumerable<parameterRef> references = group.uniqueID == "Relay_Assignment_ButtonName_ID" ? group.parameterRef.Take(RelayAssignment.GetButtonCount(SelectedDeviceType)) : group.parameterRef;
            int entryCount = group.uniqueID == "Standstill_Relay_ID" ? RelayAssignment.GetRelayCount(SelectedDeviceType) + 1 : int.MaxValue;
            foreach (parameterRef reference in references)
            {
                parameter definition = GetDefinition(reference.uniqueIDRef);
                ParameterData data;
                DataManager.GetParameterData(reference.uniqueIDRef, out data);
                if (definition == null || data == null || editors.ContainsKey(reference.uniqueIDRef))
                {
                    continue;
                }

                Label label = new Label { Text = definition.label, AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(15, 6, 3, 3) };
                Control editor;
                if (definition.enumeration.Length > 0)
                {
                    ComboBox comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
                    comboBox.Items.AddRange(definition.enumeration.Take(entryCount).Select(e => (object)e.text).ToArray());
                    comboBox.SelectedIndexChanged += new EventHandler(editor_ValueChanged);
                    editor = comboBox;
                }
                else
                {
                    TextBox textBox = new TextBox { Width = 220 };
                    textBox.TextChanged += new EventHandler(editor_ValueChanged);
                    editor = textBox;
                }
                editor.Name = reference.uniqueIDRef;
                editor.Tag = reference.uniqueIDRef;
                editor.Anchor = AnchorStyles.Left;
                editors.Add(reference.uniqueIDRef, editor);
                AddRow(label, editor);
            }

            foreach (parameterGroup child in group.childGroups)
            {
                AddGroup(child);
            }
        }

        private void AddRow(Control first, Control second)
        {
            int row = tlpParameters.RowCount;
            tlpParameters.RowCount = row + 1;
            tlpParameters.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tlpParameters.Controls.Add(first, 0, row);
            if (second == null)
            {
                tlpParameters.SetColumnSpan(first, 2);
            }
            else
            {
                tlpParameters.Controls.Add(second, 1, row);
            }
        }

        /// <summary>
        /// Stores an edit: a valid value through SetControlString, an invalid one only as an
        /// invalid state of the parameter.
        /// </summary>
        private void editor_ValueChanged(object sender, EventArgs e)
        {
            if (loading)
            {
                return;
            }
            Control editor = (Control)sender;
            string parameterId = (string)editor.Tag;
            ParameterData data;
            DataManager.GetParameterData(parameterId, out data);
            if (data == null)
            {
                return;
            }

            string value;
            ComboBox comboBox = editor as ComboBox;
            if (comboBox != null)
            {
                if (comboBox.SelectedIndex < 0)
                {
                    return;
                }
                value = GetDefinition(parameterId).enumeration[comboBox.SelectedIndex].value;
            }
            else
            {
                value = editor.Text;
            }

            if (SetValidationState(parameterId, editor, data, value))
            {
                data.SetControlString(value);
            }

            if (parameterId == parIdMachineSystem)
            {
                UpdateTandemEditors();
                MachineSystem machineSystem = ReadMachineSystem();
                if (machineSystem != MachineSystem.NONE && machineSystem != SelectedDeviceType)
                {
                    OnDeviceTypeChange(machineSystem);
                }
            }
        }

        /// <summary>
        /// Checks a value against the DDXML and marks the parameter and its editor. Returns true
        /// when the value is valid.
        /// </summary>
        private bool SetValidationState(string parameterId, Control editor, ParameterData data, string value)
        {
            parameter definition = GetDefinition(parameterId);
            bool valid = definition == null || definition.IsValidValue(value);
            if (valid)
            {
                errorProvider1.SetError(editor, string.Empty);
                if (data.StatesOverride != null)
                {
                    data.SetStatesOverride(null);
                }
                return true;
            }

            string message = GetInvalidMessage(definition, value);
            errorProvider1.SetError(editor, message);
            data.SetStatesOverride(new StatesOverride(ControlState.INVALID, ValueState.Invalid, ToolTipState.Invalid, ParameterDataState.Exist, message));
            return false;
        }

        private static string GetInvalidMessage(parameter definition, string value)
        {
            if (definition.min != null && definition.max != null)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}: \"{1}\" is not valid. Allowed values: {2} to {3}.", definition.label, value, definition.min, definition.max);
            }
            if (definition.enumeration.Length > 0)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}: \"{1}\" is not one of the allowed values.", definition.label, value);
            }
            return string.Format(CultureInfo.InvariantCulture, "{0}: \"{1}\" is not a valid {2} value.", definition.label, value, definition.dataType);
        }

        /// <summary>
        /// The radio ID of base 2 is only used by a tandem system.
        /// </summary>
        private void UpdateTandemEditors()
        {
            Control editor;
            if (editors.TryGetValue(parIdBleIdBase2, out editor))
            {
                editor.Enabled = ReadMachineSystemValue() == MachineSystemTandem;
            }
        }

        /// <summary>
        /// The P_Machine_system value, or -1 when it is missing or not a number.
        /// </summary>
        private int ReadMachineSystemValue()
        {
            ParameterData data;
            DataManager.GetParameterData(parIdMachineSystem, out data);
            ushort value;
            if (data == null || !ushort.TryParse(data.GetControlString(), NumberStyles.None, CultureInfo.InvariantCulture, out value))
            {
                return -1;
            }
            return value;
        }

        /// <summary>
        /// The machine system of the device name (as StandardGUI reads it) and P_Machine_system;
        /// NONE when either is missing or P_Machine_system is neither Single nor Tandem.
        /// </summary>
        private MachineSystem ReadMachineSystem()
        {
            int value = ReadMachineSystemValue();
            ParameterData deviceName;
            DataManager.GetParameterData(parIdDeviceName, out deviceName);
            if (deviceName == null || (value != MachineSystemSingle && value != MachineSystemTandem))
            {
                return MachineSystem.NONE;
            }

            bool tandem = value == MachineSystemTandem;
            string device = deviceName.GetControlString();
            if (device == "ZART8L" || device == "XART8L")
            {
                return tandem ? MachineSystem.XART8L_Tandem : MachineSystem.XART8L_Single;
            }
            if (device == "ZART8D" || device == "XART8D")
            {
                return tandem ? MachineSystem.XART8D_Tandem : MachineSystem.XART8D_Single;
            }
            return tandem ? MachineSystem.XART12D_Tandem : MachineSystem.XART12D_Single;
        }

        private void OnDeviceTypeChange(MachineSystem machineSystem)
        {
            SelectedDeviceType = machineSystem;
            if (DeviceTypeChange != null)
            {
                DeviceTypeChange(this, new DeviceTypeChangedEventArgs(machineSystem));
            }
        }

        #endregion
    }
}
