/*
 * Shows and edits an interlock matrix of remote buttons, where each grid row and each button
 * column stands for one button and a marked cell means the two buttons are interlocked. GenerateUI
 * reads an embedded XML resource to build the columns and rows, and gives each row's Tag a
 * parameter ID. LoadDefaultValues reads that parameter's value as a bitmask and puts an interlock
 * image in the column named after each set bit. A click toggles a cell and its mirror across the
 * diagonal, then writes both affected rows back as 32-bit masks through SetParameterValue.
 * InitializeControls fixes the call order; imageSize, rowHeader and parameterData are the state
 * the steps share.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Globalization;
using JaldeMex.DtmGuiLibrary;
using System.Xml;
using System.Collections.Generic;
using System.Reflection;
using KinosGUI.Helpers;

namespace KinosGUI
{
  public class InterLockingAssignment : DtmControl
  {
    /// <summary>
    /// Size of the interlock image drawn in a matrix cell. It is derived from a real cell, so it is
    /// only valid after InitializeControls has built the grid.
    /// </summary>
    private Size imageSize;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.DataGridView dataGridView1;
    private System.Windows.Forms.Panel pnlFill;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Label lblLockGUI;
    /// <summary>
    /// Overlay panel that LockProject docks over the whole control to hide the grid while the
    /// project is locked.
    /// </summary>
    private System.Windows.Forms.Panel pnlLockGUI;
    /// <summary>
    /// Gray used for the button-name column, the diagonal cells and disabled rows.
    /// </summary>
    readonly System.Drawing.Color clrBackColor = System.Drawing.Color.LightGray;
    /// <summary>
    /// White used as the normal cell color. DisableRow restores it when a row is re-enabled.
    /// </summary>
    readonly System.Drawing.Color clrEnableColor = System.Drawing.Color.White;
    /// <summary>
    /// Maps a grid row index to its remote button text. Both the click and mouse-enter handlers
    /// read it to build cell tooltips. AddRows fills it.
    /// </summary>
    readonly Dictionary<int, String> rowHeader = new Dictionary<int, string>();
    /// <summary>
    /// Get or Set Selected Device Type
    /// </summary>
    public MachineSystem SelectedDeviceType { get; set; }

    /// <summary>
    /// Get or set the project locked state
    /// </summary>
    public bool IsProjectLocked { get; set; }
    /// <summary>
    /// Constructor
    /// </summary>
    public InterLockingAssignment()
    {
      // The designer creates dataGridView1, so the grid only exists after this call and can then
      // be handed to GridCellReplacement.ReplaceOnSet.
      InitializeComponent();
      GridCellReplacement.ReplaceOnSet(dataGridView1);
    }

    /// <summary>
    /// Initialize dtm Controls
    /// </summary>
    public void InitializeControls()
    {
      // Positions the lock message inside pnlLockGUI, which LockProject shows or hides.
      this.lblLockGUI.Location = new System.Drawing.Point(10, 100);
      // The steps below depend on each other: GenerateUI must create rows and columns before the
      // row images are set and before imageSize is read from a cell. imageSize must be set before
      // LoadDefaultValues creates interlock bitmaps. If any step throws, the rest of the sequence
      // is skipped.
      try
      {
        // GenerateUI later sets DefaultCellStyle.BackColor to clrEnableColor, so this Control
        // color does not remain the final default.
        this.dataGridView1.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
        this.dataGridView1.AllowUserToAddRows = false;
        // Picks the button-label picture that matches the device type. Any other type leaves
        // pictureBox1 unchanged.
        switch (this.SelectedDeviceType)
        {
          case MachineSystem.XART8L_Single:
          case MachineSystem.XART8L_Tandem:
            this.pictureBox1.Image = Properties.Resources.XART8L_Button_Label;
            break;
          case MachineSystem.XART8D_Single:
          case MachineSystem.XART8D_Tandem:
            this.pictureBox1.Image = Properties.Resources.XART8D_Button_Label;
            break;
          case MachineSystem.XART12D_Single:
          case MachineSystem.XART12D_Tandem:
            this.pictureBox1.Image = Properties.Resources.XART12D_Button_Label;
            break;
          default:
            break;
        }
        // DoubleBuffered is a protected member of Control, so reflection with NonPublic is needed
        // to set it on the grid from outside.
        PropertyInfo pi = typeof(Control).GetProperty("DoubleBuffered",
                                                    BindingFlags.Instance | BindingFlags.NonPublic);
        pi.SetValue(this.dataGridView1, true, null);
        GenerateUI(SelectedDeviceType);
        SetImagesToButtonNameRow();
        // Cell 3 of row 0 serves as the reference size, minus 6 pixels on each side, so the image
        // fits inside the cell borders. Example: a 25x25 cell gives a 19x19 image.
        this.imageSize.Width = this.dataGridView1.Rows[0].Cells[3].Size.Width - 6;
        this.imageSize.Height = this.dataGridView1.Rows[0].Cells[3].Size.Height - 6;
        this.LoadDefaultValues();
        this.InitForDeviceModel();
        // The grid can be edited only while the DTM form is not online.
        this.EnableDtmFormControl(!this.DataManager.DtmFormControlObject.IsOnline);
        this.LockProject(IsProjectLocked);
      }
      catch (Exception Exp)
      {
      }
    }
    /// <summary>
    /// Sets the Images to Button name Row
    /// </summary>
    private void SetImagesToButtonNameRow()
    {
      // Puts one fixed-size label image into column 0 of each row, in a fixed order. Rows 0 to 15
      // always get one, so the grid must already have at least 16 rows.
      Size imageNameSize = new Size(62, 23);
      DataGridViewImageCell imgCell = new DataGridViewImageCell();
      System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(Properties.Resources._1_Hori, imageNameSize);
      imgCell.Value = bmp;
      dataGridView1.Rows[0].Cells[0] = imgCell;

      imgCell = new DataGridViewImageCell();
      bmp = new System.Drawing.Bitmap(Properties.Resources._1H_Hori, imageNameSize);
      imgCell.Value = bmp;
      dataGridView1.Rows[1].Cells[0] = imgCell;

      imgCell = new DataGridViewImageCell();
      bmp = new System.Drawing.Bitmap(Properties.Resources._2_Hori, imageNameSize);
      imgCell.Value = bmp;
      dataGridView1.Rows[2].Cells[0] = imgCell;

      imgCell = new DataGridViewImageCell();
      bmp = new System.Drawing.Bitmap(Properties.Resources._2H_Hori, imageNameSize);
      imgCell.Value = bmp;
      dataGridView1.Rows[3].Cells[0] = imgCell;

      imgCell = new DataGridViewImageCell();
      bmp = new System.Drawing.Bitmap(Properties.Resources._3_Hori, imageNameSize);
      imgCell.Value = bmp;
      dataGridView1.Rows[4].Cells[0] = imgCell;

      imgCell = new DataGridViewImageCell();
      bmp = new System.Drawing.Bitmap(Properties.Resources._3H_Hori, imageNameSize);
      imgCell.Value = bmp;
      dataGridView1.Rows[5].Cells[0] = imgCell;

      imgCell = new DataGridViewImageCell();
      bmp = new System.Drawing.Bitmap(Properties.Resources._4_Hori, imageNameSize);
      imgCell.Value = bmp;
      dataGridView1.Rows[6].Cells[0] = imgCell;

      imgCell = new DataGridViewImageCell();
      bmp = new System.Drawing.Bitmap(Properties.Resources._4H_Hori, imageNameSize);
      imgCell.Value = bmp;
      dataGridView1.Rows[7].Cells[0] = imgCell;

      imgCell = new DataGridViewImageCell();
      bmp = new System.Drawing.Bitmap(Properties.Resources._5_Hori, imageNameSize);
      imgCell.Value = bmp;
      dataGridView1.Rows[8].Cells[0] = imgCell;

      imgCell = new DataGridViewImageCell();
      bmp = new System.Drawing.Bitmap(Properties.Resources._5_7_Hori, imageNameSize);
      imgCell.Value = bmp;
      dataGridView1.Rows[9].Cells[0] = imgCell;

      imgCell = new DataGridViewImageCell();
      bmp = new System.Drawing.Bitmap(Properties.Resources._6_Hori, imageNameSize);
      imgCell.Value = bmp;
      dataGridView1.Rows[10].Cells[0] = imgCell;

      imgCell = new DataGridViewImageCell();
      bmp = new System.Drawing.Bitmap(Properties.Resources._6_7_Hori, imageNameSize);
      imgCell.Value = bmp;
      dataGridView1.Rows[11].Cells[0] = imgCell;

      imgCell = new DataGridViewImageCell();
      bmp = new System.Drawing.Bitmap(Properties.Resources._10_Hori, imageNameSize);
      imgCell.Value = bmp;
      dataGridView1.Rows[12].Cells[0] = imgCell;

      imgCell = new DataGridViewImageCell();
      bmp = new System.Drawing.Bitmap(Properties.Resources._10_7_Hori, imageNameSize);
      imgCell.Value = bmp;
      dataGridView1.Rows[13].Cells[0] = imgCell;

      imgCell = new DataGridViewImageCell();
      bmp = new System.Drawing.Bitmap(Properties.Resources._11_Hori, imageNameSize);
      imgCell.Value = bmp;
      dataGridView1.Rows[14].Cells[0] = imgCell;

      imgCell = new DataGridViewImageCell();
      bmp = new System.Drawing.Bitmap(Properties.Resources._11_7_Hori, imageNameSize);
      imgCell.Value = bmp;
      dataGridView1.Rows[15].Cells[0] = imgCell;
      //if device is XAT8, buttons 12 to 15 are not used.
      if (SelectedDeviceType == MachineSystem.XART12D_Single || SelectedDeviceType == MachineSystem.XART12D_Tandem)
      {
        imgCell = new DataGridViewImageCell();
        bmp = new System.Drawing.Bitmap(Properties.Resources._12_Hori, imageNameSize);
        imgCell.Value = bmp;
        dataGridView1.Rows[16].Cells[0] = imgCell;

        imgCell = new DataGridViewImageCell();
        bmp = new System.Drawing.Bitmap(Properties.Resources._12_7_Hori, imageNameSize);
        imgCell.Value = bmp;
        dataGridView1.Rows[17].Cells[0] = imgCell;

        imgCell = new DataGridViewImageCell();
        bmp = new System.Drawing.Bitmap(Properties.Resources._13_Hori, imageNameSize);
        imgCell.Value = bmp;
        dataGridView1.Rows[18].Cells[0] = imgCell;

        imgCell = new DataGridViewImageCell();
        bmp = new System.Drawing.Bitmap(Properties.Resources._13_7_Hori, imageNameSize);
        imgCell.Value = bmp;
        dataGridView1.Rows[19].Cells[0] = imgCell;

        imgCell = new DataGridViewImageCell();
        bmp = new System.Drawing.Bitmap(Properties.Resources._14_Hori, imageNameSize);
        imgCell.Value = bmp;
        dataGridView1.Rows[20].Cells[0] = imgCell;

        imgCell = new DataGridViewImageCell();
        bmp = new System.Drawing.Bitmap(Properties.Resources._14_7_Hori, imageNameSize);
        imgCell.Value = bmp;
        dataGridView1.Rows[21].Cells[0] = imgCell;

        imgCell = new DataGridViewImageCell();
        bmp = new System.Drawing.Bitmap(Properties.Resources._15_Hori, imageNameSize);
        imgCell.Value = bmp;
        dataGridView1.Rows[22].Cells[0] = imgCell;

        imgCell = new DataGridViewImageCell();
        bmp = new System.Drawing.Bitmap(Properties.Resources._15_7_Hori, imageNameSize);
        imgCell.Value = bmp;
        dataGridView1.Rows[23].Cells[0] = imgCell;
      }
    }

    /// <summary>
    /// locks the project
    /// </summary>
    /// <param name="bLockProject">bool ,true-lock, false -no lock</param>
    internal void LockProject(bool bLockProject)
    {
      // Docking the panel to Fill and bringing it to the front covers the grid and header strip,
      // so they cannot be clicked. Unlocking hides the panel and undocks it.
      if (bLockProject)
      {
        this.lblLockGUI.Visible = true;
        this.pnlLockGUI.Visible = true;
        this.pnlLockGUI.Dock = DockStyle.Fill;
        this.pnlLockGUI.BringToFront();
      }
      else
      {
        this.lblLockGUI.Visible = false;
        this.pnlLockGUI.Visible = false;
        this.pnlLockGUI.Dock = DockStyle.None;
      }
    }

    /// <summary>
    /// Load Default Values
    /// </summary>
    internal void LoadDefaultValues()
    {
      // Clears earlier marks first so that bits which are now zero do not keep a stale image. Then
      // it rebuilds every row whose Tag holds a parameter ID.
      try
      {
        this.ClearSelection();
        foreach (DataGridViewRow dgRow in this.dataGridView1.Rows)
        {
          if (dgRow.Tag != null && dgRow.Tag.ToString().Length > 0)
          {
            // Fills the parameterData field, which SetParameterValue also uses. Rows whose
            // parameter is not found are skipped.
            DataManager.GetParameterData(dgRow.Tag.ToString(), out this.parameterData);
            if (this.parameterData != null)
            {
              // Turns the raw value into a base-2 string with no leading zeros and pads it to one
              // digit per button column. Example: raw 10 gives "1010"; with 25 columns it becomes
              // a 24-character string ending in "1010".
              string binRep = Convert.ToString((UInt32)this.parameterData.GetRawValue(), 2);
              // Padding adds only leading zeros, so it changes the length but never which bits are
              // set.
              this.LoadImage(binRep.PadLeft(dataGridView1.Columns.Count - 1, '0'), dgRow.Index);
            }
          }
        }
      }
      catch (Exception Exp)
      {
      }
    }
    /// <summary>
    /// Clears the Selection
    /// </summary>
    private void ClearSelection()
    {
      // Only cells from column 1 onward whose Tag is "Selected" are replaced. Column 0 holds the
      // button-name images and is skipped.
      foreach (DataGridViewRow dgRow in this.dataGridView1.Rows)
      {
        foreach (DataGridViewColumn dgColumn in this.dataGridView1.Columns)
        {
          if (dgColumn.Index >= 1 && this.dataGridView1.Rows[dgRow.Index].Cells[dgColumn.Index].Tag != null && this.dataGridView1.Rows[dgRow.Index].Cells[dgColumn.Index].Tag.Equals("Selected"))
          {
            // Replacing an image cell with a new text cell removes the interlock picture. The
            // "UnSelected" Tag records the cleared state.
            this.dataGridView1.Rows[dgRow.Index].Cells[dgColumn.Index] = new DataGridViewTextBoxCell();
            this.dataGridView1.Rows[dgRow.Index].Cells[dgColumn.Index].Tag = "UnSelected";
          }
        }
      }
    }
    /// <summary>
    /// Loads the image.
    /// </summary>
    /// <param name="strValue">The string value.</param>
    /// <param name="rowIndex">Index of the row.</param>
    private void LoadImage(string strValue, int rowIndex)
    {
      try
      {
        // Walks the string from its last character, so loopCount is the bit number. Bit 0 is the
        // least significant.
        for (int loopCount = 0; loopCount < strValue.Length; loopCount++)
        {
          // Example: for "0101", loopCount 0 reads index 3 ('1') and loopCount 2 reads index 1
          // ('1'). So bits 0 and 2 are set.
          int charPos = strValue.Length - 1 - loopCount;
          if (strValue[charPos] == '1')
          {
            DataGridViewImageCell imgCell = new DataGridViewImageCell();
            imgCell.Value = new System.Drawing.Bitmap(Properties.Resources.InterLock, this.imageSize);
            // A set bit is matched to the column whose Name is that bit number, which AddColumns
            // took from the XML index attribute. The name indexer returns null when no such column
            // exists, so that bit is ignored.
            if (this.dataGridView1.Columns[loopCount.ToString(CultureInfo.InvariantCulture)] != null)
            {
              DataGridViewColumn imageColumn = this.dataGridView1.Columns[loopCount.ToString(CultureInfo.InvariantCulture)];
              if (imageColumn != null)
              {
                this.dataGridView1.Rows[rowIndex].Cells[imageColumn.Index] = imgCell;
              }
              DataGridViewColumn tagColumn = this.dataGridView1.Columns[loopCount.ToString(CultureInfo.InvariantCulture)];
              if (tagColumn != null)
              {
                // The Selected Tag is what the click handler, ClearSelection and SetParameterValue
                // read to tell a marked cell from an empty one.
                this.dataGridView1.Rows[rowIndex].Cells[tagColumn.Index].Tag = Properties.Resources.Selected;
              }
            }
          }
        }
      }
      catch (Exception Exp)
      {
      }
    }
    /// <summary>
    /// Converts BitArray to an 32- Bit num
    /// </summary>
    /// <param name="binary">BitArray Instance</param>
    /// <returns>32-Bit Number</returns>
    private int BitArrayToNumber(BitArray binary)
    {
      //Check for null and oversize arrays
      if (binary == null)
      {
        // Rejects null and any array longer than 32 bits, because the result has to fit into a
        // single int.
        throw new ArgumentNullException("binary");
      }
      if (binary.Length > 32)
      {
        throw new ArgumentException("must be at most 32 bits long");
      }

      //CopyTo 1-bits in to 32-Bit array
      var result = new int[1]; // Ints are always 32 bits
      // CopyTo packs bit i of the array into bit i of result[0]. Example: bits 0 and 3 set give 9.
      // If bit 31 is set, the result is negative.
      binary.CopyTo(result, 0);

      //Return 32-Bit num
      return result[0];
    }

    /// <summary>
    /// Cell Click Event handler 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
    {
      // Ignores header clicks, the button-name column, rows disabled by DisableRow, and diagonal
      // cells that AddRows tagged "-1".
      if (e.RowIndex < 0 || e.ColumnIndex < 0)
        return;
      if (e.ColumnIndex < 1)
        return;
      // Rows grayed out by DisableRow carry the Tag "-1".
      if (Convert.ToString(dataGridView1.Rows[e.RowIndex].Tag) == "-1")
        return;
      if (Convert.ToString(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag) == "-1")
        return;
      // The clicked cell's Tag decides whether this click clears or sets the pair.
      if (this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag != null && this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag.ToString() == Properties.Resources.Selected)
      {
        // Unmarking puts back an empty read-only text cell. The mirror cell is cleared the same
        // way, so the matrix stays symmetric.
        this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] = new DataGridViewTextBoxCell();
        this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = true;
        this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag = Properties.Resources.UnSelected;
        // Column k stands for the button in row k-1, so the mirror of row r, column c is row c-1,
        // column r+1. Example: clicking row 2, column 5 also changes row 4, column 3.
        this.dataGridView1.Rows[e.ColumnIndex - 1].Cells[e.RowIndex + 1] = new DataGridViewTextBoxCell();
        this.dataGridView1.Rows[e.ColumnIndex - 1].Cells[e.RowIndex + 1].ReadOnly = true;
        this.dataGridView1.Rows[e.ColumnIndex - 1].Cells[e.RowIndex + 1].Tag = Properties.Resources.UnSelected;
      }
      else
      {
        // Marking puts a new interlock bitmap of imageSize into both the clicked cell and its
        // mirror cell, each with its own bitmap.
        DataGridViewImageCell selectedCell = new DataGridViewImageCell();
        selectedCell.Value = new System.Drawing.Bitmap(Properties.Resources.InterLock, this.imageSize);
        this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] = selectedCell;
        this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag = Properties.Resources.Selected;
        DataGridViewImageCell mirrorCell = new DataGridViewImageCell();
        mirrorCell.Value = new System.Drawing.Bitmap(Properties.Resources.InterLock, this.imageSize);
        this.dataGridView1.Rows[e.ColumnIndex - 1].Cells[e.RowIndex + 1] = mirrorCell;
        this.dataGridView1.Rows[e.ColumnIndex - 1].Cells[e.RowIndex + 1].Tag = Properties.Resources.Selected;
      }
      // Both affected rows are written back: the clicked row here and the mirrored row c-1 next.
      // Each call rebuilds the full mask from the row's current cells.
      this.SetParameterValue(e.RowIndex);

      //buttones are interlocked with each other so single cell click change the other button state
      this.SetParameterValue(e.ColumnIndex - 1);

      // Refreshes the tooltip so it names the column button and the row button, using the format
      // string from Interlock_Cell_Tooltip.
      string strRowInfo = string.Format(Properties.Resources.Interlock_Cell_Tooltip,
                                        this.dataGridView1.Columns[e.ColumnIndex].HeaderText,
                                        this.rowHeader[e.RowIndex]);
      this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = strRowInfo;
    }

    /// <summary>
    /// Set Parameter Value
    /// </summary>
    /// <param name="rowIndex">Row Index</param>
    private void SetParameterValue(int rowIndex)
    {
      // Builds a 32-bit mask for one row from the cell marks. Each button column from index 1
      // onward adds its own bit, at the position given by the integer in its Name.
      BitArray bits = new BitArray(32);
      int index;
      foreach (DataGridViewColumn dgColumn in this.dataGridView1.Columns)
      {
        // Column names have to be integers from 0 to 31. BitArray.Set throws for any index outside
        // its 32 bits.
        if (dgColumn.Index != 0 && int.TryParse(dgColumn.Name, out index))
        {
          // A cell counts as set only if its Tag text equals "Selected". Any other Tag, or none,
          // clears the bit.
          if (dataGridView1.Rows[rowIndex].Cells[dgColumn.Index].Tag != null && dataGridView1.Rows[rowIndex].Cells[dgColumn.Index].Tag.ToString().Equals("Selected"))
          {
            bits.Set(index, true);
          }
          else
          {
            bits.Set(index, false);
          }
        }
      }
      // Example: with the cells in columns named 1 and 4 marked, the mask is 2 + 16 = 18, stored
      // as the text "18".
      int mask = this.BitArrayToNumber(bits);
      // The row Tag, set by AddRows, is the parameter ID. The value is passed as an
      // invariant-culture decimal string.
      this.DataManager.GetParameterData(this.dataGridView1.Rows[rowIndex].Tag.ToString(), out this.parameterData);
      //Setting the parameter data
      this.parameterData.SetControlString(mask.ToString(CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Gets the buffer from resource.
    /// </summary>
    /// <param name="resourceName">Name of the resource.</param>
    /// <returns></returns>
    public static string GetBufferFromResource(string resourceName)
    {
      // Returns an empty string when no manifest resource has that name. GenerateUI then passes it
      // to LoadXml, which throws on empty input.
      string strBuffer = string.Empty;
      using (System.IO.Stream stmResource = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
      {
        if (stmResource != null)
        {
          System.IO.StreamReader strmReader = new System.IO.StreamReader(stmResource);
          strBuffer = strmReader.ReadToEnd();
          strmReader.Close();
        }
      }
      return strBuffer;
    }

    /// <summary>
    /// Inits the table layout panel.
    /// </summary>
    private void InitTableLayoutPanel()
    {
      // Builds the one-row header strip above the grid: 75 pixels high, a 100-pixel name column,
      // then one 24-pixel column for each button. XART12D types get 24 button columns (25 in all);
      // the rest get 16 (17 in all).
      this.tableLayoutPanel1.Dock = DockStyle.None;
      this.tableLayoutPanel1.BackColor = clrBackColor;
      this.tableLayoutPanel1.RowCount = 1;
      if (this.SelectedDeviceType == MachineSystem.XART12D_Single || this.SelectedDeviceType == MachineSystem.XART12D_Tandem)
        this.tableLayoutPanel1.ColumnCount = 25;
      else
        this.tableLayoutPanel1.ColumnCount = 17;
      int i;
      for (i = 0; i < this.tableLayoutPanel1.RowCount; i++)
      {
        // Styles are appended, so the count of styles matches RowCount and ColumnCount only on the
        // first call.
        this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 75.0f));
      }
      for (i = 0; i < this.tableLayoutPanel1.ColumnCount; i++)
      {
        this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 24.0F));
      }
      this.tableLayoutPanel1.ColumnStyles[0].Width = 100.0f;
      Label lb = new Label()
      {
        Text = Properties.Resources.Interlock_ButtonName,
        TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
        AutoSize = false,
        Dock = System.Windows.Forms.DockStyle.Fill,
        Margin = new System.Windows.Forms.Padding(0, 0, 0, 0)
      };
      // The button-name caption goes in cell (0,0), above the grid's button-name column.
      this.tableLayoutPanel1.Controls.Add(lb, 0, 0);
    }

    /// <summary>
    /// Sets the images to button name column.
    /// </summary>
    private void SetImagesToButtonNameColumn()
    {
      // Puts a 20x65 vertical label image in each header cell from column 1 on, in the same button
      // order as the row images. So header column k names the button of grid row k-1.
      System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(Properties.Resources._1_Vert, 20, 65);
      PictureBox pb = new PictureBox()
      {
        Image = bmp,
        Dock = DockStyle.Fill,
        Margin = new System.Windows.Forms.Padding(0, 0, 0, 0)
      };
      this.tableLayoutPanel1.Controls.Add(pb, 1, 0);
      bmp = new System.Drawing.Bitmap(Properties.Resources._1H_Vert, 20, 65);
      pb = new PictureBox()
      {
        Dock = DockStyle.Fill,
        Image = bmp,
        Margin = new System.Windows.Forms.Padding(0, 0, 0, 0)
      };
      this.tableLayoutPanel1.Controls.Add(pb, 2, 0);
      bmp = new System.Drawing.Bitmap(Properties.Resources._2_Vert, 20, 65);
      pb = new PictureBox()
      {
        Dock = DockStyle.Fill,
        Image = bmp,
        Margin = new System.Windows.Forms.Padding(0, 0, 0, 0)
      };
      this.tableLayoutPanel1.Controls.Add(pb, 3, 0);
      bmp = new System.Drawing.Bitmap(Properties.Resources._2H_Vert, 20, 65);
      pb = new PictureBox()
      {
        Dock = DockStyle.Fill,
        Image = bmp,
        Margin = new System.Windows.Forms.Padding(0, 0, 0, 0)
      };
      this.tableLayoutPanel1.Controls.Add(pb, 4, 0);
      bmp = new System.Drawing.Bitmap(Properties.Resources._3_Vert, 20, 65);
      pb = new PictureBox()
      {
        Dock = DockStyle.Fill,
        Image = bmp,
        Margin = new System.Windows.Forms.Padding(0, 0, 0, 0)
      };
      this.tableLayoutPanel1.Controls.Add(pb, 5, 0);
      bmp = new System.Drawing.Bitmap(Properties.Resources._3H_Vert, 20, 65);
      pb = new PictureBox()
      {
        Dock = DockStyle.Fill,
        Image = bmp,
        Margin = new System.Windows.Forms.Padding(0, 0, 0, 0)
      };
      this.tableLayoutPanel1.Controls.Add(pb, 6, 0);
      bmp = new System.Drawing.Bitmap(Properties.Resources._4_Vert, 20, 65);
      pb = new PictureBox()
      {
        Dock = DockStyle.Fill,
        Image = bmp,
        Margin = new System.Windows.Forms.Padding(0, 0, 0, 0)
      };
      this.tableLayoutPanel1.Controls.Add(pb, 7, 0);
      bmp = new System.Drawing.Bitmap(Properties.Resources._4H_Vert, 20, 65);
      pb = new PictureBox()
      {
        Dock = DockStyle.Fill,
        Image = bmp,
        Margin = new System.Windows.Forms.Padding(0, 0, 0, 0)
      };
      this.tableLayoutPanel1.Controls.Add(pb, 8, 0);
      bmp = new System.Drawing.Bitmap(Properties.Resources._5_Vert, 20, 65);
      pb = new PictureBox()
      {
        Dock = DockStyle.Fill,
        Image = bmp,
        Margin = new System.Windows.Forms.Padding(0, 0, 0, 0)
      };
      this.tableLayoutPanel1.Controls.Add(pb, 9, 0);
      bmp = new System.Drawing.Bitmap(Properties.Resources._5_7_Vert, 20, 65);
      pb = new PictureBox()
      {
        Dock = DockStyle.Fill,
        Image = bmp,
        Margin = new System.Windows.Forms.Padding(0, 0, 0, 0)
      };
      this.tableLayoutPanel1.Controls.Add(pb, 10, 0);
      bmp = new System.Drawing.Bitmap(Properties.Resources._6_Vert, 20, 65);
      pb = new PictureBox()
      {
        Dock = DockStyle.Fill,
        Image = bmp,
        Margin = new System.Windows.Forms.Padding(0, 0, 0, 0)
      };
      this.tableLayoutPanel1.Controls.Add(pb, 11, 0);
      bmp = new System.Drawing.Bitmap(Properties.Resources._6_7_Vert, 20, 65);
      pb = new PictureBox()
      {
        Dock = DockStyle.Fill,
        Image = bmp,
        Margin = new System.Windows.Forms.Padding(0, 0, 0, 0)
      };
      this.tableLayoutPanel1.Controls.Add(pb, 12, 0);
      bmp = new System.Drawing.Bitmap(Properties.Resources._10_Vert, 20, 65);
      pb = new PictureBox()
      {
        Dock = DockStyle.Fill,
        Image = bmp,
        Margin = new System.Windows.Forms.Padding(0, 0, 0, 0)
      };
      this.tableLayoutPanel1.Controls.Add(pb, 13, 0);
      bmp = new System.Drawing.Bitmap(Properties.Resources._10_7_Vert, 20, 65);
      pb = new PictureBox()
      {
        Dock = DockStyle.Fill,
        Image = bmp,
        Margin = new System.Windows.Forms.Padding(0, 0, 0, 0)
      };
      this.tableLayoutPanel1.Controls.Add(pb, 14, 0);
      bmp = new System.Drawing.Bitmap(Properties.Resources._11_Vert, 20, 65);
      pb = new PictureBox()
      {
        Dock = DockStyle.Fill,
        Image = bmp,
        Margin = new System.Windows.Forms.Padding(0, 0, 0, 0)
      };
      this.tableLayoutPanel1.Controls.Add(pb, 15, 0);
      bmp = new System.Drawing.Bitmap(Properties.Resources._11_7_Vert, 20, 65);
      pb = new PictureBox()
      {
        Dock = DockStyle.Fill,
        Image = bmp,
        Margin = new System.Windows.Forms.Padding(0, 0, 0, 0)
      };
      this.tableLayoutPanel1.Controls.Add(pb, 16, 0);
      // Columns 17 to 24 exist only when InitTableLayoutPanel set 25 columns, so these images are
      // added only for the XART12D types.
      if (this.SelectedDeviceType == MachineSystem.XART12D_Single || this.SelectedDeviceType == MachineSystem.XART12D_Tandem)
      {
        bmp = new System.Drawing.Bitmap(Properties.Resources._12_Vert, 20, 65);
        pb = new PictureBox()
        {
          Dock = DockStyle.Fill,
          Image = bmp,
          Margin = new System.Windows.Forms.Padding(0, 0, 0, 0)
        };
        this.tableLayoutPanel1.Controls.Add(pb, 17, 0);
        bmp = new System.Drawing.Bitmap(Properties.Resources._12_7_Vert, 20, 65);
        pb = new PictureBox()
        {
          Dock = DockStyle.Fill,
          Image = bmp,
          Margin = new System.Windows.Forms.Padding(0, 0, 0, 0)
        };
        this.tableLayoutPanel1.Controls.Add(pb, 18, 0);
        bmp = new System.Drawing.Bitmap(Properties.Resources._13_Vert, 20, 65);
        pb = new PictureBox()
        {
          Dock = DockStyle.Fill,
          Image = bmp,
          Margin = new System.Windows.Forms.Padding(0, 0, 0, 0)
        };
        this.tableLayoutPanel1.Controls.Add(pb, 19, 0);
        bmp = new System.Drawing.Bitmap(Properties.Resources._13_7_Vert, 20, 65);
        pb = new PictureBox()
        {
          Dock = DockStyle.Fill,
          Image = bmp,
          Margin = new System.Windows.Forms.Padding(0, 0, 0, 0)
        };
        this.tableLayoutPanel1.Controls.Add(pb, 20, 0);
        bmp = new System.Drawing.Bitmap(Properties.Resources._14_Vert, 20, 65);
        pb = new PictureBox()
        {
          Dock = DockStyle.Fill,
          Image = bmp,
          Margin = new System.Windows.Forms.Padding(0, 0, 0, 0)
        };
        this.tableLayoutPanel1.Controls.Add(pb, 21, 0);
        bmp = new System.Drawing.Bitmap(Properties.Resources._14_7_Vert, 20, 65);
        pb = new PictureBox()
        {
          Dock = DockStyle.Fill,
          Image = bmp,
          Margin = new System.Windows.Forms.Padding(0, 0, 0, 0)
        };
        this.tableLayoutPanel1.Controls.Add(pb, 22, 0);
        bmp = new System.Drawing.Bitmap(Properties.Resources._15_Vert, 20, 65);
        pb = new PictureBox()
        {
          Dock = DockStyle.Fill,
          Image = bmp,
          Margin = new System.Windows.Forms.Padding(0, 0, 0, 0)
        };
        this.tableLayoutPanel1.Controls.Add(pb, 23, 0);
        bmp = new System.Drawing.Bitmap(Properties.Resources._15_7_Vert, 20, 65);
        pb = new PictureBox()
        {
          Dock = DockStyle.Fill,
          Image = bmp,
          Margin = new System.Windows.Forms.Padding(0, 0, 0, 0)
        };
        this.tableLayoutPanel1.Controls.Add(pb, 24, 0);
      }
    }
    /// <summary>
    /// Generates the UI
    /// </summary>
    /// <param name="dType">Device Type</param>
    private void GenerateUI(MachineSystem dType)
    {
      // The header strip is built before the grid is configured. Column headers stay hidden
      // because the header strip takes their place.
      this.InitTableLayoutPanel();
      this.SetImagesToButtonNameColumn();
      this.dataGridView1.ColumnHeadersVisible = false;
      this.dataGridView1.DefaultCellStyle.BackColor = this.clrEnableColor;
      this.dataGridView1.DefaultCellStyle.SelectionBackColor = this.clrEnableColor;
      this.dataGridView1.AllowUserToAddRows = false;
      this.dataGridView1.ScrollBars = ScrollBars.None;

      // Reads the interlocking XML from an embedded resource. A missing resource makes LoadXml
      // throw, and InitializeControls catches that.
      string resourceData = GetBufferFromResource(Properties.Resources.InterlockingXml);

      XmlDocument xmlDoc = new XmlDocument();
      xmlDoc.LoadXml(resourceData);

      // Columns always come from the XAT12 node, whatever the device type. InitForDeviceModel
      // later hides the extra columns for the XART8 types.
      XmlNode xmlRemoteButton12 = xmlDoc.SelectSingleNode(Properties.Resources.XpathInterlockingXAT12);
      this.AddColumns(xmlRemoteButton12);

      switch (dType)
      {
        case MachineSystem.XART8L_Single:
        case MachineSystem.XART8L_Tandem:
        case MachineSystem.XART8D_Single:
        case MachineSystem.XART8D_Tandem:
          XmlNode xmlRemoteButton8 = xmlDoc.SelectSingleNode(Properties.Resources.XpathInterlockingXAT8);
          this.AddRows(xmlRemoteButton8);
          break;
        case MachineSystem.XART12D_Single:
        case MachineSystem.XART12D_Tandem:
          // The grid is cleared before the XAT12 rows are added, so only the rows from that node
          // remain.
          this.dataGridView1.Rows.Clear();
          this.AddRows(xmlRemoteButton12);
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// Adds the Columns
    /// </summary>
    /// <param name="rowNodes">Row Nodes</param>
    private void AddColumns(XmlNode rowNodes)
    {
      try
      {
        // Adds the gray button-name column only when the grid has no columns, so it is always
        // column 0 and is not added twice.
        if (this.dataGridView1.Columns.Count == 0)
        {
          DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn()
                                                    {
                                                      Name = "columnRemote",
                                                      HeaderText = Properties.Resources.INterlocking_Remote_Button,
                                                      ReadOnly = true,
                                                      SortMode = DataGridViewColumnSortMode.NotSortable,
                                                      DefaultCellStyle = { BackColor = clrBackColor, SelectionBackColor = clrBackColor }
                                                    };
          col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
          this.dataGridView1.Columns.Add(col);
        }
        int colIndex;
        foreach (XmlNode currentNode in rowNodes.ChildNodes)
        {
          // Child nodes whose index attribute is not an integer, or that lack a remote button
          // element, add no column.
          if (int.TryParse(currentNode.Attributes[Properties.Resources.XmlattrIndex].Value, out colIndex))
          {
            XmlNode remoteButton = currentNode.SelectSingleNode(Properties.Resources.CurrentXmlElementRemoteButton);
            if (remoteButton != null)
            {
              // Name holds the XML index, and LoadImage and SetParameterValue both treat it as the
              // bit number. Tag holds the node's uniqueIDRef.
              DataGridViewTextBoxColumn buttonColumn = new DataGridViewTextBoxColumn()
                                                         {
                                                           HeaderText = remoteButton.InnerText,
                                                           ReadOnly = true,
                                                           Width = 25,
                                                           Tag = currentNode.Attributes[Properties.Resources.uniqueIDRef].Value,
                                                           Name = currentNode.Attributes[Properties.Resources.XmlattrIndex].Value,
                                                           SortMode = DataGridViewColumnSortMode.NotSortable
                                                         };
              this.dataGridView1.Columns.Add(buttonColumn);
            }
          }
        }

      }
      catch (Exception Exp)
      {
      }
    }

    /// <summary>
    /// Adds the rows
    /// </summary>
    /// <param name="rowNodes">Row Nodes</param>
    private void AddRows(XmlNode rowNodes)
    {
      XmlNode remoteButton;
      int index;
      // Each child node becomes one 25-pixel row, in document order.
      foreach (XmlNode rowNode in rowNodes.ChildNodes)
      {
        remoteButton = rowNode.SelectSingleNode(Properties.Resources.CurrentXmlElementRemoteButton);
        index = this.dataGridView1.Rows.Add(new DataGridViewRow());
        // Rows without a remote button element get no rowHeader entry, and an index that is
        // already present is not overwritten.
        if(!this.rowHeader.ContainsKey(index) && remoteButton != null)
          this.rowHeader.Add(index, remoteButton.InnerText);
        // The uniqueIDRef attribute becomes the row's parameter ID, which LoadDefaultValues and
        // SetParameterValue read.
        this.dataGridView1.Rows[index].Tag = rowNode.Attributes[Properties.Resources.uniqueIDRef].Value;
        this.dataGridView1.Rows[index].Height = 25;
      }
      // Grays out the diagonal, where row colIndex-1 and column colIndex are the same button. This
      // needs more columns than rows, so AddColumns must run first. With 24 rows and 25 columns,
      // the last step touches row 23, column 24.
      for (int colIndex = 1; colIndex <= this.dataGridView1.Rows.Count; colIndex++)
      {
        this.dataGridView1.Rows[colIndex - 1].Cells[colIndex].Style.BackColor = this.clrBackColor;
        this.dataGridView1.Rows[colIndex - 1].Cells[colIndex].Style.ForeColor = this.clrBackColor;
        this.dataGridView1.Rows[colIndex - 1].Cells[colIndex].Style.SelectionForeColor = this.clrBackColor;
        this.dataGridView1.Rows[colIndex - 1].Cells[colIndex].Style.SelectionBackColor = this.clrBackColor;
        this.dataGridView1.Rows[colIndex - 1].Cells[colIndex].Tag = "-1";
      }
    }

    /// <summary>
    /// Enable/Disable the DtmFormControl
    /// </summary>
    /// <param name="enabled">Enable flag</param>
    internal void EnableDtmFormControl(bool enabled)
    {
      // Turns editing on or off for the whole grid by changing its Enabled state.
      this.dataGridView1.Enabled = enabled;
    }

    /// <summary>
    /// Initializes the screen based on Ddevice Model
    /// </summary>
    private void InitForDeviceModel()
    {
      // For the XART8 types, rows from index 16 on are disabled and columns from index 17 on are
      // hidden. Since column k matches row k-1, both cuts start at the same button. Other types
      // are left unchanged.
      switch (SelectedDeviceType)
      {
          // disabling all buttons from 17 in XAT8
        case MachineSystem.XART8L_Single:
        case MachineSystem.XART8L_Tandem:
        case MachineSystem.XART8D_Single:
        case MachineSystem.XART8D_Tandem:
          for (int r = 16; r < this.dataGridView1.RowCount; r++)
            DisableRow(r, true);
          for (int c = 17; c < this.dataGridView1.ColumnCount; c++)
            dataGridView1.Columns[c].Visible = false;
          break;
      }
    }

    /// <summary>
    /// Enable/Disable the Row
    /// </summary>
    /// <param name="rowIndex">Row Index</param>
    /// <param name="bDisable"></param>
    private void DisableRow(int rowIndex, bool bDisable)
    {
      DataGridView dataGridView = this.dataGridView1;
      if (bDisable)
      {
        // Disabling clears any marked cell in the row and grays every cell. These cleared cells
        // are not written back through SetParameterValue.
        dataGridView.Rows[rowIndex].ReadOnly = true;
        for (int colIndex = 0; colIndex < dataGridView.ColumnCount; colIndex++)
        {
          if (dataGridView.Rows[rowIndex].Cells[colIndex].Tag != null && dataGridView.Rows[rowIndex].Cells[colIndex].Tag.Equals("Selected"))
          {
            dataGridView.Rows[rowIndex].Cells[colIndex] = new DataGridViewTextBoxCell();
            dataGridView.Rows[rowIndex].Cells[colIndex].Tag = "UnSelected";
          }
          dataGridView.Rows[rowIndex].Cells[colIndex].Style.BackColor = clrBackColor;
          dataGridView.Rows[rowIndex].Cells[colIndex].Style.ForeColor = SystemColors.GrayText;

          dataGridView.Rows[rowIndex].Cells[colIndex].Style.SelectionBackColor = clrBackColor;
          dataGridView.Rows[rowIndex].Cells[colIndex].Style.SelectionForeColor = System.Drawing.SystemColors.GrayText;

        }
        // The "-1" row Tag is what the click and mouse-enter handlers check to ignore the row.
        dataGridView.Rows[rowIndex].Tag = "-1";
        return;
      }

      // Re-enabling restores white cells with black text, except in columns whose Tag is "-1". The
      // row Tag "0" lets the handlers accept the row again.
      dataGridView.Rows[rowIndex].ReadOnly = false;
      for (int colIndex = 0; colIndex < dataGridView.ColumnCount; colIndex++)
      {
        if (Convert.ToString(dataGridView.Columns[colIndex].Tag) != "-1")
        {
          dataGridView.Rows[rowIndex].Cells[colIndex].Style.BackColor = clrEnableColor;
          dataGridView.Rows[rowIndex].Cells[colIndex].Style.ForeColor = Color.Black;

          dataGridView.Rows[rowIndex].Cells[colIndex].Style.SelectionBackColor = clrEnableColor;
          dataGridView.Rows[rowIndex].Cells[colIndex].Style.SelectionForeColor = Color.Black;
        }
      }
      dataGridView.Rows[rowIndex].Tag = "0";
    }

    /// <summary>
    /// Handles the mouse enter event of grid cell
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">DataGridViewCellEventArgs</param>
    private void dataGridView1_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
    {
      // Uses the same guards as the click handler, so header cells, the name column, disabled rows
      // and diagonal cells get no tooltip.
      if (e.RowIndex < 0 || e.ColumnIndex < 0)
        return;

      if (e.ColumnIndex < 1)
        return;

      if (Convert.ToString(dataGridView1.Rows[e.RowIndex].Tag) == "-1")
        return;
      if (Convert.ToString(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag) == "-1")
        return;

      // The tooltip text is rebuilt on each mouse enter from the column header text and the row's
      // rowHeader entry.
      string strRowInfo = string.Format(Properties.Resources.Interlock_Cell_Tooltip,
                                  this.dataGridView1.Columns[e.ColumnIndex].HeaderText,
                                  this.rowHeader[e.RowIndex]);
      this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = strRowInfo;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed</param>
    protected override void Dispose(bool disposing)
    {
      // components holds designer-created parts. It is disposed only when disposing is true and it
      // is not null.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support
    /// </summary>
    private void InitializeComponent()
    {
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InterLockingAssignment));
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      this.dataGridView1 = new System.Windows.Forms.DataGridView();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.pnlFill = new System.Windows.Forms.Panel();
      this.pnlLockGUI = new System.Windows.Forms.Panel();
      this.lblLockGUI = new System.Windows.Forms.Label();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.pnlFill.SuspendLayout();
      this.pnlLockGUI.SuspendLayout();
      this.SuspendLayout();
      // 
      // dataGridView1
      // 
      this.dataGridView1.AllowUserToAddRows = false;
      this.dataGridView1.AllowUserToResizeColumns = false;
      this.dataGridView1.AllowUserToResizeRows = false;
      this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
      this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle1;
      resources.ApplyResources(this.dataGridView1, "dataGridView1");
      this.dataGridView1.MultiSelect = false;
      this.dataGridView1.Name = "dataGridView1";
      this.dataGridView1.RowHeadersVisible = false;
      this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle2;
      this.dataGridView1.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellMouseEnter);
      this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
      // 
      // pictureBox1
      // 
      resources.ApplyResources(this.pictureBox1, "pictureBox1");
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.TabStop = false;
      // 
      // pnlFill
      // 
      resources.ApplyResources(this.pnlFill, "pnlFill");
      this.pnlFill.BackColor = System.Drawing.Color.White;
      this.pnlFill.Controls.Add(this.pictureBox1);
      this.pnlFill.Controls.Add(this.pnlLockGUI);
      this.pnlFill.Controls.Add(this.tableLayoutPanel1);
      this.pnlFill.Controls.Add(this.dataGridView1);
      this.pnlFill.Name = "pnlFill";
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
      this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // InterLockingAssignment
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.pnlFill);
      this.Name = "InterLockingAssignment";
      ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.pnlFill.ResumeLayout(false);
      this.pnlFill.PerformLayout();
      this.pnlLockGUI.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
