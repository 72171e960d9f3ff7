// Stand-in for the FDT frame application's DTM window: builds a DTM core stand-in and its GUI, shows
// the GUI and sends it what a frame and a DTM core send (online state, user level, ActiveX messages,
// language, close).
using System;
using System.Drawing;
using System.Windows.Forms;
using ISFDTTEMPLATE4Lib;
using JaldeMex.DtmGuiLibrary;
using Microsoft.Win32;

namespace FdtFrame
{
    /// <summary>
    /// The frame window around one DTM GUI.
    /// </summary>
    public class FrameWindow : Form
    {
        #region Constants

        /// <summary>The GUIs this program can start.</summary>
        public static readonly string[] GuiNames = { "ModbusTCP", "ModbusTCPAddressTable", "Kinos" };

        /// <summary>The user levels of the User level menu (the FDT user roles).</summary>
        public static readonly string[] UserLevels = { "Observer", "Operator", "Maintenance", "Planning Engineer", "Administrator", "OEM Service" };

        /// <summary>The ActiveX messages the Kinos GUI handles, in the order of the Messages menu.</summary>
        public static readonly ActiveXMessage.eActiveXMessage[] KinosMessages =
        {
            ActiveXMessage.eActiveXMessage.rtMessageStandardGUIuploadCorepInfoBeforeUploadCoreData,
            ActiveXMessage.eActiveXMessage.rtMessageStandardGUIinDCTobjectIsLocked,
            ActiveXMessage.eActiveXMessage.rtMessageStandardGUIinDCTobjectIsUnLocked,
            ActiveXMessage.eActiveXMessage.rtMessageStandardGUIdisabled,
            ActiveXMessage.eActiveXMessage.rtMessageStandardGUIenabled,
            ActiveXMessage.eActiveXMessage.rtMessageStandardGUIcloseSection,
            ActiveXMessage.eActiveXMessage.rtMessageStandardGUIopenSection,
            ActiveXMessage.eActiveXMessage.rtMessageStandardGUIshowWiringDiagram,
            ActiveXMessage.eActiveXMessage.rtMessageStandardUserInterfaceFirmwareUpdate,
            ActiveXMessage.eActiveXMessage.rtMessageStandardUserInterfaceOfflineCommunicationDialogClosed
        };

        /// <summary>The error text of the Kinos core while it refuses KCF version changes.</summary>
        private const string KcfChangeRefusal = "The configuration file version cannot be changed now";

        private const int DeviceChanged = 1066;
        private const int DeviceAdded = 1067;
        private const int DeviceRemoved = 1068;
        private const int ConnectionCounter = 1069;

        #endregion

        #region Fields

        private MenuStrip menuStrip;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel statusLabel;

        #endregion

        #region Constructor and factory

        private FrameWindow(string guiName, Frame frame, object core, StdDtmFormControl gui)
        {
            GuiName = guiName;
            Frame = frame;
            Core = core as ModbusCore;
            KinosCore = core as KinosCore;
            Gui = gui;

            Text = guiName;
            Size = new Size(820, 640);
            StartPosition = FormStartPosition.CenterScreen;

            Gui.Dock = DockStyle.Fill;
            Controls.Add(Gui);
            BuildMenu();
            statusStrip = new StatusStrip();
            statusLabel = new ToolStripStatusLabel();
            statusStrip.Items.Add(statusLabel);
            Controls.Add(statusStrip);
            Controls.Add(menuStrip);
            MainMenuStrip = menuStrip;

            Frame.MessageReceived += ShowStatus;
        }

        /// <summary>
        /// Creates the frame, the DTM core (with its channel or its device) and the GUI named by
        /// args[0].
        /// </summary>
        /// <param name="args">The program arguments; args[0] names the GUI (see GuiNames), for Kinos
        /// args[1] may name the device model (see KinosDevice.Models)</param>
        /// <param name="prepare">Optional settings of the Modbus TCP core made before the GUI is
        /// created</param>
        /// <param name="prepareKinos">Optional settings of the Kinos core (and its Device) made
        /// before the registry value is written and the GUI is created</param>
        /// <returns>The window, not yet shown</returns>
        public static FrameWindow Build(string[] args, Action<ModbusCore> prepare = null, Action<KinosCore> prepareKinos = null)
        {
            if (!IsKnownGui(args))
                throw new ArgumentException(Program.Usage);
            string name = args[0];

            Frame frame = new Frame();
            if (name == "Kinos")
                return BuildKinos(frame, args.Length > 1 ? args[1] : KinosDevice.DefaultModel, prepareKinos);
            ModbusChannel channel = new ModbusChannel();
            ModbusCore core = new ModbusCore(frame, channel);
            if (prepare != null)
                prepare(core);
            RuntimeWrapper runtime = new RuntimeWrapper();
            runtime.Dtm = core;
            runtime.FdtContainer = frame;

            StdDtmFormControl gui;
            if (name == "ModbusTCP")
                gui = new ModbusCommDTM.ModbusTCP(runtime);
            else
                gui = new ModbusCommDTM.ModbusTCPAddressTable(runtime);
            Console.WriteLine("GUI " + name + " created");
            return new FrameWindow(name, frame, core, gui);
        }

        /// <summary>
        /// True when args[0] names a GUI this program can start (and, for Kinos, args[1] is absent
        /// or names a device model).
        /// </summary>
        public static bool IsKnownGui(string[] args)
        {
            if (args == null || args.Length == 0 || Array.IndexOf(GuiNames, args[0]) < 0)
                return false;
            if (args[0] == "Kinos")
                return args.Length == 1 || (args.Length == 2 && KinosDevice.IsKnownModel(args[1]));
            return true;
        }

        /// <summary>
        /// Creates the Kinos device and core, lets prepare change them, writes the registry value
        /// that tells the GUI the DDXML folder and creates StandardGUI over a RuntimeWrapper.
        /// </summary>
        private static FrameWindow BuildKinos(Frame frame, string model, Action<KinosCore> prepare)
        {
            KinosDevice device = new KinosDevice(model);
            KinosCore core = new KinosCore(frame, device);
            if (prepare != null)
                prepare(core);
            WriteDdxmlPath(core.DdxmlFolder);
            RuntimeWrapper runtime = new RuntimeWrapper();
            runtime.Dtm = core;
            runtime.FdtContainer = frame;

            StdDtmFormControl gui = new StandardGUI(runtime);
            Console.WriteLine("GUI Kinos " + device.Model + " created");
            return new FrameWindow("Kinos", frame, core, gui);
        }

        /// <summary>
        /// Writes (or, for null, removes) the registry value from which StandardGUI reads the DDXML
        /// folder: the key and value named by DTM_REGISTRY_PATH and DDXML_REGISTRY_KEY in KinosGUI's
        /// resources (HKEY_CURRENT_USER\Software\KinosDTM, DDXMLPath).
        /// </summary>
        public static void WriteDdxmlPath(string folder)
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager("KinosGUI.Properties.Resources", typeof(StandardGUI).Assembly);
            string keyName = resources.GetString("DTM_REGISTRY_PATH");
            string valueName = resources.GetString("DDXML_REGISTRY_KEY");
            if (folder != null)
            {
                Registry.SetValue(keyName, valueName, folder);
                Console.WriteLine("Registry " + keyName + " " + valueName + " = " + folder);
                return;
            }
            string hive = "HKEY_CURRENT_USER\\";
            if (!keyName.StartsWith(hive, StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Only keys below HKEY_CURRENT_USER can be removed: " + keyName);
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(keyName.Substring(hive.Length), true))
            {
                if (key != null)
                    key.DeleteValue(valueName, false);
            }
            Console.WriteLine("Registry " + keyName + " " + valueName + " removed");
        }

        #endregion

        #region Properties

        /// <summary>The name of the GUI shown (one of GuiNames).</summary>
        public string GuiName { get; private set; }

        public Frame Frame { get; private set; }

        /// <summary>The Modbus TCP core; null for the Kinos GUI.</summary>
        public ModbusCore Core { get; private set; }

        /// <summary>The Kinos core; null for the Modbus TCP GUIs.</summary>
        public KinosCore KinosCore { get; private set; }

        /// <summary>The channel of the Modbus TCP core; null for the Kinos GUI.</summary>
        public ModbusChannel Channel
        {
            get { return Core == null ? null : Core.Channel; }
        }

        public StdDtmFormControl Gui { get; private set; }

        #endregion

        #region Actions (what the frame and the core send)

        /// <summary>
        /// Tells the GUI that the DTM went online or offline.
        /// </summary>
        public void SetOnline(bool online)
        {
            Console.WriteLine(online ? "Online" : "Offline");
            if (KinosCore != null)
                KinosCore.SetOnline(online);
            Gui.OnlineStateChanged(online);
        }

        /// <summary>
        /// Sets the user level of the GUI (see UserLevels).
        /// </summary>
        public void SetUserLevel(string level)
        {
            Console.WriteLine("UserLevel " + level);
            Gui.SetUserLevel(level);
        }

        /// <summary>
        /// Sends an ActiveX message to the GUI with the data a frame sends with it: "true" for GUI
        /// disabled, "false" for GUI enabled, close section and open section, empty otherwise. Before
        /// the project locked and unlocked messages, the Kinos core's P_IsProjectLocked becomes "1"
        /// or "0" and the GUI reads it again, as the GUI takes the lock state from that parameter.
        /// </summary>
        public void SendActiveXMessage(ActiveXMessage.eActiveXMessage message)
        {
            string data;
            switch (message)
            {
                case ActiveXMessage.eActiveXMessage.rtMessageStandardGUIdisabled:
                    data = "true";
                    break;
                case ActiveXMessage.eActiveXMessage.rtMessageStandardGUIenabled:
                case ActiveXMessage.eActiveXMessage.rtMessageStandardGUIcloseSection:
                case ActiveXMessage.eActiveXMessage.rtMessageStandardGUIopenSection:
                    data = "false";
                    break;
                case ActiveXMessage.eActiveXMessage.rtMessageStandardGUIinDCTobjectIsLocked:
                case ActiveXMessage.eActiveXMessage.rtMessageStandardGUIinDCTobjectIsUnLocked:
                    data = string.Empty;
                    if (KinosCore != null)
                        SetProjectLocked(message == ActiveXMessage.eActiveXMessage.rtMessageStandardGUIinDCTobjectIsLocked);
                    break;
                default:
                    data = string.Empty;
                    break;
            }
            Console.WriteLine("ActiveXMessage " + message);
            Gui.IisFdtActiveX4_ActiveXMessage((int)message, data);
        }

        /// <summary>
        /// Fills the identification cards of the Kinos core (see KinosCore.FillIdentityCards) and
        /// sends OfflineCommunicationDialogClosed, as after the core has read the device: the GUI
        /// reads the parameters again.
        /// </summary>
        /// <param name="wrongCrcCard">The card whose CRC is made not to match; null for none</param>
        public void FillIdentityCards(string wrongCrcCard)
        {
            KinosCore.FillIdentityCards(wrongCrcCard);
            SendActiveXMessage(ActiveXMessage.eActiveXMessage.rtMessageStandardUserInterfaceOfflineCommunicationDialogClosed);
        }

        /// <summary>
        /// Renames a child device in the channel and sends message 1066 with its tag.
        /// </summary>
        public void SendDeviceChanged(string systemTag, string newName)
        {
            Channel.RenameDevice(systemTag, newName);
            SendMessage(DeviceChanged, systemTag);
        }

        /// <summary>
        /// Adds a child device to the channel and sends message 1067 with its tag.
        /// </summary>
        /// <returns>The system tag of the new device</returns>
        public string SendDeviceAdded(string systemTag, string name, string address)
        {
            string tag = Channel.AddDevice(systemTag, name, address);
            SendMessage(DeviceAdded, tag);
            return tag;
        }

        /// <summary>
        /// Removes a child device from the channel and sends message 1068 with its tag.
        /// </summary>
        public void SendDeviceRemoved(string systemTag)
        {
            Channel.RemoveDevice(systemTag);
            SendMessage(DeviceRemoved, systemTag);
        }

        /// <summary>
        /// Counts one more connection on the channel and sends message 1069 with "C:n".
        /// </summary>
        /// <returns>The number of connections</returns>
        public int SendConnectionCounter()
        {
            int connections = Channel.BumpConnection();
            SendMessage(ConnectionCounter, "C:" + connections);
            return connections;
        }

        /// <summary>
        /// Asks the GUI to take over the current UI culture.
        /// </summary>
        public bool UpdateLanguage()
        {
            bool result = ((IOnTheFlyLocalization)Gui).UpdateLanguage();
            Console.WriteLine("UpdateLanguage " + System.Threading.Thread.CurrentThread.CurrentUICulture.Name + " = " + result);
            return result;
        }

        /// <summary>
        /// Releases the GUI (GlobalDispose, then Dispose) and closes the window.
        /// </summary>
        public void CloseGui()
        {
            DisposeGui();
            Close();
        }

        #endregion

        #region Menu

        private void BuildMenu()
        {
            menuStrip = new MenuStrip();
            menuStrip.Items.Add(new ToolStripMenuItem("Online", null, (s, e) => Run(() => SetOnline(true))));
            menuStrip.Items.Add(new ToolStripMenuItem("Offline", null, (s, e) => Run(() => SetOnline(false))));

            ToolStripMenuItem messages = new ToolStripMenuItem("Messages");
            if (KinosCore != null)
            {
                ToolStripMenuItem userLevels = new ToolStripMenuItem("User level");
                foreach (string level in UserLevels)
                {
                    string chosen = level;
                    userLevels.DropDownItems.Add(new ToolStripMenuItem(chosen, null, (s, e) => Run(() => SetUserLevel(chosen))));
                }
                menuStrip.Items.Add(userLevels);
                foreach (ActiveXMessage.eActiveXMessage message in KinosMessages)
                {
                    ActiveXMessage.eActiveXMessage chosen = message;
                    messages.DropDownItems.Add(new ToolStripMenuItem(chosen.ToString(), null, (s, e) => Run(() => SendActiveXMessage(chosen))));
                }
                menuStrip.Items.Add(messages);
                ToolStripMenuItem device = new ToolStripMenuItem("Device");
                device.DropDownItems.Add(new ToolStripMenuItem("Second base (tandem)", null, (s, e) => Run(() => ((ToolStripMenuItem)s).Checked = KinosCore.Device.Base2.Present = !KinosCore.Device.Base2.Present)));
                device.DropDownItems.Add(new ToolStripMenuItem("Battery low", null, (s, e) => Run(() => ((ToolStripMenuItem)s).Checked = KinosCore.Device.BatteryLow = !KinosCore.Device.BatteryLow)));
                device.DropDownItems.Add(new ToolStripMenuItem("Base loader frames busy", null, (s, e) => Run(() => ((ToolStripMenuItem)s).Checked = KinosCore.Device.BaseLoaderFramesBusy = !KinosCore.Device.BaseLoaderFramesBusy)));
                device.DropDownItems.Add(new ToolStripMenuItem("Failure code unreadable", null, (s, e) => Run(() => ((ToolStripMenuItem)s).Checked = KinosCore.Device.FailureCodeUnreadable = !KinosCore.Device.FailureCodeUnreadable)));
                menuStrip.Items.Add(device);
                ToolStripMenuItem identity = new ToolStripMenuItem("Identity");
                identity.DropDownItems.Add(new ToolStripMenuItem("Cards consistent", null, (s, e) => Run(() => FillIdentityCards(null))));
                foreach (string card in KinosCore.IdentityCards)
                {
                    string chosen = card;
                    identity.DropDownItems.Add(new ToolStripMenuItem("Cards with " + chosen + " CRC wrong", null, (s, e) => Run(() => FillIdentityCards(chosen))));
                }
                identity.DropDownItems.Add(new ToolStripSeparator());
                identity.DropDownItems.Add(new ToolStripMenuItem("Core refuses KCF change", null, (s, e) => Run(() => ((ToolStripMenuItem)s).Checked = (KinosCore.KcfVersionChangeRefusal = KinosCore.KcfVersionChangeRefusal == null ? KcfChangeRefusal : null) != null)));
                menuStrip.Items.Add(identity);
                menuStrip.Items.Add(new ToolStripMenuItem("Language", null, (s, e) => Run(() => UpdateLanguage())));
                menuStrip.Items.Add(new ToolStripMenuItem("Close", null, (s, e) => Run(CloseGui)));
                return;
            }

            messages.DropDownItems.Add(new ToolStripMenuItem("1066 device changed", null, (s, e) => Run(AskDeviceChanged)));
            messages.DropDownItems.Add(new ToolStripMenuItem("1067 device added", null, (s, e) => Run(AskDeviceAdded)));
            messages.DropDownItems.Add(new ToolStripMenuItem("1068 device removed", null, (s, e) => Run(AskDeviceRemoved)));
            messages.DropDownItems.Add(new ToolStripMenuItem("1069 connection counter", null, (s, e) => Run(() => SendConnectionCounter())));
            menuStrip.Items.Add(messages);

            menuStrip.Items.Add(new ToolStripMenuItem("Language", null, (s, e) => Run(() => UpdateLanguage())));
            menuStrip.Items.Add(new ToolStripMenuItem("Close", null, (s, e) => Run(CloseGui)));
        }

        private void AskDeviceChanged()
        {
            string[] values = Ask("1066 device changed", new string[] { "System tag", "New name" }, new string[] { FirstTag(), string.Empty });
            if (values != null)
                SendDeviceChanged(values[0], values[1]);
        }

        private void AskDeviceAdded()
        {
            string[] values = Ask("1067 device added", new string[] { "System tag", "Name", "Address" }, new string[] { string.Empty, "New device", "192.168.1.20" });
            if (values != null)
                SendDeviceAdded(values[0], values[1], values[2]);
        }

        private void AskDeviceRemoved()
        {
            string[] values = Ask("1068 device removed", new string[] { "System tag" }, new string[] { FirstTag() });
            if (values != null)
                SendDeviceRemoved(values[0]);
        }

        /// <summary>
        /// Runs a menu action; an error is written out and shown in the status line.
        /// </summary>
        private void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception exc)
            {
                Console.WriteLine("Error: " + exc.Message);
                statusLabel.Text = exc.Message;
            }
        }

        /// <summary>
        /// A small dialog with one text box per label; null when cancelled.
        /// </summary>
        private string[] Ask(string title, string[] labels, string[] defaults)
        {
            using (Form dialog = new Form())
            {
                dialog.Text = title;
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.MinimizeBox = false;
                dialog.MaximizeBox = false;
                dialog.ShowInTaskbar = false;
                dialog.ClientSize = new Size(320, labels.Length * 30 + 50);

                TextBox[] boxes = new TextBox[labels.Length];
                for (int i = 0; i < labels.Length; i++)
                {
                    Label label = new Label();
                    label.Text = labels[i];
                    label.SetBounds(10, 13 + i * 30, 90, 20);
                    boxes[i] = new TextBox();
                    boxes[i].Text = defaults[i];
                    boxes[i].SetBounds(105, 10 + i * 30, 205, 20);
                    dialog.Controls.Add(label);
                    dialog.Controls.Add(boxes[i]);
                }
                Button ok = new Button();
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                ok.SetBounds(150, labels.Length * 30 + 15, 75, 25);
                Button cancel = new Button();
                cancel.Text = "Cancel";
                cancel.DialogResult = DialogResult.Cancel;
                cancel.SetBounds(235, labels.Length * 30 + 15, 75, 25);
                dialog.Controls.Add(ok);
                dialog.Controls.Add(cancel);
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;

                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return null;
                string[] values = new string[boxes.Length];
                for (int i = 0; i < boxes.Length; i++)
                {
                    values[i] = boxes[i].Text.Trim();
                }
                return values;
            }
        }

        private string FirstTag()
        {
            return Channel.Devices.Count > 0 ? Channel.Devices[0].SystemTag : string.Empty;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Sets the Kinos core's P_IsProjectLocked and lets the GUI read it again.
        /// </summary>
        private void SetProjectLocked(bool locked)
        {
            KinosCore.SetParameterValue(KinosCore.GetParameterHandle("P_IsProjectLocked"), locked ? "1" : "0");
            ParameterData data;
            Gui.DataManager.GetParameterData("P_IsProjectLocked", out data);
            if (data != null)
                data.UpdateValueImage();
        }

        private void SendMessage(int message, string data)
        {
            Console.WriteLine("ActiveXMessage " + message + " " + data);
            Gui.IisFdtActiveX4_ActiveXMessage(message, data);
        }

        private void ShowStatus(string message)
        {
            statusLabel.Text = message;
        }

        /// <summary>
        /// Releases the GUI once, as the frame does when it closes the DTM window: GlobalDispose,
        /// then Dispose.
        /// </summary>
        private void DisposeGui()
        {
            if (Gui.IsDisposed)
                return;
            bool released = Gui.GlobalDispose(true);
            Console.WriteLine("GlobalDispose " + released);
            Controls.Remove(Gui);
            Gui.Dispose();
            if (Core != null)
                Console.WriteLine("GUI closed, GuiFunctionEnabled=" + Core.GuiFunctionEnabled);
            else
                Console.WriteLine("GUI closed");
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (!e.Cancel)
                DisposeGui();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Frame.MessageReceived -= ShowStatus;
                DisposeGui();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
