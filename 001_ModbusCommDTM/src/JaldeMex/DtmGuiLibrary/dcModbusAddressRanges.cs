/*
 * Edits a parameter held as a semicolon-separated string of a mode and its values: "S;value;;" for
 * one value, "R;low;high;" for a range and "A;;;" for all. UpdateValue reads that string into the
 * radio buttons and text boxes. Key presses, text edits and radio clicks rebuild the string with
 * GetParaString, check it, and write it back through SetControlString. Typed values are limited to
 * digits and to the bounds set by SetMinMax, which are 0 to 255 unless changed. Init must be
 * called after construction, because only Init wires the text box events.
 */
namespace JaldeMex.DtmGuiLibrary
{
	using System;
	using System.Windows.Forms;

	public class dcModbusAddressRanges : dc
	{
		/// <summary>
		/// Lower bound for IsInputValid and GetParaString. It is 0 until SetMinMax is called, while
		/// max starts at 255.
		/// </summary>
		private long min;
		private System.ComponentModel.IContainer components;
		private dci dci1;
		private GroupBox groupBox1;
		private RadioButton radioButtonAll;
		private RadioButton radioButtonRange;
		private TextBox textBoxMax;
		private TextBox textBoxMin;
		private TextBox textBoxSingle;
		private RadioButton radioButtonSingle;
		private Timer timer1;
		private long max = 255;
		private bool isPrivateDialogEnabled = true;
		
		public dcModbusAddressRanges()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// When false, SendValue shows no message box for a value out of range.
		/// </summary>
		public bool IsPrivateDialogEnabled
		{
			get { return isPrivateDialogEnabled; }
			set { isPrivateDialogEnabled = value; }
		}

		/// <summary>
		/// InitializeComponent does not wire these handlers. Without this call, typing is neither
		/// filtered nor sent.
		/// </summary>
		internal void Init()
		{
			this.textBoxMax.KeyPress+=new KeyPressEventHandler(this.textBoxMax_KeyPress);
			this.textBoxMin.KeyPress+=new KeyPressEventHandler(this.textBoxMin_KeyPress);
			this.textBoxSingle.KeyPress+=new KeyPressEventHandler(this.textBoxSingle_KeyPress);
			// Delete and paste change the text without a KeyPress.
			this.textBoxMax.TextChanged+=new EventHandler(this.textBox_TextChanged);
			this.textBoxMin.TextChanged+=new EventHandler(this.textBox_TextChanged);
			this.textBoxSingle.TextChanged+=new EventHandler(this.textBox_TextChanged);
		}

		/// <summary>
		/// Values already in the boxes are not checked again against the new bounds.
		/// </summary>
		public void SetMinMax(long aMin, long aMax)
		{
			min = aMin;
			max = aMax;
		}

		/// <summary>
		/// Works only when no error item is set. A complete string is shown and marked VALIDATED;
		/// an incomplete one only switches the visible boxes and is marked INVALID. Exceptions are
		/// swallowed, and the result is always true.
		/// </summary>
		public override bool UpdateValue()
		{
			try
			{
				base.UpdateValue();
				if (parameterData != null)
				{
					if (IconStatus.ErrorItem == null)
					{
						string para = parameterData.GetControlString();
						if (Validate(para))
						{
							SetValue(para);
							IconStatus.ControlState = ControlState.VALIDATED;
						}
						else
						{
							// The boxes of the chosen mode are shown, so that its missing value
							// can be entered.
							SetMode(para.Split(';')[0]);
							IconStatus.ControlState = ControlState.INVALID;
						}
					}
				}
			}
			catch (Exception)
			{
			}
			return (true);
		}
		
		/// <summary>
		/// A string with too few fields throws inside the try, and the exception is caught, so the
		/// boxes can be left partly set.
		/// </summary>
		private void SetValue(string paramString)
		{
			string[] Values;
			try
			{
				Values = paramString.Split(';');
				SetMode(Values[0]);
				switch (Values[0])
				{
					case "S":
						// Each box is filled before Checked is set. When the checked state
						// changes, radioButton_CheckedChanged then rebuilds the string from the
						// new text.
						textBoxSingle.Text = Values[1];
						radioButtonSingle.Checked = true;
						break;
					case "R":
						textBoxMin.Text = Values[1];
						textBoxMax.Text = Values[2];
						radioButtonRange.Checked = true;
						break;
					case "A":
						radioButtonAll.Checked = true;
						break;
				}
			}
			catch (Exception)
			{
			}
		}

		
		/// <summary>
		/// A mode counts as complete only when its fields are non-empty. For example, "S;;;"
		/// returns false and disables Range and All, so the user cannot leave Single until a value
		/// is typed. A complete string enables the other two again. "A" and unknown modes return
		/// true and change nothing.
		/// </summary>
		private bool Validate(string para)
		{
			string[] Values;
			Values = para.Split(';');
			switch (Values[0])
			{
				case "S":
					if (Values[1].Length == 0)
					{
						radioButtonRange.Enabled = false;
						radioButtonAll.Enabled = false;
						return false;
					}
					else
					{
						radioButtonRange.Enabled = true;
						radioButtonAll.Enabled = true;
					}
					break;
				case "R":
					if ((Values[1].Length == 0)||(Values[2].Length == 0))
					{
						radioButtonSingle.Enabled = false;
						radioButtonAll.Enabled = false;
						return false;
					}
					else
					{
						radioButtonSingle.Enabled = true;
						radioButtonAll.Enabled = true;
					}
					break;
			}
			return true;
		}

		/// <summary>
		/// Access rights are applied even with no bound data. The label is taken from the parameter
		/// only when data is bound.
		/// </summary>
		public override void UpdateLanguage()
		{
			this.Enabled = dc.CalculateEnableForAccess(this.parameterData);
			if(parameterData != null)
			{
				base.UpdateLanguage ();
				groupBox1.Text = parameterData.GetLabel();
			}
		}
		
		private void SetMode(string mode)
		{
			switch (mode)
			{
				case "S":
					textBoxSingle.Visible = true;
					textBoxMin.Visible = false;
					textBoxMax.Visible = false;
					break;
				case "R":
					textBoxSingle.Visible = false;
					textBoxMin.Visible = true;
					textBoxMax.Visible = true;
					break;
				case "A":
					textBoxSingle.Visible = false;
					textBoxMin.Visible = false;
					textBoxMax.Visible = false;
					break;
			}

		}

		/// <summary>
		/// Builds the string from the checked radio button; for example, Single with "7" gives
		/// "S;7;;". Values are range-checked only when present, and "E" is returned if one fails.
		/// Empty boxes pass here and are caught later by Validate. With no radio button checked,
		/// the result is empty.
		/// </summary>
		private string GetParaString()
		{
			string para = string.Empty;
			if (radioButtonSingle.Checked)
			{
				if (textBoxSingle.Text.Length > 0 && !ToolLib.Tools.IsValueInRange(textBoxSingle.Text,min,max))
					return "E";
				para = "S;" + textBoxSingle.Text + ";;";
			}
			if (radioButtonRange.Checked)
			{
				if (textBoxMin.Text.Length > 0 && textBoxMax.Text.Length > 0)
				{
					if (!ToolLib.Tools.IsValueInRange(textBoxMin.Text, min, max) || !ToolLib.Tools.IsValueInRange(textBoxMax.Text, min, max))
						return "E";
				}
				para = "R;" + textBoxMin.Text + ";" + textBoxMax.Text + ";";
			}
			if (radioButtonAll.Checked)
				para = "A;;;";
			return para;
		}

		/// <summary>
		/// All three radio buttons share this handler, so it runs for the button being unchecked as
		/// well as the one being checked.
		/// </summary>
		private void radioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if (parameterData != null)
			{
				// A value out of range marks the control invalid instead of being written; the
				// boxes of the chosen mode are shown, so that it can be corrected.
				string para = this.GetParaString();
				if (para.Equals("E"))
				{
					SetMode(radioButtonSingle.Checked ? "S" : "R");
					IconStatus.ControlState = ControlState.INVALID;
				}
				else
					parameterData.SetControlString(para);
			}
		}

		private void textBox_TextChanged(object sender, System.EventArgs e)
		{
			// Only edits of the user: SetValue writes the boxes while the focus is elsewhere.
			if (((Control)sender).Focused)
				SendValue();
		}

		/// <summary>
		/// Writes the string only when it is in range, non-empty and complete. An out-of-range
		/// value instead shows the localized message, unless IsPrivateDialogEnabled is false, and
		/// leaves the control state unchanged.
		/// </summary>
		private void SendValue()
		{
			string para = this.GetParaString();
			if (!para.Equals("E"))
			{
				if (parameterData != null && para.Length > 0)
				{
					if(Validate(para))
					{
						parameterData.SetControlString(para);
						IconStatus.ControlState = ControlState.VALIDATED;
					}
					else
					{
						IconStatus.ControlState = ControlState.INVALID;
					}
				}
			}
			else if((this.IsPrivateDialogEnabled))
			{
				MessageBox.Show(ModbusCommDTM.LocalizedLiterals.Value_out_of_Range); 
			}
		}

		/// <summary>
		/// A rejected key is swallowed. An accepted key starts timer1, so that SendValue runs after
		/// the character is already in the text. The two handlers below do the same for the range
		/// boxes.
		/// </summary>
		private void textBoxSingle_KeyPress(object sender , KeyPressEventArgs e)
		{
			e.Handled = !IsInputValid(e.KeyChar,sender as TextBox);
			if (!e.Handled)
			{
				this.timer1.Start();
			}
		}
		private void textBoxMin_KeyPress(object sender , KeyPressEventArgs e)
		{
			e.Handled = !IsInputValid(e.KeyChar,sender as TextBox);
			if (!e.Handled)
			{
				this.timer1.Start();
			}
		}
		private void textBoxMax_KeyPress(object sender , KeyPressEventArgs e)
		{
			e.Handled = !IsInputValid(e.KeyChar,sender as TextBox);
			if (!e.Handled)
			{
				this.timer1.Start();
			}
		}
		/// <summary>
		/// Backspace, char 8, is accepted without checks. Any other key must be a digit, and the
		/// text it would produce must pass IsValueInRange. A selection is replaced by the key: text
		/// "25" with "5" selected at index 1 and key '0' gives "20". With no selection, the key is
		/// inserted at the caret.
		/// </summary>
		private bool IsInputValid(char c,TextBox textbox)
		{
			if(textbox == null)
				return false;
			if (c != (char)8)
			{
				if (!Char.IsDigit(c))
				{
					return false;
				}
			}
			if (c != (char)8)
			{
				string s = null;
				if (textbox.SelectedText.Length > 0)
				{
					string ss = textbox.SelectedText;
					string full = textbox.Text;
					s = full.Remove(textbox.SelectionStart, ss.Length).Insert(textbox.SelectionStart, string.Empty + c);
				}
				else
				{
					s = textbox.Text;
					s = s.Insert(textbox.SelectionStart,""+c);
				}
				if (!ToolLib.Tools.IsValueInRange(s,min,max))
					return false;
			}
			return true;
		}

		/// <summary>
		/// timer1 ticks after 10 ms and is stopped first. Start on a running timer does not restart
		/// it, so keys typed within one interval lead to a single SendValue.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			timer1.Stop();
			this.SendValue();
		}

		/// <summary>
		/// The tooltip is also attached to groupBox1, in addition to whatever the base class sets.
		/// </summary>
		public override void SetTooltipText(string tooltipText)
		{
			base.SetTooltipText(tooltipText);
			toolTipHelper.AddToolTip(groupBox1, tooltipText);
		}

		/// <summary>
		/// Clean-up any resources being in Use.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dcModbusAddressRanges));
			this.dci1 = new dci();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioButtonAll = new System.Windows.Forms.RadioButton();
			this.radioButtonRange = new System.Windows.Forms.RadioButton();
			this.textBoxMax = new System.Windows.Forms.TextBox();
			this.textBoxMin = new System.Windows.Forms.TextBox();
			this.textBoxSingle = new System.Windows.Forms.TextBox();
			this.radioButtonSingle = new System.Windows.Forms.RadioButton();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.dci1)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dci1
			// 
			resources.ApplyResources(this.dci1, "dci1");
			this.dci1.ControlState = ControlState.NONE;
			this.dci1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.dci1.ErrorItem = null;
			this.dci1.Name = "dci1";
			this.dci1.ParameterDataState = ParameterDataState.NONE;
			this.dci1.TabStop = false;
			this.dci1.ToolTipState = ToolTipState.NONE;
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.radioButtonAll);
			this.groupBox1.Controls.Add(this.radioButtonRange);
			this.groupBox1.Controls.Add(this.textBoxMax);
			this.groupBox1.Controls.Add(this.textBoxMin);
			this.groupBox1.Controls.Add(this.textBoxSingle);
			this.groupBox1.Controls.Add(this.radioButtonSingle);
			this.groupBox1.Controls.Add(this.dci1);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// radioButtonAll
			// 
			resources.ApplyResources(this.radioButtonAll, "radioButtonAll");
			this.radioButtonAll.Name = "radioButtonAll";
			this.radioButtonAll.TabStop = true;
			this.radioButtonAll.UseVisualStyleBackColor = true;
			this.radioButtonAll.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButtonRange
			// 
			resources.ApplyResources(this.radioButtonRange, "radioButtonRange");
			this.radioButtonRange.Name = "radioButtonRange";
			this.radioButtonRange.TabStop = true;
			this.radioButtonRange.UseVisualStyleBackColor = true;
			this.radioButtonRange.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// textBoxMax
			// 
			resources.ApplyResources(this.textBoxMax, "textBoxMax");
			this.textBoxMax.Name = "textBoxMax";
			// 
			// textBoxMin
			// 
			resources.ApplyResources(this.textBoxMin, "textBoxMin");
			this.textBoxMin.Name = "textBoxMin";
			// 
			// textBoxSingle
			// 
			resources.ApplyResources(this.textBoxSingle, "textBoxSingle");
			this.textBoxSingle.Name = "textBoxSingle";
			// 
			// radioButtonSingle
			// 
			resources.ApplyResources(this.radioButtonSingle, "radioButtonSingle");
			this.radioButtonSingle.Name = "radioButtonSingle";
			this.radioButtonSingle.TabStop = true;
			this.radioButtonSingle.UseVisualStyleBackColor = true;
			this.radioButtonSingle.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// timer1
			// 
			this.timer1.Interval = 10;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// dcModbusAddressRanges
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Name = "dcModbusAddressRanges";
			((System.ComponentModel.ISupportInitialize)(this.dci1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
