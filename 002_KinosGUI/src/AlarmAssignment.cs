/*
 * Edits six alarm-to-input assignments for a device, using a WinForms grid plus one High/Low radio
 * pair per input. InitializeControls builds a table layout around the grid, fills rows and
 * columns, tags rows with codes 1–6 and columns with parameter names, then reads each parameter
 * and shows its value. A grid click toggles a relay image in a cell after a one-per-row,
 * one-per-column check, and a click or radio change writes that column's value back. Each
 * parameter packs the selected row's code in its low byte and the active-high flag in its high
 * byte. Selection state lives only in cell Tag strings, and the loading flag stops radio events
 * from writing while values are being loaded.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Globalization;
using JaldeMex.DtmGuiLibrary;
using System.Diagnostics;
using KinosGUI.Helpers;



namespace KinosGUI
{
    /// <summary>
    /// InitializeControls reads SelectedDeviceType and IsProjectLocked, so both take effect only if
    /// they are set before that call.
    /// </summary>
    public class AlarmAssignment : DtmControl
    {
        /// <summary>
        /// Width in pixels of each of the six input columns, grid columns 2–7.
        /// </summary>
        private const int width = 29;
        /// <summary>
        /// Height in pixels of each of the six alarm rows added by AddRows.
        /// </summary>
        private const int height = 30;
        /// <summary>
        /// Fill for the label and icon columns and for the table background.
        /// </summary>
        private readonly Color clrBackColor = Color.LightGray;
        /// <summary>
        /// Fill for the input cells and the radio panels. It is also used as the grid's selection
        /// colour, so clicking a cell shows no highlight.
        /// </summary>
        private readonly Color clrEnableColor = Color.White;

        /// <summary>
        /// True while values are pushed into the controls. The radio handlers return early then, so
        /// programmatic Checked changes are not written back as parameter values.
        /// </summary>
        private bool loading = false;  
        /// <summary>
        /// Read from the app config in InitializeControls. When true, the tandem label stays hidden
        /// whatever the device type or lock state.
        /// </summary>
        private bool bIsPreLaunch;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dataGridBase1;
        private System.Windows.Forms.Label lblTandem;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblLockGUI;
        private System.Windows.Forms.Panel pnlLockGUI;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Chooses the button picture, whether the tandem label shows, and whether editing is
        /// possible; NONE and XART8L_Tandem disable the grid and the table.
        /// </summary>
        public MachineSystem SelectedDeviceType { get; set; }
        /// <summary>
        /// Read by InitializeControls and passed to LockProject there; a later change needs a
        /// direct LockProject call to show.
        /// </summary>
        public Boolean IsProjectLocked { get; set; }

        #region Radio Button

        // Alarm active level radio buttons - UNIT 1
        private RadioButton rBtnHigh_1;
        /// <summary>
        /// Pair _n carries Tag n−1, the unit index, which the handlers turn into grid column n+1.
        /// </summary>
        private RadioButton rBtnLow_1;

        // Alarm active level radio buttons - UNIT 2
        private RadioButton rBtnHigh_2;
        private RadioButton rBtnLow_2;

        // Alarm active level radio buttons - UNIT 3
        private RadioButton rBtnHigh_3;
        private RadioButton rBtnLow_3;

        // Alarm active level radio buttons - UNIT 4
        private RadioButton rBtnHigh_4;
        private RadioButton rBtnLow_4;

        // Alarm active level radio buttons - UNIT 5
        private RadioButton rBtnHigh_5;
        private RadioButton rBtnLow_5;

        // Alarm active level radio buttons - UNIT 6
        private RadioButton rBtnHigh_6;
        private RadioButton rBtnLow_6;


        #endregion 

        /// <summary>
        /// Builds the designer controls first, so dataGridBase1 exists before it is handed to
        /// GridCellReplacement.ReplaceOnSet.
        /// </summary>
        public AlarmAssignment()
        {
            InitializeComponent();
            GridCellReplacement.ReplaceOnSet(dataGridBase1);
        }
        /// <summary>
        /// Initializes the Dtm Controls.
        /// </summary>
        public void InitializeControls()
        {
            // Blocks radio CheckedChanged writes while the radio buttons are created and set from
            // device values; LoadDefaultValues clears the flag again on its way out.
            loading = true;
            bIsPreLaunch = CReadAppConfig.GetPreLaunchSettings();
            // Places the lock message inside its overlay panel.
            lblLockGUI.Location = new Point(10, 100);
            // Device types not listed here keep the picture box's designer image.
            switch (SelectedDeviceType)
            {
                case MachineSystem.XART8L_Single:
                case MachineSystem.XART8L_Tandem:
                    pictureBox1.Image = KinosGUI.Properties.Resources.XART8L_Button_Label;
                    break;
                case MachineSystem.XART8D_Single:
                case MachineSystem.XART8D_Tandem:
                    pictureBox1.Image = KinosGUI.Properties.Resources.XART8D_Button_Label;
                    break;
                case MachineSystem.XART12D_Single:
                case MachineSystem.XART12D_Tandem:
                    pictureBox1.Image = KinosGUI.Properties.Resources.XART12D_Button_Label;
                    break;
            }
         
            // DoubleBuffered is protected on Control, so it is set through reflection to cut
            // flicker when the grid and table repaint.
            PropertyInfo DoubleBufferedProperty = typeof(Control).GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance);
            DoubleBufferedProperty.SetValue(dataGridBase1, true, null);
            DoubleBufferedProperty.SetValue(tableLayoutPanel1, true, null);

            // Must run before the grid is filled. It places dataGridBase1 inside the table and
            // creates the radio buttons that SetActiveState and GetActiveState use later.
            InitTableLayoutPanel();

            SetLabelStatus(SelectedDeviceType);
            dataGridBase1.DefaultCellStyle.BackColor = clrEnableColor;
            dataGridBase1.DefaultCellStyle.SelectionBackColor = clrEnableColor;
            dataGridBase1.ColumnHeadersVisible = false;
            dataGridBase1.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            // Order matters: columns before rows, and rows before icons and row codes. Column
            // parameter names must be set before LoadDefaultValues, which looks values up by those
            // names.
            Addcolumns(dataGridBase1);
            AddRows(dataGridBase1);
            AddColumnIcons(dataGridBase1);
            SetImageIndex(dataGridBase1);
            AssignParameterId();
            LoadDefaultValues();
            
            // These two device types leave the whole editor read-only. EnableDtmFormControl
            // repeats the same check, so going offline cannot enable it again.
            if (SelectedDeviceType == MachineSystem.NONE || SelectedDeviceType == MachineSystem.XART8L_Tandem)
            {
                dataGridBase1.Enabled = false;
                tableLayoutPanel1.Enabled = false;
            }
            // Editing is allowed only while the form control reports offline.
            EnableDtmFormControl(!DataManager.DtmFormControlObject.IsOnline);
            LockProject(IsProjectLocked);
            loading = false;
        }

        #region TableLayoutPanel

        /// <summary>
        /// Builds a 10-row by 8-column table around the grid. Row 0 holds the two titles and row 1
        /// the input numbers 1–6. Rows 2–7 hold the grid itself, and rows 8–9 the active-state
        /// label with one High/Low radio pair per input.
        /// </summary>
        private void InitTableLayoutPanel()
        {
            tableLayoutPanel1.CellPaint += tableLayoutPanel1_CellPaint;
            tableLayoutPanel1.AutoScroll = false;
            tableLayoutPanel1.BackColor = clrBackColor;
            tableLayoutPanel1.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            //RowStyles, ColumnStyles が追加されていたら、一度クリアしておく
            tableLayoutPanel1.RowStyles.Clear();
            tableLayoutPanel1.ColumnStyles.Clear();

            // Rows shrink by 0.16 px each: 30, 29.84 and so on down to 28.56 for row 9, 292.8 px
            // in total.
            float heightF = 30f;
            tableLayoutPanel1.RowCount = 10;
            for (int i = 0; i < 10; i++)
            {
                tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, heightF));
                heightF -= 0.16f;
            }
            tableLayoutPanel1.ColumnCount = 8;
            // Label and icon columns are 205 and 40 px, then six 28 px input columns follow, 413
            // px in all.
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 205f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28f));

            // The active-state caption spans rows 8 and 9, beside the High and Low captions in
            // column 1.
            Label lblActiveState = new Label() { Text = KinosGUI.Properties.Resources.Alarm_ActiveState, TextAlign = ContentAlignment.MiddleLeft, AutoSize = false, Dock = DockStyle.Fill, Margin = new Padding(0, 0, 0, 0) };
            tableLayoutPanel1.Controls.Add(lblActiveState, 0, 8);
            tableLayoutPanel1.SetRowSpan(lblActiveState, 2);

            Label lblHigh = new Label() { Text = KinosGUI.Properties.Resources.Alarm_High, TextAlign = ContentAlignment.MiddleCenter, AutoSize = false, Dock = DockStyle.Fill, Margin = new Padding(0, 0, 0, 0) };
            tableLayoutPanel1.Controls.Add(lblHigh, 1, 8);

            Label lblLow = new Label() { Text = KinosGUI.Properties.Resources.Alarm_Low, TextAlign = ContentAlignment.MiddleCenter, AutoSize = false, Dock = DockStyle.Fill, Margin = new Padding(0, 0, 0, 0) };
            tableLayoutPanel1.Controls.Add(lblLow, 1, 9);

            Label lblAssignment = new Label() { Text = KinosGUI.Properties.Resources.AlarmAssignment, TextAlign = ContentAlignment.MiddleCenter, AutoSize = false, Dock = DockStyle.Fill, Margin = new Padding(0, 0, 0, 0) };
            tableLayoutPanel1.Controls.Add(lblAssignment, 0, 0);
            tableLayoutPanel1.SetColumnSpan(lblAssignment, 2);

            Label lblBaseIn = new Label() { Text = KinosGUI.Properties.Resources.Alarm_BaseIntputs, TextAlign = ContentAlignment.MiddleCenter, AutoSize = false, Dock = DockStyle.Fill, Margin = new Padding(0, 0, 0, 0) };
            tableLayoutPanel1.Controls.Add(lblBaseIn, 2, 0);
            tableLayoutPanel1.SetColumnSpan(lblBaseIn, 6);

            Label lblEmpty = new Label() { Text = "", TextAlign = ContentAlignment.MiddleCenter, AutoSize = false, Dock = DockStyle.Fill, Margin = new Padding(0, 0, 0, 0) };
            tableLayoutPanel1.Controls.Add(lblEmpty, 0, 1);
            tableLayoutPanel1.SetColumnSpan(lblEmpty, 2);

            // Numbers 1–6 go in table columns 2–7, above the matching grid input columns.
            for (int i = 1; i <= 6; i++)
            {
                Label lblNum = new Label() { Text = i.ToString(System.Globalization.CultureInfo.InvariantCulture), TextAlign = ContentAlignment.MiddleCenter, AutoSize = false, Dock = DockStyle.Fill, Margin = new Padding(0, 0, 0, 0) };
                tableLayoutPanel1.Controls.Add(lblNum, i + 1, 1);
            }

            // No scroll bars, because the six grid rows are meant to sit in the six table rows the
            // grid spans.
            dataGridBase1.ScrollBars = ScrollBars.None;
            dataGridBase1.Margin = new Padding(0, 0, 0, 0);


            // Adding the grid here moves it out of this control's own Controls collection, where
            // InitializeComponent put it, because a control has only one parent.
            tableLayoutPanel1.Controls.Add(dataGridBase1, 0, 2);
            tableLayoutPanel1.SetColumnSpan(dataGridBase1, 8);
            tableLayoutPanel1.SetRowSpan(dataGridBase1, 6);

            #region Radio Button - UNIT 0
            // Radio Button High - UNIT 0
            rBtnHigh_1 = new RadioButton() { Location = new Point(8, 8), AutoSize = true, BackColor = clrEnableColor, Tag = "0", Checked = false };
            // Checked is set in the initializer before the handler is attached, so building the
            // pair writes no parameter. Low starts checked.
            rBtnHigh_1.CheckedChanged += new System.EventHandler(rbActiveHigh_CheckedChanged);

            // Radio Button Low - UNIT 0
            rBtnLow_1 = new RadioButton() { Location = new Point(8, 40), AutoSize = true, BackColor = clrEnableColor, Tag = "0", Checked = true };
            rBtnLow_1.CheckedChanged += new System.EventHandler(rbActiveLow_CheckedChanged);
            {
                // Radio buttons exclude each other only within one parent container, so a panel
                // per pair keeps the six units independent.
                Panel pnl = new Panel() { Dock = DockStyle.Fill, BackColor = clrEnableColor };
                pnl.Controls.Add(rBtnHigh_1);
                pnl.Controls.Add(rBtnLow_1);
                pnl.Margin = new Padding(0, 0, 0, 0);
                // Table column 2 is input 1. The panel spans rows 8 and 9, with High at y=8 and
                // Low at y=40.
                tableLayoutPanel1.Controls.Add(pnl, 2, 8);
                tableLayoutPanel1.SetRowSpan(pnl, 2);

            }
            #endregion

            #region Radio Button - UNIT 1
            // Radio Button High - UNIT 1
            rBtnHigh_2 = new RadioButton() { Location = new Point(8, 8), AutoSize = true, BackColor = clrEnableColor, Tag = "1", Checked = false };
            // Unit index 1, shown in table column 3 and mapped to grid column 3.
            rBtnHigh_2.CheckedChanged += new System.EventHandler(rbActiveHigh_CheckedChanged);

            // Radio Button Low - UNIT 1
            rBtnLow_2 = new RadioButton() { Location = new Point(8, 40), AutoSize = true, BackColor = clrEnableColor, Tag = "1", Checked = true };
            rBtnLow_2.CheckedChanged += new System.EventHandler(rbActiveLow_CheckedChanged);
            {
                Panel pnl = new Panel() { Dock = DockStyle.Fill, BackColor = clrEnableColor };
                pnl.Controls.Add(rBtnHigh_2);
                pnl.Controls.Add(rBtnLow_2);
                pnl.Margin = new Padding(0, 0, 0, 0);
                tableLayoutPanel1.Controls.Add(pnl, 3, 8);
                tableLayoutPanel1.SetRowSpan(pnl, 2);

            }
            #endregion

            #region Radio Button - UNIT 2
            // Radio Button High - UNIT 2
            rBtnHigh_3 = new RadioButton() { Location = new Point(8, 8), AutoSize = true, BackColor = clrEnableColor, Tag = "2", Checked = false };
            // Unit index 2, shown in table column 4 and mapped to grid column 4.
            rBtnHigh_3.CheckedChanged += new System.EventHandler(rbActiveHigh_CheckedChanged);

            // Radio Button Low - UNIT 2
            rBtnLow_3 = new RadioButton() { Location = new Point(8, 40), AutoSize = true, BackColor = clrEnableColor, Tag = "2", Checked = true };
            rBtnLow_3.CheckedChanged += new System.EventHandler(rbActiveLow_CheckedChanged);
            {
                Panel pnl = new Panel() { Dock = DockStyle.Fill, BackColor = clrEnableColor };
                pnl.Controls.Add(rBtnHigh_3);
                pnl.Controls.Add(rBtnLow_3);
                pnl.Margin = new Padding(0, 0, 0, 0);
                tableLayoutPanel1.Controls.Add(pnl, 4, 8);
                tableLayoutPanel1.SetRowSpan(pnl, 2);

            }
            #endregion

            #region Radio Button - UNIT 3
            // Radio Button High - UNIT 3
            rBtnHigh_4 = new RadioButton() { Location = new Point(8, 8), AutoSize = true, BackColor = clrEnableColor, Tag = "3", Checked = false };
            // Unit index 3, shown in table column 5 and mapped to grid column 5.
            rBtnHigh_4.CheckedChanged += new System.EventHandler(rbActiveHigh_CheckedChanged);

            // Radio Button Low - UNIT 3
            rBtnLow_4 = new RadioButton() { Location = new Point(8, 40), AutoSize = true, BackColor = clrEnableColor, Tag = "3", Checked = true };
            rBtnLow_4.CheckedChanged += new System.EventHandler(rbActiveLow_CheckedChanged);

            {
                Panel pnl = new Panel() { Dock = DockStyle.Fill, BackColor = clrEnableColor };
                pnl.Controls.Add(rBtnHigh_4);
                pnl.Controls.Add(rBtnLow_4);
                pnl.Margin = new Padding(0, 0, 0, 0);
                tableLayoutPanel1.Controls.Add(pnl, 5, 8);
                tableLayoutPanel1.SetRowSpan(pnl, 2);

            }
            #endregion

            #region Radio Button - UNIT 4
            // Radio Button High - UNIT 4
            rBtnHigh_5 = new RadioButton() { Location = new Point(8, 8), AutoSize = true, BackColor = clrEnableColor, Tag = "4", Checked = false };
            // Unit index 4, shown in table column 6 and mapped to grid column 6.
            rBtnHigh_5.CheckedChanged += new System.EventHandler(rbActiveHigh_CheckedChanged);

            // Radio Button Low - UNIT 4
            rBtnLow_5 = new RadioButton() { Location = new Point(8, 40), AutoSize = true, BackColor = clrEnableColor, Tag = "4", Checked = true };
            rBtnLow_5.CheckedChanged += new System.EventHandler(rbActiveLow_CheckedChanged);
            {
                Panel pnl = new Panel() { Dock = DockStyle.Fill, BackColor = clrEnableColor };
                pnl.Controls.Add(rBtnHigh_5);
                pnl.Controls.Add(rBtnLow_5);
                pnl.Margin = new Padding(0, 0, 0, 0);
                tableLayoutPanel1.Controls.Add(pnl, 6, 8);
                tableLayoutPanel1.SetRowSpan(pnl, 2);

            }
            #endregion

            #region Radio Button - UNIT 5
            // Radio Button High - UNIT 5
            rBtnHigh_6 = new RadioButton() { Location = new Point(8, 8), AutoSize = true, BackColor = clrEnableColor, Tag = "5", Checked = false };
            // Unit index 5, shown in table column 7 and mapped to grid column 7.
            rBtnHigh_6.CheckedChanged += new System.EventHandler(rbActiveHigh_CheckedChanged);

            // Radio Button Low - UNIT 5
            rBtnLow_6 = new RadioButton() { Location = new Point(8, 40), AutoSize = true, BackColor = clrEnableColor, Tag = "5", Checked = true };
            rBtnLow_6.CheckedChanged += new System.EventHandler(rbActiveLow_CheckedChanged);

            {
                Panel pnl = new Panel() { Dock = DockStyle.Fill, BackColor = clrEnableColor };
                pnl.Controls.Add(rBtnHigh_6);
                pnl.Controls.Add(rBtnLow_6);
                pnl.Margin = new Padding(0, 0, 0, 0);
                tableLayoutPanel1.Controls.Add(pnl, 7, 8);
                tableLayoutPanel1.SetRowSpan(pnl, 2);
            }
            #endregion
        }

        private void tableLayoutPanel1_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
            if (e.Column == 8 && e.Row > 1)
            {
                e.Graphics.FillRectangle(Brushes.White, e.CellBounds);
            }
        }

        #endregion

        #region Radio Button - Value Changed Events
        /// <summary>
        /// Radio Button - High - Value Changed Event
        /// </summary>
        private void rbActiveHigh_CheckedChanged(object sender, EventArgs e)
        {
            // Changes made by code during loading are not written back.
            if (loading)
            {
                return;
            }
            RadioButton rb = sender as RadioButton;
            if (rb == null)
            {
                return;
            }
            // One click can raise CheckedChanged on both buttons of a pair. Each write rebuilds
            // the value from the current grid and radio state rather than from the event. For
            // example, Tag "3" maps to grid column 5.
            SetParameterValue(dataGridBase1, System.Convert.ToInt16(rb.Tag) + 2);
        }  

        /// <summary>
        /// Radio Button - Low - Value Changed event
        /// </summary>
        private void rbActiveLow_CheckedChanged(object sender, EventArgs e)
        {
            if (loading)
            {
                return;
            }
            RadioButton rb = sender as RadioButton;
            if (rb == null)
            {
                return;
            }
            // Same mapping as the High handler. GetActiveState reads only the High button, so the
            // Low button's state matters only through it.
            SetParameterValue(dataGridBase1, System.Convert.ToInt16(rb.Tag) + 2);
        }

        #endregion

        #region Radio Button - Methods 
        /// <summary>
        /// Get the checked value of the radio button - Method
        /// </summary>
        /// <param name="iRowIndex"></param> Radio button index
        /// <returns></returns>
        private Boolean GetActiveState(int iRowIndex)
        {
            // The index is the unit index 0–5, grid column minus 2. An index outside that range,
            // or a button not yet created, reads as false, meaning active low.
            Boolean bState = false;
            RadioButton r = null;
            switch (iRowIndex)
            {
                case 0:
                    r = rBtnHigh_1;
                    break;
                case 1:
                    r = rBtnHigh_2;
                    break;
                case 2:
                    r = rBtnHigh_3;
                    break;
                case 3:
                    r = rBtnHigh_4;
                    break;
                case 4:
                    r = rBtnHigh_5;
                    break;
                case 5:
                    r = rBtnHigh_6;
                    break;

            }
            if (r != null)
            {
                bState = r.Checked;
            }

            return bState;
        }

        /// <summary>
        /// Set the checked values to the radio buttons - Method
        /// </summary>
        /// <param name="iColumnIndex"></param> The datagrid column index (to get the radio button index)
        /// <param name="bValue"></param> The value to check or uncheck the radio buttons
        private void SetActiveState(int iColumnIndex, Boolean bValue)
        {
            // Sets both buttons explicitly. Each assignment can raise CheckedChanged, and both
            // callers run with loading set, so no parameter is written. Indexes outside 0–5 change
            // nothing.
            RadioButton rbH = null;
            RadioButton rbL = null;
            switch (iColumnIndex)
            {
                case 0:
                    rbH = rBtnHigh_1;
                    rbL = rBtnLow_1;
                    break;
                case 1:
                    rbH = rBtnHigh_2;
                    rbL = rBtnLow_2;
                    break;
                case 2:
                    rbH = rBtnHigh_3;
                    rbL = rBtnLow_3;
                    break;
                case 3:
                    rbH = rBtnHigh_4;
                    rbL = rBtnLow_4;
                    break;
                case 4:
                    rbH = rBtnHigh_5;
                    rbL = rBtnLow_5;
                    break;
                case 5:
                    rbH = rBtnHigh_6;
                    rbL = rBtnLow_6;
                    break;

            }


            if (bValue)
            {
                if (rbH != null && rbL != null)
                {
                    rbH.Checked = true;
                    rbL.Checked = false;
                }

            }
            else
            {
                if (rbH != null && rbL != null)
                {
                    rbH.Checked = false;
                    rbL.Checked = true;
                }


            }

        }
        #endregion

        /// <summary>
        /// Locks the project.
        /// </summary>
        internal void LockProject(Boolean bLockProject)
        {
            // Locked: the overlay panel fills the control and is brought in front of the table so
            // the editors are covered, and the tandem label is hidden.
            if (bLockProject)
            {
                lblLockGUI.Visible = true;
                lblTandem.Visible = false;

                pnlLockGUI.Visible = true;
                pnlLockGUI.Dock = DockStyle.Fill;
                pnlLockGUI.BringToFront();
               

            }
            else
            {
                // Unlocked: the overlay is hidden and undocked. The tandem label reappears only
                // for tandem devices; otherwise it keeps its current visibility.
                lblLockGUI.Visible = false;
                pnlLockGUI.Visible = false;
                pnlLockGUI.Dock = DockStyle.None;
                if (SelectedDeviceType == MachineSystem.XART8L_Tandem ||
                    SelectedDeviceType == MachineSystem.XART8D_Tandem || SelectedDeviceType == MachineSystem.XART12D_Tandem)
                {
                    // Show label only the device is Tandem
                    lblTandem.Visible = true;
                }
            }

            // Pre-launch mode overrides both branches and always hides the tandem label.
            if (bIsPreLaunch)
            {
                lblTandem.Visible = false;
               
            }

        }

        /// <summary>
        /// Loads the default values.
        /// </summary>
        internal void LoadDefaultValues()
        {
            // Any exception, such as a value outside Int16 range in Convert.ToInt16, stops
            // processing of the remaining columns. The catch still clears loading, so radio events
            // resume.
            try
            {
                loading = true;
                // Starts from an empty grid and all-low radios, so columns without data show
                // nothing selected.
                ClearSelection();
                foreach (DataGridViewColumn column in dataGridBase1.Columns)
                {
                    // Only columns 2–7 carry parameter names from AssignParameterId, so the label
                    // and icon columns are skipped.
                    if (column.Tag != null && column.Tag.ToString().Length > 0)
                    {
                        // parameterData is a field shared with SetParameterValue. A null result
                        // skips the column and leaves it cleared.
                        DataManager.GetParameterData(column.Tag.ToString(), out parameterData);
                        if (parameterData != null)
                        {
                            int paramHandle;
                            DataManager.IParameterInfo.GetParameterHandle(column.Tag.ToString(), out paramHandle);
                            Object valueObj;
                            DataManager.IParameterValue.GetParameterValue(paramHandle, out valueObj);
                            // Unpacks the stored Int16 on a little-endian machine: byte 0 is the
                            // row code and byte 1 the active-high flag. For example, 260 gives {4,
                            // 1}, so High is checked and the row tagged "4" is marked.
                            byte[] ByteValue = BitConverter.GetBytes(System.Convert.ToInt16(valueObj));
                            // Set Check or unchecked to Radio buttons
                            SetActiveState(column.Index - 2, System.Convert.ToBoolean(ByteValue[1]));

                            // set selected cell highlighted 
                            foreach (DataGridViewRow row in dataGridBase1.Rows)
                            {
                                // A low byte of 0 matches no row tag 1–6, so the column stays
                                // unassigned. SetImage toggles, and it selects here because
                                // ClearSelection left every cell unselected.
                                if (row.Tag != null && System.Convert.ToByte(row.Tag.ToString()) == ByteValue[0])
                                {
                                    SetImage(dataGridBase1, row.Index, column.Index);
                                    break;
                                }
                            }
                        }

                    }
                }
                // Hides the tandem label again after the reload when pre-launch is on.
                if (bIsPreLaunch)
                {
                    SetPreLaunchSettings();
                }
                loading = false;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Print(ex.Message);
                loading = false;
            }
        }

        /// <summary>
        /// Sets the pre launch settings.
        /// </summary>
        private void SetPreLaunchSettings()
        {
            lblTandem.Visible = false;
        }

        /// <summary>
        /// Clears the selection.
        /// </summary>
        private void ClearSelection()
        {
            // Selected cells are image cells. Replacing each one with a fresh text box cell drops
            // the relay image, and the new cell is tagged UnSelected. Columns 0–1 hold labels and
            // icons and are skipped.
            foreach (DataGridViewColumn column in dataGridBase1.Columns)
            {
                if (column.Index >= 2)
                {
                    foreach (DataGridViewRow row in dataGridBase1.Rows)
                    {
                        if (dataGridBase1.Rows[row.Index].Cells[column.Index].Tag != null && dataGridBase1.Rows[row.Index].Cells[column.Index].Tag.Equals("Selected"))
                        {
                            dataGridBase1.Rows[row.Index].Cells[column.Index] = new DataGridViewTextBoxCell();
                            dataGridBase1.Rows[row.Index].Cells[column.Index].Tag = "UnSelected";
                        }
                    }
                }
            }

            // There are six rows and six units, so row.Index also serves as unit index 0–5 to
            // reset every pair to active low.
            foreach (DataGridViewRow row in dataGridBase1.Rows)
            {
                SetActiveState(row.Index, false);
            }

        }

        /// <summary>
        /// Sets the index of the image.
        /// </summary>
        /// <param name="GridView">The grid view.</param>
        private void SetImageIndex(DataGridView GridView)
        {
            // Row codes 1–6 are what is stored in the parameter's low byte. The writers use 0 for
            // an input with no alarm, so no row carries it.
            GridView.Rows[0].Tag = "1";
            GridView.Rows[1].Tag = "2";
            GridView.Rows[2].Tag = "3";
            GridView.Rows[3].Tag = "4";
            GridView.Rows[4].Tag = "5";
            GridView.Rows[5].Tag = "6";
        }

        /// <summary>
        /// Assigns the parameter id.
        /// </summary>
        private void AssignParameterId()
        {
            // Each input column's Tag is the parameter name that LoadDefaultValues reads and
            // SetParameterValue writes. Column 2 is input 1, through column 7 for input 6.
            dataGridBase1.Columns[2].Tag = "P_Bases_Input_1_Assignment_ID";
            dataGridBase1.Columns[3].Tag = "P_Bases_Input_2_Assignment_ID";
            dataGridBase1.Columns[4].Tag = "P_Bases_Input_3_Assignment_ID";
            dataGridBase1.Columns[5].Tag = "P_Bases_Input_4_Assignment_ID";
            dataGridBase1.Columns[6].Tag = "P_Bases_Input_5_Assignment_ID";
            dataGridBase1.Columns[7].Tag = "P_Bases_Input_6_Assignment_ID";
        }

        /// <summary>
        /// Adds the column icons.
        /// </summary>
        /// <param name="GridView">The grid view.</param>
        private void AddColumnIcons(DataGridView GridView)
        {
            // Column 1 cells are replaced with image cells holding a 23×24 copy of each alarm's
            // icon. Rows 0 and 2 share the overload icon, and rows 1 and 3 share the overwind
            // icon.
            System.Drawing.Bitmap bmpImage = new System.Drawing.Bitmap(KinosGUI.Properties.Resources.Overload, new Size(23, 24));
            DataGridViewImageCell cellImage = new DataGridViewImageCell();
            cellImage.Value = bmpImage;
            GridView.Rows[0].Cells[1] = cellImage;

            bmpImage = new System.Drawing.Bitmap(KinosGUI.Properties.Resources.Overwind, new Size(23, 24));
            cellImage = new DataGridViewImageCell();
            cellImage.Value = bmpImage;
            GridView.Rows[1].Cells[1] = cellImage;

            bmpImage = new System.Drawing.Bitmap(KinosGUI.Properties.Resources.Overload, new Size(23, 24));
            cellImage = new DataGridViewImageCell();
            cellImage.Value = bmpImage;
            GridView.Rows[2].Cells[1] = cellImage;

            bmpImage = new System.Drawing.Bitmap(KinosGUI.Properties.Resources.Overwind, new Size(23, 24));
            cellImage = new DataGridViewImageCell();
            cellImage.Value = bmpImage;
            GridView.Rows[3].Cells[1] = cellImage;

            bmpImage = new System.Drawing.Bitmap(KinosGUI.Properties.Resources.Overspeed, new Size(23, 24));
            cellImage = new DataGridViewImageCell();
            cellImage.Value = bmpImage;
            GridView.Rows[4].Cells[1] = cellImage;

            bmpImage = new System.Drawing.Bitmap(KinosGUI.Properties.Resources.Alarm_Custom, new Size(23, 24));
            cellImage = new DataGridViewImageCell();
            cellImage.Value = bmpImage;
            GridView.Rows[5].Cells[1] = cellImage;

        }

        /// <summary>
        /// Addcolumnses the specified grid view.
        /// </summary>
        /// <param name="GridView">The grid view.</param>
        private void Addcolumns(DataGridView GridView)
        {
            // ColumnCount 6 creates six columns and the two Add calls append two more, giving
            // eight. All settings below go by index, so columns 0–1 become the label and icon
            // columns whichever call created them.
            GridView.ColumnCount = 6;

            GridView.Columns.Add(new DataGridViewTextBoxColumn());
            GridView.Columns[0].Name = " ";
            GridView.Columns[0].Width = 205;
            GridView.Columns[0].ReadOnly = true;
            GridView.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;

            GridView.Columns.Add(new DataGridViewTextBoxColumn());
            GridView.Columns[1].Name = " ";
            GridView.Columns[1].Width = 41;
            GridView.Columns[1].ReadOnly = true;
            GridView.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

            // Columns 2–7 are named "1" to "6". IsAlarmAssignmentValid shows this name when an
            // alarm is already assigned to an input.
            for (int cindex = 2; cindex < 8; cindex++)
            {
                GridView.Columns[cindex].Width = width;
                GridView.Columns[cindex].SortMode = DataGridViewColumnSortMode.NotSortable;
                GridView.Columns[cindex].Name = (cindex - 1).ToString(System.Globalization.CultureInfo.InvariantCulture);
                GridView.Columns[cindex].ReadOnly = true;
            }
            // Label and icon columns keep the grey fill even when selected.
            GridView.Columns[0].DefaultCellStyle.BackColor = clrBackColor;
            GridView.Columns[0].DefaultCellStyle.SelectionBackColor = clrBackColor;

            GridView.Columns[1].DefaultCellStyle.BackColor = clrBackColor;
            GridView.Columns[1].DefaultCellStyle.SelectionBackColor = clrBackColor;

        }

        /// <summary>
        /// Adds the rows.
        /// </summary>
        /// <param name="GridView">The grid view.</param>
        private void AddRows(DataGridView GridView)
        {
            // Adds six rows, indexes 0–5, each 30 px high. Column 0 gets the alarm names that
            // IsAlarmAssignmentValid quotes in its warning.
            for (int row = 0; row <= 5; row++)
            {
                GridView.Rows.Add();
                GridView.Rows[row].Height = height;
            }

            GridView.Rows[0].Cells[0].Value = KinosGUI.Properties.Resources.AlarmAssignment_Pre_Alarm_Overload;
            GridView.Rows[1].Cells[0].Value = KinosGUI.Properties.Resources.AlarmAssignment_Pre_Alarm_Overwind;
            GridView.Rows[2].Cells[0].Value = KinosGUI.Properties.Resources.AlarmAssignment_Alarm_Overloaded;
            GridView.Rows[3].Cells[0].Value = KinosGUI.Properties.Resources.AlarmAssignment_Alarm_Overwind;
            GridView.Rows[4].Cells[0].Value = KinosGUI.Properties.Resources.AlarmAssignment_Ararm_Overspeed;
            GridView.Rows[5].Cells[0].Value = KinosGUI.Properties.Resources.AlarmAssignment_Ararm_Custom;
        }

        /// <summary>
        /// Handles the CellClick event of the dataGridBase1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void dataGridBase1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row beyond the grid, header clicks reported as -1, and the label and icon columns
            // 0–1 do nothing.
            if (e.RowIndex >= dataGridBase1.RowCount)
            {
                return;
            }

            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            if (e.ColumnIndex < 2)
            {
                return;
            }
            string strMessage;
            // A second assignment in the same row or column is refused with a warning, and the
            // selection and parameter stay unchanged.
            if (!IsAlarmAssignmentValid(dataGridBase1, e.RowIndex, e.ColumnIndex, out strMessage))
            {
                DataManager.DtmFormControlObject.RuntimeInterface.ErrorOutput(strMessage, Properties.Resources.Dialog_Title_Warning, 0, 48);
                dataGridBase1.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = true;
                return;
            }
            // SetImage must run first. It flips the cell's tag, and SetParameterValue reads that
            // tag to choose between the row code and 0.
            SetImage(sender, e.RowIndex, e.ColumnIndex);
            SetParameterValue(dataGridBase1, e.RowIndex, e.ColumnIndex);

        }



        /// <summary>
        /// Sets the parameter value.
        /// </summary>
        /// <param name="dataGrid">The data grid.</param>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="columnIndex">Index of the column.</param>
        private void SetParameterValue(DataGridView dataGrid, int rowIndex, int columnIndex)
        {
            // Encodes one input column after a click. The low byte is the row code when the
            // clicked cell is now selected, otherwise 0, and the high byte is 1 for active high.
            // For example, selecting row 5 (code "6") with Low checked gives {6, 0}, sent as "6".
            // Clearing it with High checked gives {0, 1}, sent as "256".
            byte[] ByteValue = new byte[2];

            if (dataGrid.Rows[rowIndex].Cells[columnIndex].Tag != null && dataGrid.Rows[rowIndex].Cells[columnIndex].Tag.Equals("Selected"))
            {

                ByteValue[0] = Convert.ToByte(dataGrid.Rows[rowIndex].Tag.ToString());
                ByteValue[1] = Convert.ToByte(GetActiveState(columnIndex - 2));
            }
            else
            {
                ByteValue[0] = 0;
                ByteValue[1] = Convert.ToByte(GetActiveState(columnIndex - 2));
            }



            // BitConverter uses the machine's byte order. On little-endian the row code is the low
            // byte, matching how LoadDefaultValues unpacks it.
            Int16 i16Value = BitConverter.ToInt16(ByteValue, 0);
            // Overwrites the shared parameterData field with the column's parameter, then sends
            // the value as an invariant-culture decimal string.
            DataManager.GetParameterData(dataGrid.Columns[columnIndex].Tag.ToString(), out parameterData);
            parameterData.SetControlString(i16Value.ToString(System.Globalization.CultureInfo.InvariantCulture));

        }

        /// <summary>
        /// Sets the parameter value.
        /// </summary>
        /// <param name="dataGrid">The data grid.</param>
        /// <param name="columnIndex">Index of the column.</param>
        private void SetParameterValue(DataGridView dataGrid, int columnIndex)
        {
            // Used by the radio handlers, which know only the column. It scans for the first
            // selected cell; if none is found, byte 0 stays 0 from array initialization.
            byte[] ByteValue = new byte[2];
            int rindex;


            for (rindex = 0; rindex < dataGridBase1.RowCount; rindex++)
            {
                if (dataGrid.Rows[rindex].Cells[columnIndex].Tag != null && dataGrid.Rows[rindex].Cells[columnIndex].Tag.Equals("Selected"))
                {
                    ByteValue[0] = Convert.ToByte(dataGrid.Rows[rindex].Tag.ToString());
                    break;
                }
            }

            ByteValue[1] = Convert.ToByte(GetActiveState(columnIndex - 2));
            Int16 i16Value = BitConverter.ToInt16(ByteValue, 0);
            DataManager.GetParameterData(dataGrid.Columns[columnIndex].Tag.ToString(), out parameterData);
            parameterData.SetControlString(i16Value.ToString(System.Globalization.CultureInfo.InvariantCulture));

        }

        /// <summary>
        /// Determines whether [is alarm assignment valid] [the specified data grid].
        /// </summary>
        /// <param name="dataGrid">The data grid.</param>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="columnIndex">Index of the column.</param>
        /// <param name="strMessage">The STR message.</param>
        /// <returns></returns>
        private bool IsAlarmAssignmentValid(DataGridView dataGrid, int rowIndex, int columnIndex, out string strMessage)
        {
            // Keeps at most one alarm per input column and one input per alarm row.
            strMessage = "";

            // Clicking an already selected cell is always allowed, so the user can clear it.
            if (dataGrid.Rows[rowIndex].Cells[columnIndex].Tag != null && dataGrid.Rows[rowIndex].Cells[columnIndex].Tag.Equals("Selected"))
            {
                return true;
            }

            // Another row is already selected in this column, so the input is taken; the message
            // names that alarm from column 0.
            foreach (DataGridViewRow row in dataGrid.Rows)
            {
                if (row.Cells[columnIndex].Tag != null && row.Cells[columnIndex].Tag.Equals("Selected"))
                {
                    strMessage = Properties.Resources.AlarmAssignment_Input_Assigned + ": " + row.Cells[0].Value;
                    return false;
                }

            }

            // Another column is already selected in this row, so the alarm is taken; the message
            // names that input by its column Name, "1" to "6".
            foreach (DataGridViewColumn column in dataGrid.Columns)
            {
                if (dataGrid.Rows[rowIndex].Cells[column.Index].Tag != null && dataGrid.Rows[rowIndex].Cells[column.Index].Tag.Equals("Selected"))
                {

                    strMessage = Properties.Resources.AlarmAssignment_Alarm_Already_Assigned + ": " + column.Name;
                    return false;

                }
            }

            return true;

        }

        /// <summary>
        /// Sets the image.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="columnindex">The columnindex.</param>
        private void SetImage(object sender, int rowIndex, int columnindex)
        {
            // Toggles one cell. The cell object is replaced each time, so the tag that holds
            // selection state is set on the new cell after the assignment.
            DataGridView dataGrid = sender as DataGridView;
            if (dataGrid == null)
            {
                return;
            }

            if (dataGrid.Rows[rowIndex].Cells[columnindex].Tag != null && dataGrid.Rows[rowIndex].Cells[columnindex].Tag.Equals("Selected"))
            {
                // Deselect: a plain read-only text cell tagged UnSelected takes its place.
                dataGrid.Rows[rowIndex].Cells[columnindex] = new DataGridViewTextBoxCell();
                dataGrid.Rows[rowIndex].Cells[columnindex].ReadOnly = true;
                dataGrid.Rows[rowIndex].Cells[columnindex].Tag = "UnSelected";
                return;
            }

            // Select: a 23×24 RelayOn image cell tagged Selected takes its place.
            DataGridViewImageCell cellImage = new DataGridViewImageCell();
            cellImage.Value = new System.Drawing.Bitmap(KinosGUI.Properties.Resources.RelayOn, new Size(23, 24));
            dataGrid.Rows[rowIndex].Cells[columnindex] = cellImage;
            dataGrid.Rows[rowIndex].Cells[columnindex].Tag = "Selected";


        }

        /// <summary>
        /// Updates only the stored type and the tandem label. The picture, enabled state and lock
        /// overlay keep their earlier state until InitializeControls or EnableDtmFormControl run
        /// again.
        /// </summary>
        internal void DeviceTypeChanged(MachineSystem machineType)
        {
            SelectedDeviceType = machineType;
            SetLabelStatus(machineType);
        }

        /// <summary>
        /// The tandem label shows for the three tandem types and is hidden otherwise; LockProject
        /// and pre-launch mode can hide it again afterwards.
        /// </summary>
        private void SetLabelStatus(MachineSystem machineType)
        {
            switch (machineType)
            {
                case MachineSystem.XART8L_Tandem:
                case MachineSystem.XART8D_Tandem:
                case MachineSystem.XART12D_Tandem:
                    lblTandem.Visible = true;
                    break;
                default:
                    lblTandem.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Enables the DTM form control.
        /// </summary>
        internal void EnableDtmFormControl(bool enabled)
        {
            // NONE and XART8L_Tandem force read-only whatever value enabled has.
            if (SelectedDeviceType == MachineSystem.NONE || SelectedDeviceType == MachineSystem.XART8L_Tandem)
            {
                dataGridBase1.Enabled = false;
                tableLayoutPanel1.Enabled = false;
                return;
            }
            dataGridBase1.Enabled = enabled;
            tableLayoutPanel1.Enabled = enabled;
        }

        

        /// <summary>
        /// Attaching this handler, even empty, stops DataGridView from showing its default error
        /// dialog for any data error the grid raises.
        /// </summary>
        private void dataGridBase1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only if it exists; base.Dispose takes care of the child
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the designer controls and applies localized layout from the resource file
        /// between the BeginInit/EndInit and Suspend/ResumeLayout pairs. The grid is added to this
        /// control here and later moved into the table by InitTableLayoutPanel.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmAssignment));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridBase1 = new System.Windows.Forms.DataGridView();
            this.lblTandem = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlLockGUI = new System.Windows.Forms.Panel();
            this.lblLockGUI = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridBase1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.pnlLockGUI.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridBase1
            // 
            this.dataGridBase1.AllowUserToAddRows = false;
            this.dataGridBase1.AllowUserToDeleteRows = false;
            this.dataGridBase1.AllowUserToResizeColumns = false;
            this.dataGridBase1.AllowUserToResizeRows = false;
            this.dataGridBase1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridBase1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridBase1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridBase1.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.dataGridBase1, "dataGridBase1");
            this.dataGridBase1.MultiSelect = false;
            this.dataGridBase1.Name = "dataGridBase1";
            this.dataGridBase1.RowHeadersVisible = false;
            this.dataGridBase1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridBase1.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridBase1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridBase1_CellClick);
            this.dataGridBase1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridBase1_DataError);
            // 
            // lblTandem
            // 
            resources.ApplyResources(this.lblTandem, "lblTandem");
            this.lblTandem.Name = "lblTandem";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.pnlLockGUI);
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Controls.Add(this.lblTandem);
            this.panel1.Name = "panel1";
            // 
            // pnlLockGUI
            // 
            this.pnlLockGUI.Controls.Add(this.lblLockGUI);
            resources.ApplyResources(this.pnlLockGUI, "pnlLockGUI");
            this.pnlLockGUI.Name = "pnlLockGUI";
            // 
            // lblLockGUI
            // 
            this.lblLockGUI.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblLockGUI, "lblLockGUI");
            this.lblLockGUI.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblLockGUI.Name = "lblLockGUI";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // AlarmAssignment
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dataGridBase1);
            resources.ApplyResources(this, "$this");
            this.Name = "AlarmAssignment";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridBase1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlLockGUI.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
