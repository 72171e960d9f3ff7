/*
 * Shows a parameter as editable text, with a label, a unit and the status icon in one table row.
 * UpdateValue copies the stored string into the box under the updating flag. The box sends its
 * text through CommitValue when it is left, when Enter is pressed, or when the text changes while
 * the box has no focus. Each width property swaps in a new ColumnStyle.
 */
namespace JaldeMex.DtmGuiLibrary
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// A bound text box: label | text box | unit | status icon in one row.
    /// </summary>
    public class dcTextBox : dc
    {
        #region Fields

        /// <summary>
        /// Public: text written to it while it has no focus is committed at once through
        /// TextChanged.
        /// </summary>
        public TextBox dscTextBox1;
        private readonly TableLayoutPanel table;
        private readonly Label label;
        private readonly Label unit;
        private readonly dci icon;
        /// <summary>
        /// Set while UpdateValue writes the text, so the TextChanged that raises is not committed
        /// back.
        /// </summary>
        private bool updating;

        #endregion

        #region Constructor

        public dcTextBox()
        {
            table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 4, RowCount = 1 };
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            label = new Label { Dock = DockStyle.Fill, Margin = new Padding(0), AutoEllipsis = true, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
            dscTextBox1 = new TextBox { Dock = DockStyle.Fill };
            unit = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
            icon = new dci { Dock = DockStyle.Fill, Name = "dci1" };
            // All four columns start at 0 percent. The next lines give the text box 100 percent
            // and the icon a fixed 21 pixels, so label and unit take no width until LabelWidth or
            // UnitWidth is set.
            for (int i = 0; i < 4; i++)
            {
                table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 0F));
            }
            table.ColumnStyles[1] = new ColumnStyle(SizeType.Percent, 100F);
            table.ColumnStyles[3] = new ColumnStyle(SizeType.Absolute, 21F);
            table.Controls.Add(label, 0, 0);
            table.Controls.Add(dscTextBox1, 1, 0);
            table.Controls.Add(unit, 2, 0);
            table.Controls.Add(icon, 3, 0);
            Controls.Add(table);
            IconStatus = icon;
            dscTextBox1.TextChanged += new EventHandler(dscTextBox1_TextChanged);
            dscTextBox1.Leave += new EventHandler(dscTextBox1_Leave);
            dscTextBox1.KeyDown += new KeyEventHandler(dscTextBox1_KeyDown);
        }

        #endregion

        #region Properties

        public ColumnStyle ColumnStyleLabel
        {
            get { return table.ColumnStyles[0]; }
            // Only the size type and width are copied, into a new style held by the table.
            set { table.ColumnStyles[0] = new ColumnStyle(value.SizeType, value.Width); }
        }

        public bool EnableLabel
        {
            get { return label.Visible; }
            set { label.Visible = value; }
        }

        public bool EnableTextBox
        {
            get { return dscTextBox1.Enabled; }
            set { dscTextBox1.Enabled = value; }
        }

        public bool EnableUnit
        {
            get { return unit.Visible; }
            set { unit.Visible = value; }
        }

        public float IconWidth
        {
            get { return table.ColumnStyles[3].Width; }
            set { table.ColumnStyles[3] = new ColumnStyle(SizeType.Absolute, value); }
        }

        public float LabelWidth
        {
            get { return table.ColumnStyles[0].Width; }
            // Keeps the size type of the label column, so after ColumnStyleLabel made it absolute
            // the width counts in pixels.
            set { table.ColumnStyles[0] = new ColumnStyle(table.ColumnStyles[0].SizeType, value); }
        }

        public float TextBoxWidth
        {
            get { return table.ColumnStyles[1].Width; }
            set { table.ColumnStyles[1] = new ColumnStyle(SizeType.Percent, value); }
        }

        public float UnitWidth
        {
            get { return table.ColumnStyles[2].Width; }
            // Percent columns share the width left after the icon: with the label at 0,
            // TextBoxWidth 100 and UnitWidth 25, the unit gets 25/125, a fifth.
            set { table.ColumnStyles[2] = new ColumnStyle(SizeType.Percent, value); }
        }

        public bool Multiline
        {
            get { return dscTextBox1.Multiline; }
            set { dscTextBox1.Multiline = value; }
        }

        public bool ReadOnly
        {
            get { return dscTextBox1.ReadOnly; }
            set { dscTextBox1.ReadOnly = value; }
        }

        public ScrollBars ScrollBars
        {
            get { return dscTextBox1.ScrollBars; }
            set { dscTextBox1.ScrollBars = value; }
        }

        #endregion

        #region Methods

        public override bool UpdateValue()
        {
            // A refused value leaves an override on the parameter. Skipping the copy then keeps
            // the rejected text in the box for the user to correct.
            if (parameterData != null && parameterData.StatesOverride == null)
            {
                updating = true;
                dscTextBox1.Text = parameterData.GetControlString();
                updating = false;
            }
            return base.UpdateValue();
        }

        protected override void SetLabelText(string text)
        {
            label.Text = text;
        }

        /// <summary>A text set in code is committed at once; a typed one when the box is left or Enter is pressed.</summary>
        private void dscTextBox1_TextChanged(object sender, EventArgs e)
        {
            // While the user types, the box has focus, so keystrokes are not committed one by one.
            // Those edits wait for Leave or Enter.
            if (!updating && !dscTextBox1.Focused)
                CommitValue(dscTextBox1.Text);
        }

        private void dscTextBox1_Leave(object sender, EventArgs e)
        {
            // Commits even unchanged text, so leaving the box runs the checks again.
            if (!updating)
                CommitValue(dscTextBox1.Text);
        }

        private void dscTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter commits at once without leaving the box.
            if (e.KeyCode == Keys.Enter)
                CommitValue(dscTextBox1.Text);
        }

        #endregion
    }
}
