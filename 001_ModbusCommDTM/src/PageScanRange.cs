/*
 * Hosts a scan range editor bound to P_ScanConfiguration_ID and an IP address field bound to
 * P_TargetNetwork_ID. Init limits the range to 0 through 255, initializes the editor, and enables
 * its private dialog only when the value stored under the guid plus "PrivateDialog" is 1.
 */
using System;
using System.Windows.Forms;
using JaldeMex.DtmGuiLibrary;
using MBTCP_InterfacesLib;
using ToolLib;

namespace ModbusCommDTM
{
  public class PageScanRange : UserControl
  {
    private System.ComponentModel.IContainer components = null;
    private dcModbusAddressRanges dcModbus1;
    private System.Windows.Forms.GroupBox groupBoxTargetNetwork;
    private dcIPAddress dcIPAddress1;

    public PageScanRange()
    {
      InitializeComponent();
    }

    public void Init(string guid)
    {
      this.dcModbus1.SetMinMax(0, 255);
      this.dcModbus1.Init();

      // The unboxing cast throws unless the stored entry is a boxed int.
      int isPrivateDialogEnabled = (int)GlobalDataManager.GetEntry(guid + "PrivateDialog");
      if (isPrivateDialogEnabled == 1)
      {
        dcModbus1.IsPrivateDialogEnabled = true;
      }
      else
      {
        dcModbus1.IsPrivateDialogEnabled = false;
      }
      dcModbus1.SetTooltipText(LocalizedLiterals.Specifies_the_scan_range);
    }
    
    /// <summary>
    /// Shows the range editor for an update value of "1" and hides it for "0". Other values and
    /// non-DtmEventArg events change nothing, and the method returns null.
    /// </summary>
    StatesOverride dcRadioButtonGroup1_OnControlEvent(object sender, EventArgs e)
    {
      DtmEventArg arg = e as DtmEventArg;
      if (arg != null && arg.IsUpdateValue())
      {
        if (arg.Value.Equals("0"))
        {
          this.dcModbus1.Visible = false;
        }
        if (arg.Value.Equals("1"))
        {
          this.dcModbus1.Visible = true;
        }
      }
      return null;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageScanRange));
      this.groupBoxTargetNetwork = new System.Windows.Forms.GroupBox();
      this.dcIPAddress1 = new dcIPAddress();
      this.dcModbus1 = new dcModbusAddressRanges();
      this.groupBoxTargetNetwork.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBoxTargetNetwork
      // 
      resources.ApplyResources(this.groupBoxTargetNetwork, "groupBoxTargetNetwork");
      this.groupBoxTargetNetwork.Controls.Add(this.dcIPAddress1);
      this.groupBoxTargetNetwork.Name = "groupBoxTargetNetwork";
      this.groupBoxTargetNetwork.TabStop = false;
      // 
      // dcIPAddress1
      // 
      this.dcIPAddress1.ColumnStyleLabel = new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0F);
      this.dcIPAddress1.CustomFilter = null;
      this.dcIPAddress1.EnableLabel = false;
      this.dcIPAddress1.EnableTextBox = true;
      this.dcIPAddress1.IconWidth = 21F;
      this.dcIPAddress1.LabelWidth = 0F;
      resources.ApplyResources(this.dcIPAddress1, "dcIPAddress1");
      this.dcIPAddress1.MonitoringRefreshTime = System.TimeSpan.Parse("00:00:00");
      this.dcIPAddress1.Name = "dcIPAddress1";
      this.dcIPAddress1.ParameterId = "P_TargetNetwork_ID";
      this.dcIPAddress1.Postfix = null;
      this.dcIPAddress1.Prefix = null;
      this.dcIPAddress1.ReadOnly = false;
      this.dcIPAddress1.TextBoxWidth = 50F;
      this.dcIPAddress1.UnitWidth = 20F;
      // 
      // dcModbus1
      // 
      resources.ApplyResources(this.dcModbus1, "dcModbus1");
      this.dcModbus1.CustomFilter = null;
      this.dcModbus1.IsPrivateDialogEnabled = true;
      this.dcModbus1.MonitoringRefreshTime = System.TimeSpan.Parse("00:00:00");
      this.dcModbus1.Name = "dcModbus1";
      this.dcModbus1.ParameterId = "P_ScanConfiguration_ID";
      // 
      // PageScanRange
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.groupBoxTargetNetwork);
      this.Controls.Add(this.dcModbus1);
      this.DoubleBuffered = true;
      this.Name = "PageScanRange";
      this.groupBoxTargetNetwork.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
