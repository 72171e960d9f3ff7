/*
 * Hosts the device configuration screens of one DTM: a tab control holding identification,
 * parameter, relay-assignment, interlocking and alarm-assignment pages. The Load handler works out
 * the device and machine-system variant and the project-lock state from runtime parameters, then
 * builds three pages at once. The interlocking and alarm pages are built the first time their tabs
 * are entered. Frame messages, online-state changes and page events are passed on to every page
 * that exists, so each call checks the page fields for null. Validation on the parameters page can
 * block tab switching, Apply and download, and it drives the status-strip icon.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.Reflection;
using System.Xml.Linq;
using Microsoft.Win32;

using JaldeMex.DtmGuiLibrary;

using KINOSDTMLib;
using ISFDTTEMPLATE4Lib;

using KinosGUI.Helpers;

namespace JaldeMex.DtmGuiLibrary
{
    /// <summary>
    /// Container control for the DTM pages; it extends the standard DTM form and depends on the
    /// Load handler having run before most page fields are non-null.
    /// </summary>
    public class StandardGUI : StdDtmFormControl
    {

        #region Members

        /// <summary>
        /// Help file paths relative to the directory built in GetHelpFilePath; one of them is
        /// chosen by the current UI culture, and the English file is the fallback.
        /// </summary>
        private const string HelpFileEnglish = "Help\\XAR_SOFT_EN.chm";
        private const string HelpFileGerman = "Help\\XAR_SOFT_DE.chm";
        private const string HelpFileFrench = "Help\\XAR_SOFT_FR.chm";
        private const string HelpFileItalian = "Help\\XAR_SOFT_IT.chm";
        private const string HelpFileSpanish = "Help\\XAR_SOFT_ES.chm";
        private const string HelpFileChinese = "Help\\XAR_SOFT_CH.chm";
        private const string HelpFilePortuguese = "Help\\XAR_SOFT_PT.chm";

        /// <summary>
        /// Full help file path built by GetHelpFilePath; it stays empty if the registry value is
        /// missing, and it is then passed as is to SetHelpFile.
        /// </summary>
        string strHelpFilePath = string.Empty;
        /// <summary>
        /// Topic ids passed to SetHelpFile as HelpNavigator.TopicId strings, one per tab, switched
        /// in each tab's Enter handler.
        /// </summary>
        private const string HelpLinkParameters = "130";
        private const string HelpLinkRelayAssignment = "140";
        private const string HelpLinkInterlocking = "150";
        private const string HelpLinkAlarmAssignment = "160";
        private const string HelpLinkDeviceIdentity = "170";

        /// <summary>
        /// Device core interface taken from the runtime in the constructor; it is null when the DTM
        /// interface does not implement it, and every use checks for that.
        /// </summary>
        public KINOSDTMLib.IKinos _KinosCore;
        /// <summary>
        /// Holds the DDXML file name read from a parameter, then the full path after the registry
        /// directory is prefixed in Load.
        /// </summary>
        private string ddxmlName = string.Empty;
        /// <summary>
        /// Status string from the last connection call; FirmwareUpdate treats null as a successful
        /// identification read.
        /// </summary>
        private string status = string.Empty;
        /// <summary>
        /// Worker thread that raises OnlineStateChangedEvent; a new one is started on each
        /// online-state change after any running one is aborted.
        /// </summary>
        private System.Threading.Thread StateUpdateThread;
        /// <summary>
        /// Lowest remote firmware version that allows a firmware update; it is parsed with
        /// System.Version, so "002.000" becomes 2.0.
        /// </summary>
        private const string FW_UPDATE_SUPPORT_REMOTE_VERSION = "002.000";
        #endregion
        #region Designer members
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Image list for the tab headers, filled from the resource stream in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.ImageList imgListTabControl;
        private System.Windows.Forms.TabControl tabControlDTM;
        private System.Windows.Forms.TabPage tpDeviceIdentity;
        private System.Windows.Forms.TabPage tpParameters;
        private System.Windows.Forms.TabPage tpRLAssignment;
        private System.Windows.Forms.TabPage tpInterlocking;
        private System.Windows.Forms.TabPage tpAlarmAssignment;
        #endregion
        #region Standard gui screens
        private KinosGUI.Identification ctrlIdentification;
        private KinosGUI.Parameters ctrlParameters;
        private KinosGUI.RelayAssignment ctrlRelayAssignment;
        private KinosGUI.InterLockingAssignment ctrlInterLockingAssignment;
        private KinosGUI.AlarmAssignment ctrlAlarmAssignment;
        /// <summary>
        /// Machine-system variant passed to every page as SelectedDeviceType; set in Load and
        /// replaced when the parameters page reports a device type change.
        /// </summary>
        private MachineSystem type;
        /// <summary>
        /// Parsed DDXML description created once in Load and handed to the wiring diagram
        /// generator.
        /// </summary>
        private DDXML_V39.DDXML_Object ddxmlObject;
        #endregion
        #region Project Lock

        /// <summary>
        /// Last enable state sent through EnableDtmFormControl; lazily built pages use it so they
        /// open in the same state as the rest of the GUI.
        /// </summary>
        bool bIsGUIEnabled = true;
        /// <summary>
        /// Project-lock flag read in Load and LockProject and given to each page as
        /// IsProjectLocked.
        /// </summary>
        bool bIsProjectLocked;

        //Standard control events
        internal delegate void OnlineStateChangedHandler(bool isOnline);
        /// <summary>
        /// Raised from a worker thread about 500 ms after an online-state change, not on the UI
        /// thread, so handlers must marshal to the UI thread themselves.
        /// </summary>
        internal event OnlineStateChangedHandler OnlineStateChangedEvent;

        #endregion
        #region Properties

        /// <summary>
        /// Exposes the DDXML object built in Load; it is null until Load has parsed the file or if
        /// parsing failed.
        /// </summary>
        public DDXML_V39.DDXML_Object XAR_DDXML_Object
        {
            get
            {
                return ddxmlObject;
            }
            set { ddxmlObject = value; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Default Constructor
        /// </summary>
        public StandardGUI() : this(null) { }

        /// <summary>
        /// DTM Constructor initialization
        /// </summary>
        /// <param name="runtime">runtime</param>

        public StandardGUI(IRuntime runtime) : base(runtime)
        {
            // Builds the designer controls before the core interface is fetched; the pages
            // themselves are only created later in Load.
            InitializeComponent();
            // The cast with "as" yields null instead of throwing when the DTM interface is of
            // another type.
            _KinosCore = RuntimeInterface.GetDtmInterface() as KINOSDTMLib.IKinos;
            //Make sure The DTM cannot be uploaded and compared if it has not been downloaded
            PreventFromUploadAndCompare = true;
        }
        #endregion

        #region Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer component container is disposed here; the pages are children of
            // the tab pages and are disposed with the control tree by the base class.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout: wires panel3 to host the tab control, applies localized
        /// resources, and hooks the tab Selecting and each page's Enter event used for help topics
        /// and lazy page creation.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StandardGUI));
            this.imgListTabControl = new System.Windows.Forms.ImageList(this.components);
            this.tabControlDTM = new System.Windows.Forms.TabControl();
            this.tpParameters = new System.Windows.Forms.TabPage();
            this.tpRLAssignment = new System.Windows.Forms.TabPage();
            this.tpInterlocking = new System.Windows.Forms.TabPage();
            this.tpAlarmAssignment = new System.Windows.Forms.TabPage();
            this.tpDeviceIdentity = new System.Windows.Forms.TabPage();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.decriptionArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.devicePicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyLogo)).BeginInit();
            this.panel1.SuspendLayout();
            this.tabControlDTM.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tabControlDTM);
            resources.ApplyResources(this.panel3, "panel3");
            // 
            // decriptionArea
            // 
            resources.ApplyResources(this.decriptionArea, "decriptionArea");
            // 
            // companyLogo
            // 
            this.companyLogo.Image = KinosGUI.Properties.Resources.ZallanexLogo;
            resources.ApplyResources(this.companyLogo, "companyLogo");
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.panel1, "panel1");
            // 
            // imgListTabControl
            // 
            this.imgListTabControl.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListTabControl.ImageStream")));
            this.imgListTabControl.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListTabControl.Images.SetKeyName(0, "Selected.png");
            this.imgListTabControl.Images.SetKeyName(1, "UnSelect.PNG");
            this.imgListTabControl.Images.SetKeyName(2, "");
            this.imgListTabControl.Images.SetKeyName(3, "");
            this.imgListTabControl.Images.SetKeyName(4, "");
            this.imgListTabControl.Images.SetKeyName(5, "");
            this.imgListTabControl.Images.SetKeyName(6, "");
            this.imgListTabControl.Images.SetKeyName(7, "");
            this.imgListTabControl.Images.SetKeyName(8, "");
            this.imgListTabControl.Images.SetKeyName(9, "");
            this.imgListTabControl.Images.SetKeyName(10, "");
            this.imgListTabControl.Images.SetKeyName(11, "");
            this.imgListTabControl.Images.SetKeyName(12, "");
            this.imgListTabControl.Images.SetKeyName(13, "Alarm");
            this.imgListTabControl.Images.SetKeyName(14, "identity");
            this.imgListTabControl.Images.SetKeyName(15, "Alarm_24.png");
            this.imgListTabControl.Images.SetKeyName(16, "Relays_Assignment_24.png");
            this.imgListTabControl.Images.SetKeyName(17, "Identifcation_24.png");
            this.imgListTabControl.Images.SetKeyName(18, "Parameters_24.png");
            this.imgListTabControl.Images.SetKeyName(19, "Interlock_24.png");
            // 
            // tabControlDTM
            // 
            this.tabControlDTM.Controls.Add(this.tpParameters);
            this.tabControlDTM.Controls.Add(this.tpRLAssignment);
            this.tabControlDTM.Controls.Add(this.tpInterlocking);
            this.tabControlDTM.Controls.Add(this.tpAlarmAssignment);
            this.tabControlDTM.Controls.Add(this.tpDeviceIdentity);
            resources.ApplyResources(this.tabControlDTM, "tabControlDTM");
            this.tabControlDTM.ImageList = this.imgListTabControl;
            this.tabControlDTM.Name = "tabControlDTM";
            this.tabControlDTM.SelectedIndex = 0;
            this.tabControlDTM.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControlDTM.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControlDTM_Selecting);
            // 
            // tpParameters
            // 
            resources.ApplyResources(this.tpParameters, "tpParameters");
            this.tpParameters.Name = "tpParameters";
            this.tpParameters.UseVisualStyleBackColor = true;
            this.tpParameters.Enter += new System.EventHandler(this.tpParameters_Enter);
            // 
            // tpRLAssignment
            // 
            resources.ApplyResources(this.tpRLAssignment, "tpRLAssignment");
            this.tpRLAssignment.Name = "tpRLAssignment";
            this.tpRLAssignment.UseVisualStyleBackColor = true;
            this.tpRLAssignment.Enter += new System.EventHandler(this.tpRLAssignment_Enter);
            // 
            // tpInterlocking
            // 
            resources.ApplyResources(this.tpInterlocking, "tpInterlocking");
            this.tpInterlocking.Name = "tpInterlocking";
            this.tpInterlocking.UseVisualStyleBackColor = true;
            this.tpInterlocking.Enter += new System.EventHandler(this.tpInterlocking_Enter);
            // 
            // tpAlarmAssignment
            // 
            resources.ApplyResources(this.tpAlarmAssignment, "tpAlarmAssignment");
            this.tpAlarmAssignment.Name = "tpAlarmAssignment";
            this.tpAlarmAssignment.UseVisualStyleBackColor = true;
            this.tpAlarmAssignment.Enter += new System.EventHandler(this.tpAlarmAssignment_Enter);
            // 
            // tpDeviceIdentity
            // 
            resources.ApplyResources(this.tpDeviceIdentity, "tpDeviceIdentity");
            this.tpDeviceIdentity.Name = "tpDeviceIdentity";
            this.tpDeviceIdentity.UseVisualStyleBackColor = true;
            this.tpDeviceIdentity.Enter += new System.EventHandler(this.tpDeviceIdentity_Enter);
            // 
            // StandardGUI
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "StandardGUI";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.StandardGUI_Load);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.decriptionArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.devicePicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyLogo)).EndInit();
            this.panel1.ResumeLayout(false);
            this.tabControlDTM.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Ui Events

        /// <summary>
        /// Load event for this DTM
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Event Argument</param>
        private void StandardGUI_Load(object sender, EventArgs e)
        {
            // Load runs in a fixed order: tool-app button layout, DDXML loading,
            // device/machine-system detection, project-lock detection, page creation, header
            // labels, and finally help setup; a DDXML failure returns early and leaves every page
            // field null.
            int nHandle;
            object oValue;

            bool bIsToolApp = false;
            // P_Tool_Info equal to "1" marks the tool-app case, in which the standard OK and
            // Cancel buttons are replaced by a single custom Cancel button.
            DataManager.IParameterInfo.GetParameterHandle("P_Tool_Info", out nHandle);
            DataManager.IParameterValue.GetParameterValue(nHandle, out oValue);
            // The string is checked twice, but only the exact value "1" sets the flag; any other
            // non-empty value leaves it false.
            if (!string.IsNullOrEmpty(oValue.ToString()))
            {
                if (oValue.ToString() == "1")
                {
                    bIsToolApp = true;
                }
            }

            oValue = null;

            // Created in both cases so btnCancel_Click is always wired, but it is only added to
            // the form in the tool-app branch.
            Button buttonCancel = new Button();
            buttonCancel.Click += new EventHandler(btnCancel_Click);

            if (bIsToolApp)
            {
                
                // Only the first child named panel2 is processed; the loop breaks after it, and if
                // no such panel exists nothing changes.
                foreach (Control childControl in Controls)
                {
                    if (childControl.Name.Equals("panel2"))
                    {
                        foreach (Control ctrl in childControl.Controls)
                        {
                            if (ctrl.Name.Equals("buttonOK") || ctrl.Name.Equals("buttonCancel"))
                            {
                                ctrl.Visible = false;
                                if (ctrl.Name.Equals("buttonCancel"))
                                {
                                    // The new button copies text, size, position, docking,
                                    // anchoring and tab order from the original Cancel, so it
                                    // takes that button's exact place.
                                    buttonCancel.Text = ctrl.Text;
                                    buttonCancel.Size = ctrl.Size;
                                    buttonCancel.Location = ctrl.Location;
                                    buttonCancel.Dock = ctrl.Dock;
                                    buttonCancel.Anchor = ctrl.Anchor;
                                    buttonCancel.TabIndex = ctrl.TabIndex;
                                    // buttonApply is looked up by name in the same panel; its
                                    // Enabled state is bound below, so Cancel is clickable only
                                    // while there are changes to apply.
                                    Control ctlApply = childControl.Controls["buttonApply"];
                                    buttonCancel.BackColor = System.Drawing.SystemColors.ControlLight;
                                    // Data binding keeps Enabled in sync with buttonApply.Enabled
                                    // for as long as both controls live.
                                    buttonCancel.DataBindings.Add("Enabled", ctlApply, "Enabled");
                                    buttonCancel.UseVisualStyleBackColor = true;
                                    childControl.Controls.Add(buttonCancel);
                                }
                                
                            }
                            else if (ctrl.Name.Equals("buttonHelp"))
                            {
                                ctrl.Enabled = true;
                            }
                        }
                        // The originals are removed after the loop, not inside it, so the
                        // collection being enumerated is not changed mid-loop; the help button
                        // stays and is enabled.
                        childControl.Controls.Remove(childControl.Controls["buttonOK"]);
                        childControl.Controls.Remove(childControl.Controls["buttonCancel"]);
                        break;
                    }
                }
            }
            else
            {
                // Outside the tool app the standard buttons stay and the unused custom button is
                // only hidden.
                buttonCancel.Visible = false;
            }

            try
            {
                //DDXML name - to initialize the DDXML object during view-object's DTM loading itself according to the runtime.
                //this item is a hidden parameter in the XAR DDXML. It gets populated only while generating the DDXML at the end of DD process.  
                DataManager.IParameterInfo.GetParameterHandle("P_DdXmlFileName", out nHandle);
                // A missing DDXML file name or a missing registry directory both throw into the
                // catch below, which shows one error message and aborts the rest of Load.
                DataManager.IParameterValue.GetParameterValue(nHandle, out oValue);
                if (oValue != null)
                {
                    ddxmlName = oValue.ToString();
                }
                else
                {
                    throw new Exception();
                }

                //Read the DDXML path from the registry
                object objDDXMLPath = Registry.GetValue(KinosGUI.Properties.Resources.DTM_REGISTRY_PATH, KinosGUI.Properties.Resources.DDXML_REGISTRY_KEY, null);
                //DDXML name - to initialize the DDXML at a time only once during the DTM is loaded. 
                if (objDDXMLPath != null)
                {
                    // Full path is the registry directory value, a backslash, then the file name,
                    // for example directory "C:\D" and name "a.xml" give "C:\D\a.xml".
                    ddxmlName = objDDXMLPath + @"\" + ddxmlName;
                    ddxmlObject = new DDXML_V39.DDXML_Object(ddxmlName);
                  
                }
                else
                {
                    throw new Exception();
                }
               
            }
            catch (Exception)
            {
                // Returning here leaves every page uncreated, which is why the other methods test
                // each page field for null.
                MessageBox.Show(KinosGUI.Properties.Resources.StandardGUI_No_valid_DDXML); //to show a messagebox showing error message if no valid DDXML is found.
                return;
            }

            // Get the current device being used. Returns if it is XB12D/XB8D/XB8L.
            DataManager.IParameterInfo.GetParameterHandle("P_DeviceName", out nHandle);
            // The device name value is used again at the end of Load for the header label, so
            // oValue must not be reused before then.
            DataManager.IParameterValue.GetParameterValue(nHandle, out oValue);

            int nMachineSystemHandle;
            // Machine-system value selects the single (0) or tandem (1) variant of the detected
            // device.
            DataManager.IParameterInfo.GetParameterHandle("P_Machine_system", out nMachineSystemHandle);
            object oMachineSystemValue;
            DataManager.IParameterValue.GetParameterValue(nMachineSystemHandle, out oMachineSystemValue);

            // If either value is missing an error is shown, type keeps its default enum value, and
            // the pages are still built with it.
            if (oValue != null && oMachineSystemValue != null)
            {
                string sDevice = oValue.ToString();
                DeviceType eDeviceType;
                // Two spellings are accepted for each of the two smaller device names; any other
                // name, including an unknown one, falls through to the remaining device type.
                if (sDevice.Equals("ZART8L") || sDevice.Equals("XART8L"))
                {
                    eDeviceType = DeviceType.ZART8L;
                }
                else if (sDevice.Equals("ZART8D") || sDevice.Equals("XART8D"))
                {
                    eDeviceType = DeviceType.ZART8D;
                }
                else
                {
                    eDeviceType = DeviceType.ZART12D;
                }

                switch (eDeviceType)
                {
                    case DeviceType.ZART8L:
                        // The unbox cast needs the boxed value to be exactly a ushort, otherwise
                        // it throws InvalidCastException; values other than 0 or 1 leave type
                        // unchanged.
                        if (0 == (ushort)oMachineSystemValue)
                        {
                            type = MachineSystem.XART8L_Single;
                        }
                        else if (1 == (ushort)oMachineSystemValue)
                        {
                            type = MachineSystem.XART8L_Tandem;
                        }

                        break;

                    case DeviceType.ZART8D:
                        if (0 == (ushort)oMachineSystemValue)
                        {
                            type = MachineSystem.XART8D_Single;
                        }
                        else if (1 == (ushort)oMachineSystemValue)
                        {
                            type = MachineSystem.XART8D_Tandem;
                        }

                        break;

                    case DeviceType.ZART12D:
                        if (0 == (ushort)oMachineSystemValue)
                        {
                            type = MachineSystem.XART12D_Single;
                        }
                        else if (1 == (ushort)oMachineSystemValue)
                        {
                            type = MachineSystem.XART12D_Tandem;
                        }

                        break;

                    default:
                        break;
                }
            }
            else
            {
                // Only a message is shown; Load continues and the pages are created with the
                // current type.
                MessageBox.Show(KinosGUI.Properties.Resources.StandardGUI_Load_Device_Failed);
            }

            #region Project Lock

            //P_Project_Password_Enable_ID state is to check 
            //whether the project is created from menu
            //option"Create project with protected view-object DTM " 
            //or by merely introducing a view-object DTM by selecting it from combo.
            int nHandle2;
            object oValue2;
            // The lock parameter is only consulted when password protection is enabled for the
            // project; otherwise bIsProjectLocked stays false.
            DataManager.IParameterInfo.GetParameterHandle("P_Project_Password_Enable_ID", out nHandle2);
            DataManager.IParameterValue.GetParameterValue(nHandle2, out oValue2);

            if (oValue2 != null)
            {
                string strProjectPasswordEnableStatus = Convert.ToString(oValue2);
                // Convert.ToString turns a numeric 1 and the string "1" into the same text, so
                // either storage form is accepted.
                if (strProjectPasswordEnableStatus == "1")
                {
                    DataManager.IParameterInfo.GetParameterHandle("P_IsProjectLocked", out nHandle2);
                    DataManager.IParameterValue.GetParameterValue(nHandle2, out oValue2);

                    if (oValue2 != null)
                    {
                        string strIsProjectLocked = Convert.ToString(oValue2);
                        // Any value other than "1" counts as unlocked.
                        bIsProjectLocked = strIsProjectLocked == "1";
                    }
                }
            }

            #endregion Project Lock

            //No need to process OnlineStateChange
            ctrlIdentification = new KinosGUI.Identification
            {
                SelectedDeviceType = type,
                Dock = DockStyle.Fill
            };

            // Each page is added to its tab before InitializeControls, so it is already parented
            // when it builds its own controls.
            tpDeviceIdentity.Controls.Add(ctrlIdentification);
            ctrlIdentification.InitializeControls();
            // A KCF version change on the identification page re-evaluates all parameters and
            // refreshes the other pages; see ctrlIdentification_KCFVersionChanged.
            ctrlIdentification.KCFVersionChanged += new EventHandler(ctrlIdentification_KCFVersionChanged); //when hardware version changes

            // The relay and parameter pages get the lock flag at creation; later lock changes
            // reach them through LockProject.
            ctrlRelayAssignment = new KinosGUI.RelayAssignment()
            {
                SelectedDeviceType = type,
                IsProjectLocked = bIsProjectLocked,
                Dock = DockStyle.Fill
            };

            tpRLAssignment.Controls.Add(ctrlRelayAssignment);
            ctrlRelayAssignment.InitializeControls();

            ctrlParameters = new KinosGUI.Parameters()
            {
                SelectedDeviceType = type,
                IsProjectLocked = bIsProjectLocked,
                Dock = DockStyle.Fill
            };

            tpParameters.Controls.Add(ctrlParameters);
            ctrlParameters.InitializeControls();
            // Device type changes made on the parameters page are spread to the other pages by
            // ParameterScreen_DeviceTypeChange.
            ctrlParameters.DeviceTypeChange += ParameterScreen_DeviceTypeChange;

            // Both variants of the two smaller devices and the default share one picture; only the
            // two variants of the larger device use the other.
            switch (type)
            {
                case MachineSystem.XART8L_Single:
                    devicePicture.Image = KinosGUI.Properties.Resources.XART8;
                    break;
                case MachineSystem.XART8L_Tandem:
                    devicePicture.Image = KinosGUI.Properties.Resources.XART8;
                    break;
                case MachineSystem.XART8D_Single:
                    devicePicture.Image = KinosGUI.Properties.Resources.XART8;
                    break;
                case MachineSystem.XART8D_Tandem:
                    devicePicture.Image = KinosGUI.Properties.Resources.XART8;
                        break;
                case MachineSystem.XART12D_Single:
                    devicePicture.Image = KinosGUI.Properties.Resources.XART12;
                        break;
                case MachineSystem.XART12D_Tandem:
                    devicePicture.Image = KinosGUI.Properties.Resources.XART12;
                    break;
                default:
                    devicePicture.Image = KinosGUI.Properties.Resources.XART8;
                    break;
            }

            // Shows the raw device name value read earlier; Convert.ToString gives an empty string
            // if it is null.
            labelDeviceNameAndType.Text = Convert.ToString(oValue);
            labelDeviceDescription.Text = KinosGUI.Properties.Resources.DTMDescription;
            //
            //Get the version number of the DTM
            //
            labelDtmSpecificLine.Text = string.Format("DTM Version: {0}", Assembly.GetExecutingAssembly().GetName().Version);

            //To Reset or change the controls status according to the situation.
            if (IsOnline)
            {
                // When already online on load, Apply is disabled; IsOnline is true here, so the
                // argument is always false.
                EnableButtonApply(!IsOnline);
            }

            // Clears the changed-parameter list after all pages are initialised, so the pencil
            // icon and Apply state start from an empty list.
            DataManager.ResetChangedParameterData();
            // Help path must be computed before SetHelpFile; the Parameters topic is set first
            // because that tab is selected at index 0.
            GetHelpFilePath();
            SetHelpFile(strHelpFilePath, HelpNavigator.TopicId, HelpLinkParameters);
        }

        /// <summary>
        /// Event to handle DDXML KCF version change 
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event object</param>        
        private void ctrlIdentification_KCFVersionChanged(object sender, EventArgs e)
        {
            //Clear validations for all the parameters to check the validations as per the new KCF version.
            SetRuntime(GetRuntimeWrapper());
            // After the runtime is rebuilt from a fresh wrapper, each known parameter handle has
            // its value image refreshed so validation uses the rules of the new version.
            IEnumerable<int> parameterHandles = RuntimeInterface.GetParameterHandleList();
            if (parameterHandles != null)
            {
                foreach (int p in parameterHandles)
                {
                    ParameterData parameterData;
                    DataManager.GetParameterData(p, out parameterData);
                    if (parameterData != null)
                    {
                        // Both the shallow and the deep value image are refreshed for each
                        // parameter that has data; handles without data are skipped.
                        parameterData.UpdateValueImage();
                        parameterData.UpdateValueImageDeep();
                    }
                }
            }

            #region MyRegion
            ParameterData pdKCFVersionParam;
            // The current KCF version is read as an object and passed as a string to the relay and
            // parameter pages; those pages must already exist, so this path needs a completed
            // Load.
            DataManager.GetParameterData("P_KCFVersion_ID", out pdKCFVersionParam);
            object oKCFVersion;
            DataManager.IParameterValue.GetParameterValue(pdKCFVersionParam.ParameterHandle, out oKCFVersion);
            //Relay assignment control
            ctrlRelayAssignment.KCFVersionChanged(oKCFVersion.ToString());
            //Parameter control
            ctrlParameters.KCFVersionChanged(oKCFVersion.ToString());
            // Identification info is refreshed last, after the other pages have taken the new
            // version.
            ctrlIdentification.SetIdentificationInfo();
            #endregion
        }

        /// <summary>
        /// Creation of runtime wrapper
        /// </summary>
        /// <returns></returns>
        private RuntimeWrapper GetRuntimeWrapper()
        {
            // Bundles the current runtime's DTM, container, function call, invoke id and
            // GUI-enabled flag so SetRuntime can be called with a fresh copy.
            RuntimeWrapper runtimeWrapper = new RuntimeWrapper();
            runtimeWrapper.Dtm = RuntimeInterface.GetDtmInterface();
            runtimeWrapper.FdtContainer = RuntimeInterface.GetFdtContainerInterface();
            runtimeWrapper.FunctionCall = RuntimeInterface.GetFunctionCall();
            runtimeWrapper.InvokeId = RuntimeInterface.GetInvokeId();
            runtimeWrapper.SystemParameterForGuiEnabled = RuntimeInterface.SystemParameterForGuiEnabled;
            return runtimeWrapper;
        }

        /// <summary>
        /// While any render on the screen, 
        /// it will refreshes the screen.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            // The base size handling is posted to the message queue instead of run at once; before
            // the handle exists nothing is done at all.
            if (IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    base.OnSizeChanged(e);
                }));
            }
        }

        /// <summary>
        /// Restore the values from the configuration.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {   //Button is added dynamically on load
            // Only reached from the custom Cancel button added in the tool-app layout.
            CancelChanges();
        }

        /// <summary>
        /// Restores each changed parameter to its last value and then reloads every page from the
        /// data so the display matches.
        /// </summary>
        private void CancelChanges()
        {            
            //get all parameters that were changed
            List<ParameterData> changedParams = DataManager.GetChangedParameterData();

            // The list is fetched once; each pass takes its first entry, restores the control
            // string from the last stored value and refreshes its display controls, and the loop
            // runs while that list still holds entries.
            while (changedParams.Count != 0)
            {
                ParameterData paramData = changedParams[0];
                paramData.GetControlString();
                paramData.SetControlString(paramData.GetLastValueString());
                DataManager.UpdateDisplayControls(paramData.ParameterHandle);
            }
            // Pages reload their values after the restore, so the screens show the reverted data.
            UploadUpdate();
        }

        /// <summary>
        /// Updates all the screens on Device type changes
        /// 
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event object</param>
        private void ParameterScreen_DeviceTypeChange(object sender, DeviceTypeChangedEventArgs e)
        {
            // Stores the new type so pages created later, such as the lazy interlocking and alarm
            // pages, start with it.
            type = e.ChangedDeviceType;

            // The parameters page is the source of the event and is not notified; interlocking is
            // not notified either.
            if (ctrlRelayAssignment != null)
            {
                ctrlRelayAssignment.DeviceTypeChanged(e.ChangedDeviceType);
            }

            if (ctrlAlarmAssignment != null)
            {
                ctrlAlarmAssignment.DeviceTypeChanged(e.ChangedDeviceType);
            }

            if (ctrlIdentification != null)
            {
                ctrlIdentification.DeviceTypeChanged(e.ChangedDeviceType);
            }
        }

        /// <summary>
        /// Method - This method implements the event
        ///  and act according to the messages passed
        /// </summary>
        /// <param name="vMessage"></param>
        /// <param name="vData"></param>
        public override void IisFdtActiveX4_ActiveXMessage(object vMessage, object vData)
        {
            // Base handling runs first, then the message is mapped to a local action; any
            // exception from the handlers is swallowed.
            base.IisFdtActiveX4_ActiveXMessage(vMessage, vData);
            try
            {
                bool bSendingSuccess;
                // Do the work according to the message from frame
                switch (Convert.ToInt32(vMessage))
                {
                    case (int)ISFDTTEMPLATE4Lib.ActiveXMessage.eActiveXMessage.rtMessageStandardGUIuploadCorepInfoBeforeUploadCoreData:
                        // Pages are reloaded first, then every changed parameter is written
                        // through the data manager; the success flag is not checked.
                        UploadUpdate();
                        //Calls the function to write the parameters data into device
                        DataManager.ApplyChanges(DataManager.GetChangedParameterData(), out bSendingSuccess);

                        break;

                    // Project is locked
                    case (int)ISFDTTEMPLATE4Lib.ActiveXMessage.eActiveXMessage.rtMessageStandardGUIinDCTobjectIsLocked:
                        LockProject(true);
                        break;

                    // Project is unlocked
                    case (int)ISFDTTEMPLATE4Lib.ActiveXMessage.eActiveXMessage.rtMessageStandardGUIinDCTobjectIsUnLocked:
                        LockProject(false);
                        break;

                    // Engineering mode is 1: project, GUI disabled, "true"
                    case (int)ISFDTTEMPLATE4Lib.ActiveXMessage.eActiveXMessage.rtMessageStandardGUIdisabled:
                        EnableDtmFormControl(false);
                        break;

                    // Engineering mode is 0: online, GUI enabled, "false"
                    case (int)ISFDTTEMPLATE4Lib.ActiveXMessage.eActiveXMessage.rtMessageStandardGUIenabled:
                        EnableDtmFormControl(true);
                        break;

                    // Engineering mode is 0: online, GUI section closure notified, "false"
                    case (int)ISFDTTEMPLATE4Lib.ActiveXMessage.eActiveXMessage.rtMessageStandardGUIcloseSection:
                        HandleDataChangeBeforeDownload();
                        break;

                    // Engineering mode is 0: online, GUI section opening notified, "false"
                    case (int)ISFDTTEMPLATE4Lib.ActiveXMessage.eActiveXMessage.rtMessageStandardGUIopenSection:
                        HandleDataChangeBeforeUpload();
                        break;

                    // Wiring Diagram
                    case (int)ISFDTTEMPLATE4Lib.ActiveXMessage.eActiveXMessage.rtMessageStandardGUIshowWiringDiagram:
                        WiringDiagram();
                        break;

                    //Firmware Update
                    case (int)ISFDTTEMPLATE4Lib.ActiveXMessage.eActiveXMessage.rtMessageStandardUserInterfaceFirmwareUpdate:
                        FirmwareUpdate();
                        break;

                    //To Refresh all the parameters values once FDT dialog is closed.
                    case (int)ISFDTTEMPLATE4Lib.ActiveXMessage.eActiveXMessage.rtMessageStandardUserInterfaceOfflineCommunicationDialogClosed:
                        // Reuses the KCF version handler with a null EventArgs to re-evaluate and
                        // refresh all parameter values.
                        ctrlIdentification_KCFVersionChanged(this, null);
                        break;
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Converts a hex string into bytes two characters at a time, for example "0A1F" gives
        /// {0x0A, 0x1F}.
        /// </summary>
        public static byte[] ConvertHexStringToByteArray(string hexString)
        {
            // An odd-length string throws ArgumentException; an empty string gives an empty array.
            if (hexString.Length % 2 != 0)
            {
                throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "The binary key cannot have an odd number of digits: {0}", hexString));
            }

            byte[] HexAsBytes = new byte[hexString.Length / 2];
            for (int index = 0; index < HexAsBytes.Length; index++)
            {
                // byte.Parse throws FormatException on any non-hex pair.
                HexAsBytes[index] = byte.Parse(hexString.Substring(index * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }

            return HexAsBytes;
        }

        /// <summary>
        /// The core thread is stopped with 1 at the start and every exit path calls
        /// ResumeCoreThread, so the thread is resumed whether or not the wizard opens.
        /// </summary>
        private void FirmwareUpdate()
        {
            if(_KinosCore != null)
              _KinosCore.FirmwareUpdateStopThread(1);

            // The wizard dialog receives the runtime and this control before it is shown.
            KinosGUI.Firmware_Update.FirmwareUpdate FolderBrowseDialog = new KinosGUI.Firmware_Update.FirmwareUpdate();
            FolderBrowseDialog.RunTime = RuntimeInterface;
            FolderBrowseDialog.StandardGui = this;

            //Connection default values
            byte bNetMask = 1;
            // Net mask 1 and group address 0 are the default addressing used for the
            // identification read.
            byte bGroupAddress = 0;
            byte pBtAddress = 0;
            Array pData;

            // A fresh connection is set up for each update; ReadDeviceIdentification returns null
            // on success and a status text otherwise.
            ConnectionManager connection = new ConnectionManager();
            connection.StandardGui = this;
            connection.RunTime = RuntimeInterface;
            connection.GetConnection();

            // Read Device identification
            status = connection.ReadDeviceIdentification(bNetMask, bGroupAddress, out pBtAddress, out pData);

            if (status == null)
            {
                #region Read Firmware version and update GUI

                //To restrict download some old hardware which doesn't support firmware update.
                byte[] v_byteFirmVersion = ConvertHexStringToByteArray(pData.GetValue(2).ToString());
                // Element 2 of the identification data is a hex string whose bytes are decoded as
                // UTF-8 into a dotted version string.
                string sFirmVer = System.Text.Encoding.UTF8.GetString(v_byteFirmVersion);

                // One fixed version text skips the version check entirely; any other text is
                // parsed by System.Version and throws if it is not a valid version.
                bool bIsRemoteDownload = "5A5.5A5".Equals(sFirmVer, StringComparison.InvariantCultureIgnoreCase);
                Version remoteVer = null;
                if (!bIsRemoteDownload)
                {
                    remoteVer = new Version(sFirmVer);
                }

                // Comparison is numeric per component, for example "001.005" parses to 1.5, which
                // is below 2.0 and is rejected.
                Version supportVer = new Version(FW_UPDATE_SUPPORT_REMOTE_VERSION);

                // An older remote gets an error message, the core thread is resumed, and the
                // update is abandoned.
                if (remoteVer != null && remoteVer < supportVer)
                {
                    MessageBox.Show(this, string.Format(KinosGUI.Properties.Resources.Message_FirmwareUpdateNotSupportedOnOlderRemote, sFirmVer), KinosGUI.Properties.Resources.Message_Title_FirmwareUpdate, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ResumeCoreThread();
                    return;
                }
                #endregion

                // The user must confirm the warning; answering No only resumes the core thread.
                DialogResult Result = MessageBox.Show(this, KinosGUI.Properties.Resources.Message_FirmwareUpdateWarning, KinosGUI.Properties.Resources.Message_Title_FirmwareUpdate, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (Result == DialogResult.Yes)
                {
                    #region
                    string strResponse;

                    int nTransferPasswordEnableHandle;
                    DataManager.IParameterInfo.GetParameterHandle("P_KCF_Transfer_Password_Enable_ID", out nTransferPasswordEnableHandle);
                    ParameterData pdTransferPasswordEnable;
                    DataManager.GetParameterData("P_KCF_Transfer_Password_Enable_ID", out pdTransferPasswordEnable);
                    // The enable flag is read from the parameter's control string, so it reflects
                    // the value shown on screen, including unapplied edits.
                    int iTransferPasswordEnable = Convert.ToInt32(pdTransferPasswordEnable.GetControlString());
                    
                    // With the transfer password enabled, the stored password is read from the
                    // device and must be validated before the wizard opens.
                    if (iTransferPasswordEnable == 1)
                    {
                        connection.ReadHoldingRegisters("5", "98", out strResponse);
                        string strmyvalue = strResponse;
                        // Two four-character fields are cut from fixed offsets 16 and 20 of the
                        // register response, which must be at least 24 characters long.
                        string strTransferPassword = strmyvalue.Substring(16, 4);
                        string strTransferPasswordFormat = strmyvalue.Substring(20, 4);
                        // The second field is placed in front of the first, for example "1234"
                        // then "0005" gives "00051234".
                        strTransferPasswordFormat += strTransferPassword;
                        string strReverseTransferPasswordFormat = "";
                        // The combined text is reversed character by character, so "00051234"
                        // becomes "43215000".
                        for (int j = strTransferPasswordFormat.Length - 1; j >= 0; j--)
                        {
                            strReverseTransferPasswordFormat += strTransferPasswordFormat[j];

                        }
                        // Trim removes zeros from both ends, so "43215000" becomes "43215"; this
                        // text is what the password dialog checks against.
                        strReverseTransferPasswordFormat = strReverseTransferPasswordFormat.Trim(new Char[] { '0' });
                        XARPrivateDialogs.PasswordManager LocPasswordManager = new XARPrivateDialogs.PasswordManager();
                        // Only a result converting to 1 counts as valid; anything else resumes the
                        // core thread and returns without opening the wizard.
                        int iPasswordIsValid = Convert.ToInt32(LocPasswordManager.ValidatePassword(strReverseTransferPasswordFormat));

                        if (iPasswordIsValid != 1)
                        {
                            ResumeCoreThread();
                            return;
                        }
                        // The wizard is modal; ResumeCoreThread below only runs after it is
                        // closed.
                        FolderBrowseDialog.ShowDialog(this);
                        #endregion
                    }
                    else
                    {
                        // Without a transfer password the same registers are read but the response
                        // is not used before the wizard opens.
                        connection.ReadHoldingRegisters("5", "98", out strResponse);
                        FolderBrowseDialog.ShowDialog(this);
                    }
                    // However the wizard ended, the core's thread runs again once it has closed.
                    ResumeCoreThread();
                }
                else
                {
                    ResumeCoreThread();
                }
            }
            else
            {
                // A non-null status from the identification read means no answer from the device;
                // the core thread is still resumed.
                MessageBox.Show("Device not responding. \r\n Please check the connection", "Firmware Update", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ResumeCoreThread();
            }
        }

        /// <summary>
        /// Undoes the stop of the core's thread when the firmware update ends, whether the wizard
        /// was opened or not.
        /// </summary>
        private void ResumeCoreThread()
        {
            // Passing 0 reverses the stop request made with 1 at the start of FirmwareUpdate.
            if (_KinosCore != null)
                _KinosCore.FirmwareUpdateStopThread(0);
        }


        /// <summary>
        /// Lock Project
        /// </summary>
        /// <param name="bLockProject"></param>
        private void LockProject(bool bLockProject)
        {
            // Locking re-reads the stored flag rather than assuming true, so a value other than
            // "1" still leaves the pages unlocked.
            if (bLockProject)
            {
                int nHandle2;
                object oValue2;
                DataManager.IParameterInfo.GetParameterHandle("P_IsProjectLocked", out nHandle2);
                DataManager.IParameterValue.GetParameterValue(nHandle2, out oValue2);

                if (oValue2 != null)
                {
                    string strIsProjectLocked = Convert.ToString(oValue2);
                    bIsProjectLocked = strIsProjectLocked == "1";
                }
            }
            else
            {
                // Unlocking always clears the flag regardless of the stored parameter.
                bIsProjectLocked = false;
            }

            // Every page that has been created gets the new state; lazy pages not yet built pick
            // it up from bIsProjectLocked at creation.
            if (null != ctrlRelayAssignment)
                ctrlRelayAssignment.LockProject(bIsProjectLocked);
            if (null != ctrlParameters)
                ctrlParameters.LockProject(bIsProjectLocked);
            if (null != ctrlInterLockingAssignment)
                ctrlInterLockingAssignment.LockProject(bIsProjectLocked);
            if (null != ctrlAlarmAssignment)
                ctrlAlarmAssignment.LockProject(bIsProjectLocked);
        }

        /// <summary>
        /// Function is called when the GUI section is opened.
        /// To handle the changed parameters before upload.
        /// </summary>
        private void HandleDataChangeBeforeUpload()
        {
            //Before uploading, the system must have rejected all the changes in the gui.
            CancelChanges();
        }

         /// <summary>
        /// Function is called when the GUI section is closed,
        /// to handle the changed parameters before download. 
        /// </summary>
        private void HandleDataChangeBeforeDownload()
        {
            // Failed validation on the parameters page flags P_IsGUIValidationFailed with "1" and
            // stops here, so the user is not asked to apply.
            if (null != ctrlParameters)
            {
                if (!ctrlParameters.CheckValidations())
                {
                    int nIsGUIValidationFailedHandle;
                    DataManager.IParameterInfo.GetParameterHandle("P_IsGUIValidationFailed", out nIsGUIValidationFailedHandle);
                    // The flag is written through the runtime, not the data manager, so the frame
                    // can read it.
                    RuntimeInterface.SetParameterValue(nIsGUIValidationFailedHandle, "1");
                    return;
                }
            }
            

            // The user is only asked when there are pending changes; Yes writes them to the device
            // and No reverts them.
            if (0 < DataManager.GetChangedParameterData().Count)
            {
                //Check if the settings has been changed in offline mode and not downloaded to remote, 
                DialogResult dr = ErrorManager.OutputMessage(KinosGUI.Properties.Resources.GUI_Changed, KinosGUI.Properties.Resources.Dialog_Title_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dr == DialogResult.Yes)
                {
                    bool bSendingSuccess;
                    DataManager.ApplyChanges(DataManager.GetChangedParameterData(), out bSendingSuccess);
                }
                else
                {
                    CancelChanges();
                }
            }
        }


        /// <summary>
        /// Update All the screenss
        /// </summary>
        private void UploadUpdate()
        {
            // Update availability of RL or system parameters due to machine system
            if(null != ctrlRelayAssignment)
                ctrlRelayAssignment.LoadDefaultValues();

            // Each existing page reloads its values from the data; the identification page is
            // refreshed last with SetIdentificationInfo.
            if (null != ctrlParameters)
                ctrlParameters.LoadDefaultValues();

            if(null != ctrlInterLockingAssignment)
                ctrlInterLockingAssignment.LoadDefaultValues();

            if (null != ctrlAlarmAssignment)
                ctrlAlarmAssignment.LoadDefaultValues();

            if (null != ctrlIdentification)
                ctrlIdentification.SetIdentificationInfo();
        }

        /// <summary>
        /// Wraps the base Apply with a validation gate on the parameters page; when that page does
        /// not exist, validation counts as passed.
        /// </summary>
        public override bool ApplyChanges()
        {
            bool bResult = false;
            bool parametersValidationState = true;
            
            // If the parameters are invalid, nothing is applied and false is returned.
            // The base result is returned only when validation passes.
            if (null != ctrlParameters)
                parametersValidationState = ctrlParameters.CheckValidations();

            if (parametersValidationState)
            {
                bResult = base.ApplyChanges();
            }

            return bResult;
        }


        /// <summary>
        /// Dispose all the UI and unsubscribing from various events
        /// </summary>
        /// <param name="dispose"></param>
        /// <returns></returns>
        public override bool GlobalDispose(bool dispose)
        {
            // Cleanup only runs when the base reports the control as disposed, and the same result
            // is returned.
            bool bDisposed = base.GlobalDispose(dispose);

            if (bDisposed)
            {
                //Unsubscribing from events
                if (ctrlParameters != null)
                    ctrlParameters.DeviceTypeChange -= ParameterScreen_DeviceTypeChange;

                // Any state override set on these two parameters is cleared on dispose; the first
                // is dereferenced without a null check, so it must exist in the data set.
                ParameterData LevelSequence;
                DataManager.GetParameterData("P_Acces_Sequence_ID", out LevelSequence);
                // unsetting the override rule to the state
                if (LevelSequence.StatesOverride != null)
                {
                    LevelSequence.SetStatesOverride(null);
                }

                // The second parameter is only cleared when its data exists.
                ParameterData bleIDParam;
                DataManager.GetParameterData("P_BleIDBase2", out bleIDParam);
                // unsetting the override rule to the state
                if (bleIDParam != null)
                {
                    bleIDParam.SetStatesOverride(null);
                }
            }
            return bDisposed;
        }

        /// <summary>
        /// Cancels a tab switch while the parameters page reports invalid values, keeping the user
        /// on the page until they are fixed.
        /// </summary>
        private void tabControlDTM_Selecting(object sender, TabControlCancelEventArgs e)
        {
            bool parametersValidationState = true;
            
            if (null != ctrlParameters)
                parametersValidationState = ctrlParameters.CheckValidations();

            if (!parametersValidationState)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Maps the dirty and valid flags to the three states of ShowPencilIconOnDirtyDataSet
        /// before the base handling runs.
        /// </summary>
        public override void DataSetChanged(bool modified, bool valid)
        {
            // Modified and valid shows the pencil or error icon. Not modified clears the slot.
            // Modified but invalid passes false, which shows the error icon.
            if (modified && valid != false)
            {
                ShowPencilIconOnDirtyDataSet(true);
            }
            else if (modified && !valid)
            {
                ShowPencilIconOnDirtyDataSet(false);
            }
            else
            {
                ShowPencilIconOnDirtyDataSet(null);
            }
            base.DataSetChanged(modified, valid);
        }

        /// <summary>
        /// Delegate used to re-enter ShowPencilIconOnDirtyDataSet on the UI thread with its
        /// nullable argument.
        /// </summary>
        private delegate void ShowPencilIconOnDirtyDataSetDelegate(bool? state);
        /// <summary>
        /// Sets status-strip item 5 to empty (null), pencil (true) or error (false); calls from
        /// other threads are posted to the UI thread and return at once.
        /// </summary>
        internal void ShowPencilIconOnDirtyDataSet(bool? state)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new ShowPencilIconOnDirtyDataSetDelegate(ShowPencilIconOnDirtyDataSet), new object[] { state });
                return;
            }

            // A null state clears the image, text and tooltip of the slot.
            if (state == null)
            {
                if (Controls["statusstrip1"] != null)
                {
                    // Indexing Items[5] throws ArgumentOutOfRangeException if the strip holds
                    // fewer than six items; the null check does not cover that.
                    ToolStripItem item = ((StatusStrip)Controls["statusstrip1"]).Items[5];
                    if (item != null)
                    {
                        item.Text = String.Empty;
                        item.Image = KinosGUI.Properties.Resources.IconEmpty;
                        item.ToolTipText = String.Empty;
                    }
                }
            }
            else
            {
                // The error icon replaces the pencil when the data set is invalid or the
                // parameters screen reports an error state.
                bool parametersValidationState = false;
                
                // Without a parameters page the error state counts as false, so only the state
                // argument decides the icon.
                if (null != ctrlParameters)
                    parametersValidationState = ctrlParameters.GetParameterErrorState();

                if (Controls["statusstrip1"] != null)
                {
                    // The pencil is shown only when state is true and the parameters page reports
                    // no error; a false state or a reported error both show the error icon.
                    if (!parametersValidationState && state == true)
                    {
                        ToolStripItem item = ((StatusStrip)Controls["statusstrip1"]).Items[5];
                        if (item != null)
                        {
                            item.Image = KinosGUI.Properties.Resources.IconPencil;
                            item.ToolTipText = KinosGUI.Properties.Resources.Modified;
                        }
                    }
                    else
                    {
                        ToolStripItem item = ((StatusStrip)Controls["statusstrip1"]).Items[5];
                        if (item != null)
                        {
                            item.Image = KinosGUI.Properties.Resources.IconError;
                            item.ToolTipText = KinosGUI.Properties.Resources.InvalidValue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Status-strip item 1 shows the cyclic-refresh icon while online and is cleared otherwise;
        /// it needs a strip named statusstrip1.
        /// </summary>
        private void ShowCommunicationInProgressIcon(bool bShowIcon)
        {
            if (Controls["statusstrip1"] != null)
            {
                ToolStripItem item = ((StatusStrip)Controls["statusstrip1"]).Items[1];
                if (item != null)
                {
                    // The dynamic value resource is converted with ToBitmap, while the empty icon
                    // is used as is.
                    item.Image = bShowIcon ? KinosGUI.Properties.Resources.DynamicValue.ToBitmap() : KinosGUI.Properties.Resources.IconEmpty;
                    item.ToolTipText = bShowIcon ? KinosGUI.Properties.Resources.Cyclic_Refresh : String.Empty;
                }
            }
        }

        /// <summary>
        /// This is the standard event handler for online state change.
        /// </summary>
        /// <param name="online">online</param>
        public override void OnlineStateChanged(bool online)
        {
            // The base handler runs first, then the event thread is restarted, then the controls
            // change only when called on the UI thread.
            try
            {
                base.OnlineStateChanged(online);

                // A still-running event thread is aborted so only the latest state is raised; a
                // sleeping thread is not in the Running state and is left alone.
                if ((StateUpdateThread != null) && (StateUpdateThread.ThreadState == System.Threading.ThreadState.Running))
                    StateUpdateThread.Abort();

                // The event is raised on a new thread with the new state boxed as its argument.
                StateUpdateThread = new Thread(new ParameterizedThreadStart(UpdateStateChangedEvent));
                StateUpdateThread.Start(online);

                if (online)
                {
                    // Called from another thread, the icon and enable changes are skipped
                    // entirely.
                    if (!this.InvokeRequired)
                    {
                        ShowCommunicationInProgressIcon(true);
                        EnableDtmFormControl(false);
                        EnableButtonApply(false);
                    }
                }
                else
                {
                    if (!this.InvokeRequired)
                    {
                        ShowCommunicationInProgressIcon(false);
                        EnableDtmFormControl(true);
                        //check to show image pencil
                        bool isDataChanged = DataManager.GetChangedParameterData().Count > 0;
                        // Going offline enables Apply only when changed parameters remain.
                        EnableButtonApply(isDataChanged);
                    }
                }
            }
            catch (ThreadAbortException)
            {
            }
        }

        /// <summary>
        /// Passes the enable state to each existing page; before Load has created the
        /// identification page it does nothing, not even store the state.
        /// </summary>
        public override void EnableDtmFormControl(bool enabled)
        {
            if (ctrlIdentification == null)
            {
                return;
            }

            // Stored so the interlocking and alarm pages, when built later, open with the same
            // enable state.
            bIsGUIEnabled = enabled;

            if (ctrlIdentification != null)
                ctrlIdentification.EnableDtmFormControl(enabled);

            if (ctrlParameters != null)
                ctrlParameters.EnableDtmFormControl(enabled);

            if (ctrlRelayAssignment != null)
                ctrlRelayAssignment.EnableDtmFormControl(enabled);

            if (ctrlInterLockingAssignment != null)
                ctrlInterLockingAssignment.EnableDtmFormControl(enabled);

            if (ctrlAlarmAssignment != null)
                ctrlAlarmAssignment.EnableDtmFormControl(enabled);
        }

        /// <summary>
        /// Thread entry for OnlineStateChangedEvent; it waits 500 ms and raises the event only if
        /// handlers are attached.
        /// </summary>
        private void UpdateStateChangedEvent(object online)
        {
            bool bOnline = (bool)online;
            if (OnlineStateChangedEvent != null)
            {
                Thread.Sleep(500);
                OnlineStateChangedEvent(bOnline);
            }
        }

        /// <summary>
        /// Sets the help topic on every entry, and builds the page on first entry only, enabled
        /// only if offline and the GUI is enabled.
        /// </summary>
        private void tpAlarmAssignment_Enter(object sender, EventArgs e)
        {
            SetHelpFile(strHelpFilePath, HelpNavigator.TopicId, HelpLinkAlarmAssignment);
            //Lazy initialization is required as alarm assignment control causes flickering on splitter panel.
            if (ctrlAlarmAssignment == null)
            {
                ctrlAlarmAssignment = new KinosGUI.AlarmAssignment()
                {
                    SelectedDeviceType = type,
                    IsProjectLocked = bIsProjectLocked,
                    Dock = DockStyle.Fill
                };

                tpAlarmAssignment.Controls.Add(ctrlAlarmAssignment);
                ctrlAlarmAssignment.InitializeControls();
                // The new page would otherwise keep its own default enable state, since
                // EnableDtmFormControl calls before its creation did not reach it.
                ctrlAlarmAssignment.EnableDtmFormControl(!IsOnline && bIsGUIEnabled);
            }
        }

        /// <summary>
        /// Same lazy creation as the alarm tab: the page is built once, with the current type and
        /// lock state, the first time the tab is entered.
        /// </summary>
        private void tpInterlocking_Enter(object sender, EventArgs e)
        {
            SetHelpFile(strHelpFilePath, HelpNavigator.TopicId, HelpLinkInterlocking);
            //Lazy initialization is required as the assignment control causes flickering on splitter panel.            
            if (ctrlInterLockingAssignment == null)
            {
                ctrlInterLockingAssignment = new KinosGUI.InterLockingAssignment()
                {
                    SelectedDeviceType = type,
                    IsProjectLocked = bIsProjectLocked,
                    Dock = DockStyle.Fill
                };

                tpInterlocking.Controls.Add(ctrlInterLockingAssignment);
                ctrlInterLockingAssignment.InitializeControls();
                // Enabled only when offline and the GUI is enabled, matching pages created in
                // Load.
                ctrlInterLockingAssignment.EnableDtmFormControl(!IsOnline && bIsGUIEnabled);
            }
        }

        /// <summary>
        /// Only switches the help topic; this page is built in Load.
        /// </summary>
        private void tpParameters_Enter(object sender, EventArgs e)
        {
            SetHelpFile(strHelpFilePath, HelpNavigator.TopicId, HelpLinkParameters);
        }

        private void tpRLAssignment_Enter(object sender, EventArgs e)
        {
            SetHelpFile(strHelpFilePath, HelpNavigator.TopicId, HelpLinkRelayAssignment); 
        }

        private void tpDeviceIdentity_Enter(object sender, EventArgs e)
        {
            SetHelpFile(strHelpFilePath, HelpNavigator.TopicId, HelpLinkDeviceIdentity);
         }

        /// <summary>
        /// This method is called to set user level in DTM.
        /// </summary>
        /// <param name="userLevel">userLevel</param>
        protected override void SetUserLevelDerived(string userLevel)
        {
            // The GUI is disabled when the data set is reported as not locked, and left as it is
            // when locked.
            if (!CheckIdDataSetLocked())
            {
                EnableDtmFormControl(false);
            }
        }

        /// <summary>
        /// Returns true only when the core reports the exact string "true"; a null core or any
        /// other text gives false.
        /// </summary>
        public bool CheckIdDataSetLocked()
        {
            bool bIsIdDataSetLocked = false;
            string bIsDataSetLocked = null;
            if (null != _KinosCore)
            {
                _KinosCore.CheckIfDataSetIsLocked(ref bIsDataSetLocked);

            }
            if (bIsDataSetLocked != null && bIsDataSetLocked.Equals("true"))
            {
                bIsIdDataSetLocked = true;
            }
            return bIsIdDataSetLocked;
        }

     /// <summary>
     /// Detects the device type the same way Load does, then generates a wiring diagram from it and
     /// the loaded DDXML object; nothing happens if either parameter is missing.
     /// </summary>
     public void WiringDiagram()
        {

        //Code to get the device name
            int nHandle;
            DataManager.IParameterInfo.GetParameterHandle("P_DeviceName", out nHandle);
            object oValue;
            DataManager.IParameterValue.GetParameterValue(nHandle, out oValue);

            int nMachineSystemHandle;
            DataManager.IParameterInfo.GetParameterHandle("P_Machine_system", out nMachineSystemHandle);
            object oMachineSystemValue;
            DataManager.IParameterValue.GetParameterValue(nMachineSystemHandle, out oMachineSystemValue);

            //end of code to get device name

            if (oValue != null && oMachineSystemValue != null)
            {
               string sDevice = oValue.ToString();
		DeviceType eDeviceType;
                // Unknown device names fall back to the larger device type, as in Load.
                if (sDevice.Equals("ZART8L") || sDevice.Equals("XART8L"))
                {
                    eDeviceType = DeviceType.ZART8L;
                }
                else if (sDevice.Equals("ZART8D") || sDevice.Equals("XART8D"))
                {
                    eDeviceType = DeviceType.ZART8D;
                }
                else
                {
                    eDeviceType = DeviceType.ZART12D;
                }

                // The machine-system value is only checked for presence here; the diagram uses the
                // device type alone.
                KinosGUI.Wiring_Diagram.WiringDiagram wiringDiagram = new KinosGUI.Wiring_Diagram.WiringDiagram();
                wiringDiagram.GenerateWiringDiagram(eDeviceType, ddxmlObject);
            }
        }

        /// <summary>
        /// Reads one holding register from the device while online and stores the connection status
        /// in the status field; offline it does nothing.
        /// </summary>
        private void CheckMachinePolling()
        {
            if (IsOnline)
            {
                string strResponse = string.Empty;
                // Read Device identification
                ConnectionManager connection = new ConnectionManager();
                connection.StandardGui = this;
                connection.GetConnection();

                //Check if machine is polling.
                status = connection.ReadHoldingRegisters("1280", "1", out strResponse);
            }
        }

        /// <summary>
        /// Builds strHelpFilePath from the same registry directory used for the DDXML and a help
        /// file chosen by the current UI culture.
        /// </summary>
        public void GetHelpFilePath()
        {
            // Keys are Windows locale identifiers, both neutral (for example 0x0007 German) and
            // regional (for example 0x0407 German, Germany), so a culture matches by its exact
            // LCID.
            Dictionary<int, string> CultureLibrary = new Dictionary<int, string>() {
                { 0x0409, HelpFileEnglish },
                { 9,      HelpFileEnglish },

                { 0x0007, HelpFileGerman },
                { 0x0807, HelpFileGerman },
                { 0x0407, HelpFileGerman },
                { 0x0c07, HelpFileGerman },
                { 0x1007, HelpFileGerman },
                { 0x1407, HelpFileGerman },

                { 0x000C, HelpFileFrench },
                { 0x040C, HelpFileFrench },
                { 0x080C, HelpFileFrench },
                { 0x0c0C, HelpFileFrench },
                { 0x100C, HelpFileFrench },
                { 0x140C, HelpFileFrench },
                { 0x180C, HelpFileFrench },

                { 0x0010, HelpFileItalian },
                { 0x0410, HelpFileItalian },
                { 0x0810, HelpFileItalian },

                { 0x000A, HelpFileSpanish },
                { 0x040A, HelpFileSpanish },
                { 0x080A, HelpFileSpanish },
                { 0x0C0A, HelpFileSpanish },
                { 0x100A, HelpFileSpanish },
                { 0x140A, HelpFileSpanish },
                { 0x180A, HelpFileSpanish },
                { 0x1C0A, HelpFileSpanish },
                { 0x200A, HelpFileSpanish },
                { 0x240A, HelpFileSpanish },
                { 0x280A, HelpFileSpanish },
                { 0x2C0A, HelpFileSpanish },
                { 0x300A, HelpFileSpanish },
                { 0x340A, HelpFileSpanish },
                { 0x380A, HelpFileSpanish },
                { 0x3C0A, HelpFileSpanish },
                { 0x400A, HelpFileSpanish },
                { 0x440A, HelpFileSpanish },
                { 0x480A, HelpFileSpanish },
                { 0x4C0A, HelpFileSpanish },
                { 0x500A, HelpFileSpanish },

                { 0x0004, HelpFileChinese },
                { 0x0804, HelpFileChinese },
                { 0x0404, HelpFileChinese },
                { 0x0c04, HelpFileChinese },
                { 0x1004, HelpFileChinese },
                { 0x1404, HelpFileChinese },
                { 0x7c04, HelpFileChinese },
              
                { 0x0016, HelpFilePortuguese }, 
                { 0x0416, HelpFilePortuguese },
                { 0x0816, HelpFilePortuguese }

            };
            // If the registry value is missing, strHelpFilePath is left unchanged, which is empty
            // unless set earlier.
            object locPath = Registry.GetValue(KinosGUI.Properties.Resources.DTM_REGISTRY_PATH, KinosGUI.Properties.Resources.DDXML_REGISTRY_KEY, null);
            if (locPath != null)
            {
                strHelpFilePath = locPath.ToString();
                // The last five characters of the registry path are cut before the relative help
                // file name is appended; a value shorter than five characters throws
                // ArgumentOutOfRangeException.
                strHelpFilePath = strHelpFilePath.Substring(0, strHelpFilePath.Length - 5);
                CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
                // Cultures not in the table, for example Japanese, fall back to the English help
                // file.
                string LibraryVal = CultureLibrary.ContainsKey(culture.LCID) ? CultureLibrary[culture.LCID] : HelpFileEnglish;
                strHelpFilePath = strHelpFilePath + LibraryVal;
            }

        }
        #endregion Methods
    }
}
