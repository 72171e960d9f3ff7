/*
 * Hosts a standalone form that holds only the address table page. Like the tabbed form, it
 * retrieves the DTM core and channel and registers them, with the data manager, container and
 * parameter handler, under a per-instance guid prefix. Unlike that form, it initializes the page
 * eagerly in the constructor rather than on tab selection. Add, change and remove notifications
 * from the host go to the page, ApplyChanges writes edited child device addresses to the channel,
 * and Dispose removes the guid-prefixed entries.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using JaldeMex.DtmGuiLibrary;
using MBTCP_InterfacesLib;
using ToolLib;


namespace ModbusCommDTM
{
    public partial class ModbusTCPAddressTable : StdDtmFormControl
    {
        /// <summary>
        /// Filled by RetrieveDTMPointer; only dtm and channel are required.
        /// </summary>
        IMBTCP_Core dtm;
        IMBTCP_Channel channel;
        Jigfdt.Fdt100.IFdtContainer fdtContainer;
        ISFDTTEMPLATE4Lib.IisFdtParameterHandler4 paraHandler;
        /// <summary>
        /// Prefix of this form's GlobalDataManager keys, which the page reads back through the guid
        /// passed to its Init.
        /// </summary>
        string guid;
        int isPrivateDialogEnabled;

        public ModbusTCPAddressTable() : this(null)
        {
        }
        public ModbusTCPAddressTable(IRuntime runtime) : base(runtime)            
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Initializes the DTM GUI
        /// </summary>
        private void Init()
        {
            guid = Guid.NewGuid().ToString();
            // Runs before the try, so a missing DTM or channel makes the constructor throw.
            RetrieveDTMPointer();
            isPrivateDialogEnabled = dtm.IsPrivateDialogEnabled();

            // As in ModbusTCP, an error below is shown in a message box. From the failing step on,
            // the page and labels stay uninitialized.
            try
            {
                // set entries to the singleton
                ToolLib.GlobalDataManager.SetEntry(guid + "DTM", dtm);
                ToolLib.GlobalDataManager.SetEntry(guid + "CommChannel", channel);
                ToolLib.GlobalDataManager.SetEntry(guid + "FdtContainer", fdtContainer);
                ToolLib.GlobalDataManager.SetEntry(guid + "DataManager", base.DataManager);
                ToolLib.GlobalDataManager.SetEntry(guid + "ParaHandler", paraHandler);
                // Written without the guid prefix, so it is shared with other forms and the last
                // value written wins.
                ToolLib.GlobalDataManager.SetEntry("PrivateDialog", isPrivateDialogEnabled);

                ISFDTTEMPLATE4Lib.IisFdtBaseDTM core = dtm as ISFDTTEMPLATE4Lib.IisFdtBaseDTM;
                if (core != null)
                {
                    string systemTag = core.GetSystemTag();

                    string channelPath = systemTag + "/" + "ModbusTCPCommChannel";
                    //set entries to the GlobalDataManager
                    ToolLib.GlobalDataManager.SetEntry(guid + "ChannelPath", channelPath);
                    ToolLib.GlobalDataManager.SetEntry(guid + "Systemtag", systemTag);
                }
                else
                    throw new InvalidCastException("Pointer to CoreDTM could not be initialized");

                // The channel reports whether its address table is already initialized, and the
                // page receives this as forceInit; the page Init runs only after the system tag
                // entries exist.
                bool forceInit = channel.IsAddressTableInitialized();
                pageAddressTable1.Init(guid, forceInit, 0x02);

                // init label texts with content
                this.labelDtmSpecificLine.Text = String.Empty;
                this.labelDeviceDescription.Text = dtm.GetDTMVersion();
                this.labelDeviceNameAndType.Text = LocalizedLiterals.Modbus_TCP_CommunicationDTM;


            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }

        }

        /// <summary>
        /// Same dispatch as the tabbed form but without the connection counter code: 1066, 1067 and
        /// 1068 change, add and remove the page entry for the system tag in vData. Other codes, and
        /// message types that leave 0, are ignored, and exceptions are swallowed.
        /// </summary>
        public override void IisFdtActiveX4_ActiveXMessage(object vMessage, object vData)
        {
            base.IisFdtActiveX4_ActiveXMessage(vMessage, vData);
            try
            {
                long longMessage = 0;
                if (vMessage is uint)
                {
                    longMessage = (uint)vMessage;
                }

                if (vMessage is int)
                {
                    longMessage = (int)vMessage;
                }

                switch (longMessage)
                {
                    case 1066:
                        {
                            string systemTag = (string)vData;
                            pageAddressTable1.CoreSync_ChangeEntry(systemTag);
                            break;
                        }
                    case 1067:
                        {
                            string systemTag = (string)vData;
                            pageAddressTable1.CoreSync_AddEntry(systemTag);
                            break;
                        }
                    case 1068:
                        {
                            string systemTag = (string)vData;
                            pageAddressTable1.CoreSync_RemoveEntry(systemTag);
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

            // paraHandler and fdtContainer come from casts that may stay null; only dtm and
            // channel are checked below.
            if (dtm != null)
                {
            paraHandler = dtm as ISFDTTEMPLATE4Lib.IisFdtParameterHandler4;
            channel = dtm.GetCommChannel() as IMBTCP_Channel;
            fdtContainer = dtm.GetFDTContainer() as Jigfdt.Fdt100.IFdtContainer;
                }

            if (dtm == null || channel == null)
                throw new Exception("Pointer to DTM could not be initalized");
        }
        /// <summary>
        /// Check and apply logic for the GUI
        /// </summary>
        /// <returns>Returns true if everything is correct</returns>
        public override bool ApplyChanges()
        {
            // Address writes happen only after the base apply succeeds; otherwise pending changes
            // stay in the page and false is returned.
            if (base.ApplyChanges())
            {
                Hashtable changesHash = pageAddressTable1.GetChangedEntries();
                if (changesHash.Count > 0)
                {
                    IDictionaryEnumerator enumerator = changesHash.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        string sysTag = enumerator.Key.ToString();
                        // Each change value is an ArrayList whose first element is the new
                        // address; for example key "PLC1" with ["5"] calls
                        // SetChildDeviceAddress("PLC1", "5").
                        string address = ((ArrayList)enumerator.Value)[0].ToString();
                        channel.SetChildDeviceAddress(sysTag, address);
                    }
                    // Changes are cleared only after every entry is written; an exception from the
                    // channel leaves them pending and propagates out of ApplyChanges.
                    pageAddressTable1.ResetChanges();
                }
                return true;
            }
            return false;
        }


        /// <summary>
        /// Cleanup and dispose method of the GUI
        /// </summary>
        /// <param name="disposing">Used to dispose the dtm</param>
        protected override void Dispose(bool disposing)
        {
            // Entries are removed on both the disposing and finalizer paths; unlike the tabbed
            // form, no DTM GUI function is toggled here.
            ToolLib.GlobalDataManager.RemoveEntriesStartingWithId(guid);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
