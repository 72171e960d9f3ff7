/*
 * Shows each device from the address table together with its user defined block and its numbered
 * process channels, and breaks a selected channel's XML down into a grid of expected attributes.
 * Init gets its shared objects from GlobalDataManager using the guid as a key prefix. It then
 * fills the tree with one top-level node per complete address table device, keyed by that device's
 * system tag. Selecting a device fetches its block and channel count from the channel object and
 * adds child nodes. Selecting a child fetches that channel's XML, which XMLFormat indents for the
 * text tabs and ReadXMLAddProcessChannelData splits into the grid. AddEntry, RemoveEntry and
 * ChangeEntry keep the tree in step with later address table edits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using ToolLib;
using JaldeMex.DtmGuiLibrary;
using MBTCP_InterfacesLib;
using ISFDTTEMPLATE4Lib;
using Jigfdt.Fdt100;
using System.Drawing;

namespace ModbusCommDTM
{
  public class PageProcessChannelValidation : UserControl
  {
    private IMBTCP_Core m_dtm;
    private MBTCP_Channel m_channel;
    /// <summary>
    /// Set once Init has filled the tree, so a later Init call does not add the same devices a
    /// second time.
    /// </summary>
    private bool m_isTableInitialized;
    private IisFdtParameterHandler4 m_paraHandler;
    private IDtmEvents m_dtmEvents;
    private DataManagement m_manager;
    private String m_guid;
    /// <summary>
    /// System tag of the device whose block textBoxUDB currently shows. A channel selection under
    /// that same device skips refetching the block, and ChangeEntry empties this field to force a
    /// refetch.
    /// </summary>
    private String m_parent_node;
    /// <summary>
    /// Collects schema validation messages through MyValidationEventHandler.
    /// </summary>
    private String m_errormessage;
    /// <summary>
    /// Attribute names read from the FDTChannel element, in grid order. Entry i pairs with entry i
    /// of m_attributes_channel_optional, so both arrays must keep the same length and order.
    /// </summary>
    private String[] m_attributes_channel = { "fdt:tag", "fdt:id", "fdt:descriptor", "fdt:dataType", "fdt:signalType", "iecDataType", "frameApplicationTag" };
    /// <summary>
    /// True marks an attribute that may be absent. A missing optional attribute gets a grey row; a
    /// missing required one gets a red row.
    /// </summary>
    private bool[] m_attributes_channel_optional = { false, false, true, false, false, true, true };
    /// <summary>
    /// Attribute names read from the ModbusAccessData element, paired by index with
    /// m_attributes_access_optional in the same way as the channel arrays.
    /// </summary>
    private String[] m_attributes_access = { "modbusDataTypes", "address", "quantity" ,"fdt:bitPosition", "fdt:bitLength"};
    private bool[] m_attributes_access_optional = { false, false, false, true, true };

    /// <summary>
    /// Plain caption of the grid tab. An asterisk is appended to it after a grid edit, and the next
    /// tree selection restores it.
    /// </summary>
    private string m_tabpagename;

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TreeView treeViewDevices;
    private System.Windows.Forms.GroupBox groupBoxDevices;
    private System.Windows.Forms.GroupBox groupBoxData;
    private System.Windows.Forms.TextBox textBoxData;
    private System.Windows.Forms.TabControl tabControlData;
    private System.Windows.Forms.TabPage tabPageXML;
    private System.Windows.Forms.TabPage tabPageXMLTags;
    private System.Windows.Forms.DataGridView dataGridViewData;
    private System.Windows.Forms.Button buttonValidateXML;
    private System.Windows.Forms.Button buttonDownload;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    private System.Windows.Forms.Button buttonValidatebits;
    private System.Windows.Forms.DataGridViewTextBoxColumn TagAttribute;
    private System.Windows.Forms.DataGridViewTextBoxColumn Value;
    private System.Windows.Forms.TabPage tabPageUDB;
    private System.Windows.Forms.TextBox textBoxUDB;
    private System.Windows.Forms.Button buttonValidateUDB;

    public PageProcessChannelValidation()
    {
      InitializeComponent();
      // Must follow InitializeComponent, which creates the tabs. Because the tabs are added in the
      // order XML, grid, block, index 1 is the grid tab.
      m_tabpagename = tabControlData.TabPages[1].Text;
    }

    /// <summary>
    /// Each shared object is stored under the guid plus a fixed suffix. The tree is filled only
    /// when the channel exists and reports its address table as initialized; otherwise the user is
    /// told to open the address table tab first.
    /// </summary>
    public void Init(string aGuid)
    {
      m_guid = aGuid;

      try
      {
        m_dtm = GlobalDataManager.GetEntry(aGuid + "DTM") as IMBTCP_Core;
        m_channel = GlobalDataManager.GetEntry(aGuid + "CommChannel") as MBTCP_Channel;

        m_manager = GlobalDataManager.GetEntry(aGuid + "DataManager") as DataManagement;
        m_paraHandler = GlobalDataManager.GetEntry(aGuid + "ParaHandler") as IisFdtParameterHandler4;
        m_dtmEvents = GlobalDataManager.GetEntry(aGuid + "IDtmEvents") as IDtmEvents;

        if (m_channel != null)
        {
          if (!m_isTableInitialized)
          {
            if (m_channel.IsAddressTableInitialized())
            {
              ParameterData data;
              // Stays empty when no data manager was found. LoadXml then throws, the catch below
              // ends Init, and m_isTableInitialized stays false, so a later call tries again.
              String parameter_data = "";
              if (m_manager != null)
              {
                m_manager.GetParameterData("P_AddressTable_ID", out data);
                parameter_data = data.GetControlString();
              }
              XmlDocument xmlDoc_AddressTable = new XmlDocument();
              // A null resolver stops LoadXml from fetching external DTDs or entities the table
              // may reference.
              xmlDoc_AddressTable.XmlResolver = null;
              xmlDoc_AddressTable.LoadXml(parameter_data);

              // Get list of devices
              XmlNodeList AddressTable_DeviceList = xmlDoc_AddressTable.GetElementsByTagName("Device");
              foreach (XmlNode AddressTable_Device in AddressTable_DeviceList)
              {
                string name = null;
                string address = null;
                string systemTag = null;

                XmlNode nameNode = AddressTable_Device.SelectSingleNode("Name");
                XmlNode addressNode = AddressTable_Device.SelectSingleNode("Address");
                XmlNode systemTagNode = AddressTable_Device.SelectSingleNode("Systemtag");

                if (nameNode != null)
                {
                  name = nameNode.InnerText;
                }

                if (addressNode != null)
                {
                  address = addressNode.InnerText;
                }

                if (systemTagNode != null)
                {
                  systemTag = systemTagNode.InnerText;
                }
                
                // Devices missing a name, an address or a system tag are skipped. The system tag
                // becomes the node key used by Find and by the selection handlers, and the label
                // is name, space, address, e.g. "Pump 12".
                if (!String.IsNullOrEmpty(name) && !String.IsNullOrEmpty(address) && !String.IsNullOrEmpty(systemTag))
                {
                  this.treeViewDevices.Nodes.Add(systemTag, name + " " + address);
                }
              }

              m_isTableInitialized = true;
            }
            else
            {
              MessageBox.Show("Please click first on tab \"AddressTable\"");
            }
          }
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Pretty-prints XML by splitting the normalized InnerXml at every '&lt;' and putting each
    /// piece on its own line, indented two spaces per open element. Pieces starting with '?' or
    /// '!', and self-closing pieces, keep the current depth. A closing tag steps out before it is
    /// printed; an opening tag steps in after. So &lt;a&gt;&lt;b/&gt;&lt;/a&gt; becomes
    /// "&lt;a&gt;", "  &lt;b/&gt;", "&lt;/a&gt;". Text after a '&gt;' stays on the same line as its
    /// tag.
    /// </summary>
    private string XMLFormat(string xml)
    {
      StringBuilder sb = new StringBuilder();

      XmlDocument doc = new XmlDocument();
      doc.XmlResolver = null;
      doc.LoadXml(xml);

      String code = doc.InnerXml;
      // Element 0 holds whatever precedes the first '<', which is empty for a document, so the
      // loop starts at 1.
      String[] tags = code.Split(System.Convert.ToChar("<"));

      int countspace = 0;
      for (int t = 1; t < tags.Length; t++)
      {
        if (tags[t].Substring(0, 1) == "?")
        {
          sb = BuildString(sb, tags[t], countspace);
        }
        else if (tags[t].Substring(0, 1) == "!")
        {
          sb = BuildString(sb, tags[t], countspace);
        }
        else if (tags[t].Substring(0, 1) == "/")
        {
          countspace--;

          sb = BuildString(sb, tags[t], countspace);
        }
        else if (tags[t].Contains("/>"))
        {
          sb = BuildString(sb, tags[t], countspace);

        }
        else
        {
          sb = BuildString(sb, tags[t], countspace);
          countspace++;
        }
      }

      return sb.ToString();
    }

    /// <summary>
    /// Appends one line: the indent, the '&lt;' that Split removed, the piece, and '\n'. Callers
    /// turn '\n' into Environment.NewLine before showing the text. Returns the same builder it was
    /// given.
    /// </summary>
    private StringBuilder BuildString(StringBuilder sb, string text, int countspace)
    {
      for (int t = 0; t < countspace; t++)
      {
        sb.Append("  ");
      }
      sb.Append("<");
      sb.Append(text);
      sb.Append("\n");

      return sb;
    }

    /// <summary>
    /// Fills the grid from the first FDTChannel element and the first ModbusAccessData element.
    /// Each section gets a blue header row with white text, then one row per known attribute. A
    /// present attribute shows its value on light grey; a missing one gets a read-only empty row,
    /// grey if optional and red if required. Rows are only appended, so callers clear the grid
    /// first.
    /// </summary>
    private void ReadXMLAddProcessChannelData(string xml)
    {
      XmlDocument doc = new XmlDocument();
      doc.XmlResolver = null;
      doc.LoadXml(xml);
      int index;
      XmlNodeList nodelist = doc.GetElementsByTagName("FDTChannel");
      XmlNode node = nodelist.Item(0);

      // Add FDT Channel
      RowTextColor("<FDTChannel>", Color.FromArgb(49, 106, 197)); 
      // RowTextColor has just appended the header, so the last row is the header. Its text is made
      // white on top of the blue background.
      dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.White;

      for (index = 0; index < m_attributes_channel.Length; index++)
      {
        if (node.Attributes[m_attributes_channel[index]] != null)
        {
          this.dataGridViewData.Rows.Add(new object[] { m_attributes_channel[index], node.Attributes[m_attributes_channel[index]].Value });
          this.dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(225,225,225);
        }
        else if (m_attributes_channel_optional[index])
        {
          RowTextColor(m_attributes_channel[index], Color.FromArgb(192, 192, 192));
        }
        else
        {
          RowTextColor(m_attributes_channel[index], Color.FromArgb(255, 100, 100));
        }
      }

      // Add ModbusAccessData
      nodelist = doc.GetElementsByTagName("ModbusAccessData");
      node = nodelist.Item(0);

      RowTextColor("<ModbusAccessData>", Color.FromArgb(49, 106, 197)); 
      dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.White;

      for (index = 0; index < m_attributes_access.Length; index++)
      {
        // If the node has no attribute collection, each access attribute is treated as missing and
        // gets a grey or red row.
        if (node.Attributes != null)
        {
          if (node.Attributes[m_attributes_access[index]] != null)
          {
            this.dataGridViewData.Rows.Add(new object[] { m_attributes_access[index], node.Attributes[m_attributes_access[index]].Value });
            this.dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(225, 225, 225);
          }
          else if (m_attributes_access_optional[index])
          {
            RowTextColor(m_attributes_access[index], Color.FromArgb(192, 192, 192));
          }
          else
          {
            RowTextColor(m_attributes_access[index], Color.FromArgb(255, 100, 100));
          }
        }
        else if (m_attributes_access_optional[index])
        {
          RowTextColor(m_attributes_access[index], Color.FromArgb(192, 192, 192));
        }
        else
        {
          RowTextColor(m_attributes_access[index], Color.FromArgb(255, 100, 100));
        }
      }
    }

    private void buttonValidate_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Schema validation callback that appends each message to m_errormessage on a new line.
    /// </summary>
    public void MyValidationEventHandler(object sender, ValidationEventArgs args)
    {
      m_errormessage = m_errormessage + System.Environment.NewLine + args.Message;
    }

    private void buttonCheckOffsetBitlenght_Click(object sender, EventArgs e)
    {
    }

    private void buttonDownload_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Any change to a data row marks the grid tab caption with '*'. RowIndex -1 is the column
    /// header and is ignored.
    /// </summary>
    private void dataGridViewData_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      if (e.RowIndex > -1)
      {
        tabControlData.TabPages[1].Text = m_tabpagename + "*";
      }
    }

    private void buttonValidateUDB_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Adds a label row with an empty value, colors its background and makes it read-only, so
    /// header and placeholder rows cannot be edited.
    /// </summary>
    private void RowTextColor(string text, Color color)
    {
      dataGridViewData.Rows.Add(new object[] { text, string.Empty });
      this.dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = color;
      this.dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].ReadOnly = true;
    }

    /// <summary>
    /// Switches all four action buttons together. The selection handlers turn them on only while a
    /// channel node is selected.
    /// </summary>
    private void ActivateButtons(bool status)
    {
      buttonValidatebits.Enabled = status;
      buttonDownload.Enabled = status;
      buttonValidateXML.Enabled = status;
      buttonValidateUDB.Enabled = status;
    }

    /// <summary>
    /// If a channel of the collapsing device is selected, selection moves up to the device first,
    /// which runs AfterSelect for it, before the collapse goes on.
    /// </summary>
    private void treeViewDevices_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
    {
      if (treeViewDevices.SelectedNode.Parent == e.Node)
      {
        treeViewDevices.SelectedNode = e.Node;
        e.Node.Collapse();
      }
    }

    /// <summary>
    /// Leaves textBoxUDB untouched; callers that also need the block pane emptied clear it
    /// separately.
    /// </summary>
    private void ClearData()
    {
      dataGridViewData.Rows.Clear();
      textBoxData.Clear();
    }

    /// <summary>
    /// For a device node, the panes are cleared, the device's block is shown, and its channel
    /// children are rebuilt and expanded. For a channel node, the parent's block is refetched only
    /// when needed, then the channel's XML is shown as text and as grid rows.
    /// </summary>
    private void treeViewDevices_AfterSelect(object sender, TreeViewEventArgs e)
    {
      tabControlData.TabPages[1].Text = m_tabpagename;

      if (treeViewDevices.SelectedNode.Parent == null)
      {
        ActivateButtons(false);
        ClearData();

        // Children are dropped and rebuilt on every device selection, so the list follows the
        // channel object's current count.
        treeViewDevices.SelectedNode.Nodes.Clear();

        // Den User Defined Block holen
        String udb = m_channel.GetParameter(treeViewDevices.SelectedNode.Name.ToString());
        textBoxUDB.Text = XMLFormat(udb).Replace("\n", System.Environment.NewLine);

        int count = m_channel.GetChannels(treeViewDevices.SelectedNode.Name.ToString());
        // Channel numbers run from 1 to count and end the node text after the localized prefix and
        // a space. Later code recovers the number by skipping the prefix length plus one: with a
        // 15-character prefix, "… 3" gives Substring(16) = "3".
        for(int i = 1; i <= count; i++)
        {
          treeViewDevices.SelectedNode.Nodes.Add(LocalizedLiterals2.Process_Channel + " " + i.ToString());
        }
        m_parent_node = treeViewDevices.SelectedNode.Name.ToString();
        treeViewDevices.SelectedNode.Expand();
      }
      else
      {
        ActivateButtons(true);

        // The block is refetched only when moving to a channel under a different device than the
        // one m_parent_node names.
        if(treeViewDevices.SelectedNode.Parent.Name.ToString() != m_parent_node)
        {
          // Den User Defined Block holen
          String UDB = m_channel.GetParameter(treeViewDevices.SelectedNode.Parent.Name.ToString());
          textBoxUDB.Text = XMLFormat(UDB).Replace("\n", System.Environment.NewLine);
          m_parent_node = treeViewDevices.SelectedNode.Parent.Name.ToString();
        }

        // Den ProcessChannel holen
        String processChannel = m_channel.GetChannelData(treeViewDevices.SelectedNode.Parent.Name.ToString(), Convert.ToInt32(treeViewDevices.SelectedNode.Text.Substring(LocalizedLiterals2.Process_Channel.Length + " ".Length).ToString()));
        // Clearing comes after the channel fetch and before both panes are refilled, because the
        // grid is only ever appended to.
        ClearData();
        textBoxData.Text = XMLFormat(processChannel).Replace("\n", System.Environment.NewLine);

        ReadXMLAddProcessChannelData(processChannel);
      }
    }

    /// <summary>
    /// Parses the address table from the data manager again on each call. Returns the first Device
    /// directly under a root DeviceList whose Systemtag text equals the argument exactly, or null
    /// when none matches. Init, by contrast, takes Device elements at any depth.
    /// </summary>
    private System.Xml.XmlNode GetNodeBySystemtag(string systemTag)
    {
      ParameterData data;
      m_manager.GetParameterData("P_AddressTable_ID", out data);

      string AddressTable = data.GetControlString();

      XmlDocument AddressTable_Doc = new XmlDocument();
      AddressTable_Doc.XmlResolver = null;
      AddressTable_Doc.LoadXml(AddressTable);

      System.Xml.XmlNode node = null;
      foreach (System.Xml.XmlNode device in AddressTable_Doc.SelectNodes("/DeviceList/Device"))
      {
        System.Xml.XmlNode tagNode = device.SelectSingleNode("Systemtag");
        if (tagNode != null && tagNode.InnerText == systemTag)
        {
          node = device;
          break;
        }
      }

      return node;
    }

    /// <summary>
    /// Adds a top-level node for a device now present in the address table, using the same key and
    /// label form as Init. Nothing is added when no device carries that system tag.
    /// </summary>
    internal void AddEntry(string systemTag)
    {
      System.Xml.XmlNode node = GetNodeBySystemtag(systemTag);

      if (node != null)
      {
        string address = node["Address"].InnerText;
        string name = node["Name"].InnerText;
        string vendor = node["Vendor"].InnerText;

        this.treeViewDevices.Nodes.Add(systemTag, name + " " + address);
      }
    }

    /// <summary>
    /// Removes the node with this key. When the last one goes, the buttons are disabled and all
    /// three panes are cleared, so nothing stale stays on screen.
    /// </summary>
    internal void RemoveEntry(string systemTag)
    {
      // Only top-level device nodes are searched; a device that Init left out has none.
      TreeNode[] nodes = treeViewDevices.Nodes.Find(systemTag, false);

      if (nodes.Length > 0)
        treeViewDevices.Nodes.Remove(nodes[0]);

      if (treeViewDevices.Nodes.Count == 0)
      {
        ActivateButtons(false);
        ClearData();
        textBoxUDB.Clear();
      }
    }

    /// <summary>
    /// Relabels the device node after its address table entry changed. A refresh empties
    /// m_parent_node before refetching the block, and the channel case parses the channel number
    /// from the node text the same way AfterSelect does.
    /// </summary>
    internal void ChangeEntry(string systemTag)
    {
      System.Xml.XmlNode node = GetNodeBySystemtag(systemTag);
      
      if (node != null)
      {
        string address = node["Address"].InnerText;
        string name = node["Name"].InnerText;
        string vendor = node["Vendor"].InnerText;

        TreeNode[] nodes = treeViewDevices.Nodes.Find(systemTag, false);
        if (nodes.Length > 0)
          nodes[0].Text = name + " " +address;

        // Panes are refreshed only when the changed device or one of its channels is selected. For
        // any other selection, or none, the new label is enough.
        if (treeViewDevices.SelectedNode != null && treeViewDevices.SelectedNode.Parent == null)
        {
          if (treeViewDevices.SelectedNode.Name.ToString() == systemTag)
          {
            m_parent_node = String.Empty;
            ActivateButtons(false);
            ClearData();
            textBoxUDB.Clear();

            String UDB = m_channel.GetParameter(treeViewDevices.SelectedNode.Name.ToString());
            textBoxUDB.Text = XMLFormat(UDB).Replace("\n", System.Environment.NewLine);
            m_parent_node = treeViewDevices.SelectedNode.Name.ToString();
          }
        }
        else if (treeViewDevices.SelectedNode != null && treeViewDevices.SelectedNode.Parent != null && treeViewDevices.SelectedNode.Parent.Name.ToString() == systemTag)
        {
          m_parent_node = String.Empty;
          ActivateButtons(true);
          ClearData();
          textBoxUDB.Clear();

          // Den User Defined Block holen
          String UDB = m_channel.GetParameter(treeViewDevices.SelectedNode.Parent.Name.ToString());
          textBoxUDB.Text = XMLFormat(UDB).Replace("\n", System.Environment.NewLine);
          m_parent_node = treeViewDevices.SelectedNode.Parent.Name.ToString();

          // Den ProcessChannel holen
          String processChannel = m_channel.GetChannelData(treeViewDevices.SelectedNode.Parent.Name.ToString(), Convert.ToInt32(treeViewDevices.SelectedNode.Text.Substring(LocalizedLiterals2.Process_Channel.Length + " ".Length).ToString()));
          textBoxData.Text = XMLFormat(processChannel).Replace("\n", System.Environment.NewLine);

          ReadXMLAddProcessChannelData(processChannel);
        }
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The resource manager supplies localized text and layout. The tab order XML, grid, block is
    /// what makes TabPages[1] the grid tab, and this code wires the tree, grid and button events to
    /// their handlers.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageProcessChannelValidation));
      this.treeViewDevices = new System.Windows.Forms.TreeView();
      this.groupBoxDevices = new System.Windows.Forms.GroupBox();
      this.groupBoxData = new System.Windows.Forms.GroupBox();
      this.tabControlData = new System.Windows.Forms.TabControl();
      this.tabPageXML = new System.Windows.Forms.TabPage();
      this.textBoxData = new System.Windows.Forms.TextBox();
      this.tabPageXMLTags = new System.Windows.Forms.TabPage();
      this.dataGridViewData = new System.Windows.Forms.DataGridView();
      this.TagAttribute = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.tabPageUDB = new System.Windows.Forms.TabPage();
      this.textBoxUDB = new System.Windows.Forms.TextBox();
      this.buttonValidateXML = new System.Windows.Forms.Button();
      this.buttonDownload = new System.Windows.Forms.Button();
      this.buttonValidatebits = new System.Windows.Forms.Button();
      this.buttonValidateUDB = new System.Windows.Forms.Button();
      this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.groupBoxDevices.SuspendLayout();
      this.groupBoxData.SuspendLayout();
      this.tabControlData.SuspendLayout();
      this.tabPageXML.SuspendLayout();
      this.tabPageXMLTags.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewData)).BeginInit();
      this.tabPageUDB.SuspendLayout();
      this.SuspendLayout();
      // 
      // treeViewDevices
      // 
      resources.ApplyResources(this.treeViewDevices, "treeViewDevices");
      this.treeViewDevices.Name = "treeViewDevices";
      this.treeViewDevices.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewDevices_BeforeCollapse);
      this.treeViewDevices.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewDevices_AfterSelect);
      // 
      // groupBoxDevices
      // 
      resources.ApplyResources(this.groupBoxDevices, "groupBoxDevices");
      this.groupBoxDevices.Controls.Add(this.treeViewDevices);
      this.groupBoxDevices.Name = "groupBoxDevices";
      this.groupBoxDevices.TabStop = false;
      // 
      // groupBoxData
      // 
      resources.ApplyResources(this.groupBoxData, "groupBoxData");
      this.groupBoxData.Controls.Add(this.tabControlData);
      this.groupBoxData.Name = "groupBoxData";
      this.groupBoxData.TabStop = false;
      // 
      // tabControlData
      // 
      this.tabControlData.Controls.Add(this.tabPageXML);
      this.tabControlData.Controls.Add(this.tabPageXMLTags);
      this.tabControlData.Controls.Add(this.tabPageUDB);
      resources.ApplyResources(this.tabControlData, "tabControlData");
      this.tabControlData.Name = "tabControlData";
      this.tabControlData.SelectedIndex = 0;
      // 
      // tabPageXML
      // 
      this.tabPageXML.Controls.Add(this.textBoxData);
      resources.ApplyResources(this.tabPageXML, "tabPageXML");
      this.tabPageXML.Name = "tabPageXML";
      this.tabPageXML.UseVisualStyleBackColor = true;
      // 
      // textBoxData
      // 
      this.textBoxData.BackColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(this.textBoxData, "textBoxData");
      this.textBoxData.Name = "textBoxData";
      this.textBoxData.ReadOnly = true;
      // 
      // tabPageXMLTags
      // 
      this.tabPageXMLTags.Controls.Add(this.dataGridViewData);
      resources.ApplyResources(this.tabPageXMLTags, "tabPageXMLTags");
      this.tabPageXMLTags.Name = "tabPageXMLTags";
      this.tabPageXMLTags.UseVisualStyleBackColor = true;
      // 
      // dataGridViewData
      // 
      this.dataGridViewData.AllowUserToAddRows = false;
      this.dataGridViewData.AllowUserToDeleteRows = false;
      this.dataGridViewData.AllowUserToResizeColumns = false;
      this.dataGridViewData.AllowUserToResizeRows = false;
      this.dataGridViewData.BackgroundColor = System.Drawing.SystemColors.Window;
      this.dataGridViewData.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.dataGridViewData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridViewData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
      this.TagAttribute,
      this.Value});
      resources.ApplyResources(this.dataGridViewData, "dataGridViewData");
      this.dataGridViewData.MultiSelect = false;
      this.dataGridViewData.Name = "dataGridViewData";
      this.dataGridViewData.RowHeadersVisible = false;
      this.dataGridViewData.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewData_CellValueChanged);
      // 
      // TagAttribute
      // 
      this.TagAttribute.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      resources.ApplyResources(this.TagAttribute, "TagAttribute");
      this.TagAttribute.Name = "TagAttribute";
      this.TagAttribute.ReadOnly = true;
      this.TagAttribute.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // Value
      // 
      this.Value.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      resources.ApplyResources(this.Value, "Value");
      this.Value.Name = "Value";
      this.Value.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // tabPageUDB
      // 
      this.tabPageUDB.Controls.Add(this.textBoxUDB);
      resources.ApplyResources(this.tabPageUDB, "tabPageUDB");
      this.tabPageUDB.Name = "tabPageUDB";
      this.tabPageUDB.UseVisualStyleBackColor = true;
      // 
      // textBoxUDB
      // 
      this.textBoxUDB.BackColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(this.textBoxUDB, "textBoxUDB");
      this.textBoxUDB.Name = "textBoxUDB";
      this.textBoxUDB.ReadOnly = true;
      // 
      // buttonValidateXML
      // 
      resources.ApplyResources(this.buttonValidateXML, "buttonValidateXML");
      this.buttonValidateXML.Name = "buttonValidateXML";
      this.buttonValidateXML.UseVisualStyleBackColor = true;
      this.buttonValidateXML.Click += new System.EventHandler(this.buttonValidate_Click);
      // 
      // buttonDownload
      // 
      resources.ApplyResources(this.buttonDownload, "buttonDownload");
      this.buttonDownload.Name = "buttonDownload";
      this.buttonDownload.UseVisualStyleBackColor = true;
      this.buttonDownload.Click += new System.EventHandler(this.buttonDownload_Click);
      // 
      // buttonValidatebits
      // 
      resources.ApplyResources(this.buttonValidatebits, "buttonValidatebits");
      this.buttonValidatebits.Name = "buttonValidatebits";
      this.buttonValidatebits.UseVisualStyleBackColor = true;
      this.buttonValidatebits.Click += new System.EventHandler(this.buttonCheckOffsetBitlenght_Click);
      // 
      // buttonValidateUDB
      // 
      resources.ApplyResources(this.buttonValidateUDB, "buttonValidateUDB");
      this.buttonValidateUDB.Name = "buttonValidateUDB";
      this.buttonValidateUDB.UseVisualStyleBackColor = true;
      this.buttonValidateUDB.Click += new System.EventHandler(this.buttonValidateUDB_Click);
      // 
      // dataGridViewTextBoxColumn1
      // 
      this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
      this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
      this.dataGridViewTextBoxColumn1.ReadOnly = true;
      this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // dataGridViewTextBoxColumn2
      // 
      this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
      this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
      this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // PageProcessChannelValidation
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.buttonValidateUDB);
      this.Controls.Add(this.buttonValidatebits);
      this.Controls.Add(this.buttonDownload);
      this.Controls.Add(this.buttonValidateXML);
      this.Controls.Add(this.groupBoxData);
      this.Controls.Add(this.groupBoxDevices);
      this.Name = "PageProcessChannelValidation";
      this.groupBoxDevices.ResumeLayout(false);
      this.groupBoxData.ResumeLayout(false);
      this.tabControlData.ResumeLayout(false);
      this.tabPageXML.ResumeLayout(false);
      this.tabPageXML.PerformLayout();
      this.tabPageXMLTags.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewData)).EndInit();
      this.tabPageUDB.ResumeLayout(false);
      this.tabPageUDB.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}
