/*
 * Hosts the main tabbed GUI of the Modbus TCP communication DTM. It gets the DTM core and its
 * communication channel from the runtime and registers them, with the data manager, parameter
 * handler and container, in ToolLib.GlobalDataManager under a per-instance guid prefix. Child
 * pages receive that guid so they can look these objects up. Host ActiveX messages are routed to
 * the address table, runtime and optional channel validation pages, and some pages are initialized
 * only when their tab is first selected. A keyboard combination toggles channel debug logging or
 * shows a hidden channel validation tab, and disposal removes the guid-prefixed entries and
 * re-enables the DTM GUI function that construction disabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using JaldeMex.DtmGuiLibrary;
using MBTCP_InterfacesLib;
using ToolLib;

namespace ModbusCommDTM
{
    public partial class ModbusTCP : StdDtmFormControl, IOnTheFlyLocalization
    {
        /// <summary>
        /// Set by RetrieveDTMPointer. Only dtm and channel are required; the other three interfaces
        /// come from plain casts and may stay null.
        /// </summary>
        IMBTCP_Core dtm;
        IMBTCP_Channel channel;
        Jigfdt.Fdt100.IFdtContainer fdtContainer;
        ISFDTTEMPLATE4Lib.IisFdtParameterHandler4 paraHandler;
        Jigfdt.Fdt100.IDtmEvents dtmEvents;
        /// <summary>
        /// Per-instance key prefix for every GlobalDataManager entry written here; Dispose removes
        /// entries by this prefix.
        /// </summary>
        string guid;
        string helpfilePath;
        /// <summary>
        /// Tab index last passed to InitHelpFile, reused by UpdateLanguage to reapply the same
        /// topic after a language change.
        /// </summary>
        int lastHelpFileState = 0;
        /// <summary>
        /// Compared with 1: when equal, feedback goes to a message box, otherwise to LogMessage.
        /// </summary>
        int isPrivateDialogEnabled;
        /// <summary>
        /// Guards the one-time Init of the address table page on its first selection.
        /// </summary>
        bool isAddressTableInitialized = false;

        /// <summary>
        /// Held-key flags, set on KeyDown and cleared on KeyUp, so a combination is detected when
        /// its last key goes down while the others are still held.
        /// </summary>
        bool bCtrl = false;
        bool bA = false;
        bool bL = false;
        bool bP = false;
        /// <summary>
        /// bChannelTabActive tells whether the validation tab is currently in the tab control;
        /// bChannelTabInitialized tells whether its page has been created, which happens once on
        /// first activation.
        /// </summary>
        bool bChannelTabActive = false;
        bool bChannelTabInitialized = false;

        public ModbusTCP()
            : this(null)
        {

        }
        public ModbusTCP(IRuntime runtime)
            : base(runtime)
        {
            // Controls must exist before Init, which sets label texts, initializes the pages and
            // removes tabs.
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// Initializes the DTM GUI
        /// </summary>
        private void Init()
        {
            PreventFromUploadAndCompare = true;

            guid = Guid.NewGuid().ToString();
            // Called outside the try block below, so a missing DTM or channel, or a failure in the
            // two DTM calls that follow, propagates out of the constructor instead of being shown
            // in a message box.
            RetrieveDTMPointer();
            isPrivateDialogEnabled = dtm.IsPrivateDialogEnabled();
            // Disabled here and re-enabled in Dispose(true).
            dtm.EnableGUIFunction(false);
            try
            {

                //get P_InstallPath_ID
                helpfilePath = string.Empty;
                ParameterData parameter;
                // If the install path parameter is missing, helpfilePath stays empty and the
                // localized help file name is used on its own.
                ErrorItem error = base.DataManager.GetParameterData("P_InstallPath_ID", out parameter);
                if (error == null)
                    helpfilePath = parameter.GetControlString();
                // Starts with the configuration topic, matching the initial SelectedIndex of 0.
                InitHelpFile(0);

                // get P_FlagSilentMode_ID
                bool silentModeActive = false;
                error = base.DataManager.GetParameterData("P_FlagSilentMode_ID", out parameter);
                if (error == null)
                {
                    string stringValue = parameter.GetControlString();
                    // The comparison is exact and case-sensitive: only "True" turns silent mode
                    // on, while "true", an empty string or a missing parameter leave it false.
                    if (stringValue.Equals("False"))
                    {
                        silentModeActive = false;
                    }
                    if (stringValue.Equals("True"))
                    {
                        silentModeActive = true;
                    }
                }

                // set entries to the singleton
                ToolLib.GlobalDataManager.SetEntry(guid + "DTM", dtm);
                // These guid-prefixed keys are how child pages find the shared objects; for
                // example PageAddressTable2 reads guid + "CommChannel".
                ToolLib.GlobalDataManager.SetEntry(guid + "CommChannel", channel);
                ToolLib.GlobalDataManager.SetEntry(guid + "FdtContainer", fdtContainer);
                ToolLib.GlobalDataManager.SetEntry(guid + "DataManager", base.DataManager);
                ToolLib.GlobalDataManager.SetEntry(guid + "ParaHandler", paraHandler);
                ToolLib.GlobalDataManager.SetEntry(guid + "IDtmEvents", dtmEvents);
                ToolLib.GlobalDataManager.SetEntry(guid + "PrivateDialog", isPrivateDialogEnabled);
                ToolLib.GlobalDataManager.SetEntry(guid + "P_FlagSilentMode_ID", silentModeActive);
                // This key has no guid prefix, so it is shared with other forms (the address table
                // form writes it too) and the last value written wins.
                ToolLib.GlobalDataManager.SetEntry("PrivateDialog", isPrivateDialogEnabled);


                // If the core does not implement the base DTM interface, the InvalidCastException
                // below is caught and shown, and the pages stay uninitialized.
                ISFDTTEMPLATE4Lib.IisFdtBaseDTM core = dtm as ISFDTTEMPLATE4Lib.IisFdtBaseDTM;
                if (core != null)
                {
                    string systemTag = core.GetSystemTag();

                    // For example, system tag "PLC1" gives "PLC1/ModbusTCPCommChannel".
                    string channelPath = systemTag + "/" + "ModbusTCPCommChannel";
                    //set entries to the GlobalDataManager
                    ToolLib.GlobalDataManager.SetEntry(guid + "ChannelPath", channelPath);
                    ToolLib.GlobalDataManager.SetEntry(guid + "Systemtag", systemTag);
                }
                else
                    throw new InvalidCastException("Pointer to CoreDTM could not be initialized");

                // Pages are initialized only after all guid-keyed entries are registered; the
                // address table page is initialized later, on first selection.
                pageConfigurationTCP.Init();
                pageRuntime1.Init(guid);
                pageScanRange1.Init(guid);

                // init label texts with content
                this.labelDtmSpecificLine.Text = String.Empty;
                this.labelDeviceDescription.Text = dtm.GetDTMVersion();
                this.labelDeviceNameAndType.Text = LocalizedLiterals.Modbus_TCP_CommunicationDTM;

                //remove Process Channel Tab from the list
                tabControl.Controls.Remove(tabPageProcessChannel);

                // The scan range tab is removed only when the parameter reads exactly "False"; a
                // missing parameter leaves flagScanTab empty and the tab stays.
                string flagScanTab = string.Empty;
                error = base.DataManager.GetParameterData("P_FlagScanTab_ID", out parameter);
                if (error == null)
                    flagScanTab = parameter.GetControlString();
                if (flagScanTab.Equals("False"))
                {
                    //remove Scan Range Tab from the list
                    tabControl.Controls.Remove(tabScanRange);
                }

            }
            catch (Exception exc)
            {
                // A failure reports its message here, and every step after the failing one is
                // skipped.
                MessageBox.Show(exc.Message);
            }

        }
        /// <summary>
        /// The base class handles the message first, then system-tag notifications are forwarded to
        /// the pages.
        /// </summary>
        public override void IisFdtActiveX4_ActiveXMessage(object vMessage, object vData)
        {
            base.IisFdtActiveX4_ActiveXMessage(vMessage, vData);

            // Exceptions from the dispatch below, such as vData not being a string, are swallowed
            // so they never reach the host.
            try
            {
                // The message arrives as a boxed int or uint, and both are widened to long; any
                // other type leaves 0, which matches no case.
                long longMessage = 0;
                if (vMessage is uint)
                {
                    longMessage = (uint)vMessage;
                }

                if (vMessage is int)
                {
                    longMessage = (int)vMessage;
                }

                // Codes 1066, 1067 and 1068 change, add and remove the address table entry for the
                // system tag in vData; 1069 passes it to the runtime page's connection counter
                // update.
                switch (longMessage)
                {
                    case 1066:
                        {
                            string systemTag = (string)vData;
                            pageAddressTable1.CoreSync_ChangeEntry(systemTag);
                            // channel tab
                            if (bChannelTabActive)
                            {
                                // The validation page exists only after its first activation, so
                                // it is updated only while its tab is active.
                                pageProcessChannelValidation1.ChangeEntry(systemTag);
                            }

                            break;
                        }
                    case 1067:
                        {
                            string systemTag = (string)vData;
                            pageAddressTable1.CoreSync_AddEntry(systemTag);
                            if (bChannelTabActive)
                            {
                                pageProcessChannelValidation1.AddEntry(systemTag);
                            }
                            break;
                        }
                    case 1068:
                        {
                            string systemTag = (string)vData;
                            pageAddressTable1.CoreSync_RemoveEntry(systemTag);
                            if (bChannelTabActive)
                            {
                                pageProcessChannelValidation1.RemoveEntry(systemTag);
                            }
                            break;
                        }
                    case 1069:
                        {
                            string systemTag = (string)vData;
                            pageRuntime1.UpdateConnectionCounter(systemTag);
                            break;
                        }
                }
            }
            catch(Exception)
            {
            }
        }
        /// <summary>
        /// Connects the GUI with the dtm by getting the dtm pointer and the channel
        /// </summary>
        private void RetrieveDTMPointer()
        {
            // get DTM's pointer
            dtm = RuntimeInterface.GetDtmInterface() as IMBTCP_Core;

			// Only dtm and channel are checked below; paraHandler, fdtContainer and dtmEvents stay
			// null if the object does not implement the interface.
			if (dtm != null)
			{ 
            paraHandler = dtm as ISFDTTEMPLATE4Lib.IisFdtParameterHandler4;
            fdtContainer = dtm.GetFDTContainer() as Jigfdt.Fdt100.IFdtContainer;
            // The event sink is taken from the container object, not from the DTM.
            dtmEvents = fdtContainer as Jigfdt.Fdt100.IDtmEvents;

            channel = dtm.GetCommChannel() as IMBTCP_Channel;
			}

            // Init does not catch this, so construction fails.
            if (dtm == null || channel == null)
                throw new Exception("Pointer to DTM could not be initalized");
        }

        /// <summary>
        /// Check and apply logic for the GUI
        /// </summary>
        /// <returns>Returns true if everything is correct</returns>
        public override bool ApplyChanges()
        {
            // Stops at the first failing step, in this order: runtime page, base class, then
            // address writes to the channel. Later steps are not run and earlier ones are not
            // undone.
            if (!pageRuntime1.Apply()) return false;
            if (!base.ApplyChanges()) return false;
            if (!pageAddressTable1.Apply()) return false;
            
            return true;
        }
        /// <summary>
        /// Check changes and sets the states and reset states if database changed
        /// </summary>
        /// <param name="online">Returns true if online</param>
        public override void OnlineStateChanged(bool online)
        {
            base.OnlineStateChanged(online);
            // The reset runs before the pages switch online, so timeout and retry return to their
            // last updated values first.
            if (online) ResetConfigParameters();

            //Check the configuration pagen is initalized
            if (pageConfigurationTCP != null)
            {
                if (online)
                {
                    pageConfigurationTCP.SetOnline(true);
                    pageAddressTable1.SetOnline(true);
                }
                else
                {
                    pageConfigurationTCP.SetOnline(false);
                    pageAddressTable1.SetOnline(false);
                }
            }


        }
        private void ResetConfigParameters()
        {
            /*
             * In case of offline/online transition, the values of these parameters have to be reset to the value of the last update.
             * The current value is the value to be used for the next update in case of an upload.
             * However, updated DTM parameter will always keep the latest value, so no problem for transaction related parameters.
             * Only for configuration parameters which are changed by consistency checks we have to make sure
             * that the parameter data manager always keeps the last updated value as original
            */

            string[] updateArray = new string[] {
                "P_Timeout_ID", 
                "P_RetryNb_ID" 
            };

            // Only parameters in the changed list are touched. Each one whose ID is in updateArray
            // gets its control string set back to its last value string; the others keep their
            // pending values.
            List<ParameterData> parameterList = new List<ParameterData>(DataManager.GetChangedParameterData());
            if (parameterList.Count > 0)
            {
                foreach (ParameterData pd in parameterList)
                {

                    for (int i = 0; i < updateArray.Length; i++)
                    {
                        if (pd.ParameterID.Equals(updateArray[i]))
                        {
                            pd.SetControlString(pd.GetLastValueString());
                        }
                    }

                }

            }
        }
    
        /// <summary>
        /// Log message by using the FDT's DtmInformation log functionality
        /// </summary>
        /// <param name="message">Message to be logged</param>
        private void LogMessage(string message)
        {
            // Uses the fixed source tag "Systag" and does nothing when the container did not
            // provide IDtmEvents.
            if (dtmEvents != null) dtmEvents.OnErrorMessage("Systag", message);
        }

        /// <summary>
        /// Cleanup and dispose method of the GUI
        /// </summary>
        /// <param name="disposing">Used to dispose the dtm</param>
        protected override void Dispose(bool disposing)
        {
            // Runs on both the disposing and finalizer paths, before any other cleanup.
            ToolLib.GlobalDataManager.RemoveEntriesStartingWithId(guid);
            if (disposing)
            {
                // enable GUI => CR145730 : necessary to be sure the GUI is reinitilised
                dtm.EnableGUIFunction(true);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Channel Tab Validation

        /// <summary>
        /// Each KeyDown adds the pressed key to the held flags, then checks both combinations:
        /// Ctrl+A+L toggles the channel's debug mode, and Ctrl+A+P shows or hides the validation
        /// tab. Example: holding Ctrl, pressing A, then P sets bCtrl, bA and bP, so the third
        /// KeyDown triggers the tab toggle.
        /// </summary>
        private void tabControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
                bCtrl = true;
            if (e.KeyCode == Keys.A)
                bA = true;
            if (e.KeyCode == Keys.L)
                bL = true;
            if (e.KeyCode == Keys.P)
                bP = true;


            // Stays as this text when channel is null, so the user still gets feedback.
            string localizedMessage = "Internal error: CommChannel not defined";
            if (bCtrl && bA && bL)
            {

                if (channel != null)
                {
                    bool debug = channel.GetFlagDebugMode();
                    if (debug)
                    {
                        channel.SetFlagDebugMode(false);
                        localizedMessage = LocalizedLiterals.Advanced_logging_has_been_deactivated;
                    }
                    else
                    {
                        channel.SetFlagDebugMode(true);
                        localizedMessage = LocalizedLiterals.Advanced_logging_has_been_activated;
                    }

                }
                // A value of 1 shows a message box; any other value sends the text to the FDT log.
                if (isPrivateDialogEnabled == 1)
                    MessageBox.Show(localizedMessage);
                else LogMessage(localizedMessage);

                // Clears Ctrl, A and L, so an auto-repeated L while Ctrl is held does not toggle
                // again until A is pressed anew; bP is left as it is.
                bCtrl = false;
                bA = false;
                bL = false;
            }

            // ActivateChannelTab clears all key flags, so once this branch runs, the next check
            // sees them false and one keystroke cannot both show and hide the tab.
            if (bCtrl && bA && bP && !bChannelTabActive)
            {
                if (isPrivateDialogEnabled == 1)
                    MessageBox.Show("ChannelTab has been activated");
                else LogMessage("ChannelTab has been activated");

                ActivateChannelTab(true);
            }

            if (bCtrl && bA && bP && bChannelTabActive)
            {
                if (isPrivateDialogEnabled == 1)
                    MessageBox.Show("ChannelTab has been deactivated");
                else LogMessage("ChannelTab has been deactivated");
                ActivateChannelTab(false);
            }
        }

        /// <summary>
        /// Builds the validation page once, on first activation, applying its resources the same
        /// way InitializeComponent does for the other pages; later activations reuse it.
        /// </summary>
        private void ActivateChannelTab(bool active)
        {
            if (active)
            {
                if (!bChannelTabInitialized)
                {
                    pageProcessChannelValidation1 = new PageProcessChannelValidation();
                    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModbusTCP));
                    //
                    //tabPage1
                    //
                    this.tabPageProcessChannel.Controls.Add(this.pageProcessChannelValidation1);
                    resources.ApplyResources(this.tabPageProcessChannel, "tabPage1");
                    this.tabPageProcessChannel.Name = "tabPage1";
                    this.tabPageProcessChannel.UseVisualStyleBackColor = true;
                    // 
                    // pageProcessChannelValidation1
                    //
                    resources.ApplyResources(this.pageProcessChannelValidation1, "pageProcessChannelValidation1");
                    this.pageProcessChannelValidation1.Name = "pageProcessChannelValidation1";
                    this.pageProcessChannelValidation1.Dock = DockStyle.Fill;
                    this.bChannelTabInitialized = true;
                }
                // Init removed this tab, so adding it places it after the remaining tabs.
                tabControl.Controls.Add(tabPageProcessChannel);

                bChannelTabActive = true;
                bCtrl = false;
                bA = false;
                bL = false;
                bP = false;
            }
            else
            {
                // The page object is kept, so a later activation re-adds it without rebuilding.
                tabControl.Controls.Remove(tabPageProcessChannel);
                bChannelTabActive = false;
                bCtrl = false;
                bA = false;
                bL = false;
                bP = false;
            }
        }

        /// <summary>
        /// Each released key clears its own flag.
        /// </summary>
        private void tabControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control)
                bCtrl = false;
            if (e.KeyCode == Keys.A)
                bA = false;
            if (e.KeyCode == Keys.L)
                bL = false;
            if (e.KeyCode == Keys.P)
                bP = false;
        }
        #endregion

        /// <summary>
        /// The selected index picks the help topic. The address table page is initialized once, on
        /// first selection, with the channel's IsAddressTableInitialized result as forceInit; the
        /// validation page is initialized on every selection.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            InitHelpFile(tabControl.SelectedIndex);

            if (tabControl.SelectedTab == tabAddressTable && !isAddressTableInitialized)
            {
                bool forceInit = channel.IsAddressTableInitialized();
                pageAddressTable1.Init(guid, forceInit, 0x02);
                isAddressTableInitialized = true;
               
            }

            if (tabControl.SelectedTab == tabPageProcessChannel)
            {
                pageProcessChannelValidation1.Init(guid);
            }

        }


        #region IOnTheFlyLocalization Members
        /// <summary>
        /// Records the state even when no case matches, so an index such as 4 leaves the previous
        /// topic in place, and it is also what UpdateLanguage reapplies.
        /// </summary>
        private void InitHelpFile(int state)
        {
            // The help file name is localized, which is why a language change calls this again.
            string helpfile = helpfilePath + LocalizedLiterals.HelpFile;
            lastHelpFileState = state;
            switch (state)
            {
                //configuration
                case 0:
                    {
                        SetHelpFile(helpfile, HelpNavigator.Topic, "MBTCPDTM_D-SG-0028378.htm");
                        break;
                    }
                //runtime
                case 1:
                    {
                        SetHelpFile(helpfile, HelpNavigator.Topic, "MBTCPDTM_D-SG-0027465.htm");
                        break;
                    }
                // address table
                case 2:
                    {
                        SetHelpFile(helpfile, HelpNavigator.Topic, "MBTCPDTM_D-SG-0027466.htm");
                        break;
                    }
                // Scan Range table
                case 3:
                    {
                        SetHelpFile(helpfile, HelpNavigator.Topic, "MBTCPDTM_D-SG-0027467.htm");
                        break;
                    }
              }
        }

        /// <summary>
        /// Runs the base language update first and returns its result after the help file is set
        /// again for the last selected tab.
        /// </summary>
        bool IOnTheFlyLocalization.UpdateLanguage()
        {
            bool returnVal = base.UpdateLanguage();
            //Init the HelpFile
            InitHelpFile(lastHelpFileState);
            return returnVal;
        }
        #endregion
    }
}
