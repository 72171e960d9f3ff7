/*
 * Shows a parameter with a fixed set of values as a labelled drop-down list. Entries are loaded
 * once from the parameter's enumeration and split into stored values and shown texts. A choice
 * maps back by index to its stored value, which then goes through CommitValue in the base class.
 */
namespace JaldeMex.DtmGuiLibrary
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// A bound combo box over the enumeration of its parameter: label | combo box | status icon.
    /// The selection stores the value of the chosen entry.
    /// </summary>
    public class dcComboBoxLabel : dc
    {
        #region Fields

        private readonly Label label;
        private readonly ComboBox comboBox;
        private readonly dci icon;
        /// <summary>
        /// Stored values, index-aligned with the combo box items. It stays empty until an
        /// enumeration is found, and that emptiness is what limits loading to a single time.
        /// </summary>
        private string[] values = new string[0];
        /// <summary>
        /// Set while UpdateValue moves the selection, so the SelectedIndexChanged that raises is
        /// not committed back.
        /// </summary>
        private bool updating;

        #endregion

        #region Constructor

        public dcComboBoxLabel()
        {
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 1 };
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            label = new Label { Dock = DockStyle.Fill, Margin = new Padding(0), AutoEllipsis = true, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
            comboBox = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
            icon = new dci { Dock = DockStyle.Fill, Name = "dci1" };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 21F));
            table.Controls.Add(label, 0, 0);
            table.Controls.Add(comboBox, 1, 0);
            table.Controls.Add(icon, 2, 0);
            Controls.Add(table);
            // Hooks this icon into the base class, so its state changes also mark or clear the
            // invalid state of the parameter.
            IconStatus = icon;
            comboBox.SelectedIndexChanged += new EventHandler(comboBox_SelectedIndexChanged);
        }

        #endregion

        #region Properties

        public bool EnableLabel
        {
            get { return label.Visible; }
            set { label.Visible = value; }
        }

        #endregion

        #region Methods

        public override bool UpdateValue()
        {
            if (parameterData != null)
            {
                updating = true;
                if (values.Length == 0 && parameterData.Enumeration != null)
                {
                    // Each entry is split at its first '=': "1=On" stores "1" and shows "On". An
                    // entry without '=' is stored and shown whole.
                    values = Array.ConvertAll(parameterData.Enumeration, entry => entry.Split('=')[0]);
                    comboBox.Items.AddRange(Array.ConvertAll(parameterData.Enumeration, entry => (object)entry.Substring(entry.IndexOf('=') + 1)));
                }
                // A stored string that is not among the values gives -1, which clears the
                // selection.
                comboBox.SelectedIndex = Array.IndexOf(values, parameterData.GetControlString());
                updating = false;
            }
            return base.UpdateValue();
        }

        protected override void SetLabelText(string text)
        {
            label.Text = text;
        }

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Commits the stored value, not the shown text. The -1 of a cleared selection is
            // skipped.
            if (!updating && comboBox.SelectedIndex >= 0)
                CommitValue(values[comboBox.SelectedIndex]);
        }

        #endregion
    }
}
