/*
 * Extends the shared address table page for the Modbus TCP channel. Both methods look up the
 * channel under guid + "CommChannel", the key a hosting form registers, so they only reach a
 * channel when the page's guid matches a registered entry.
 */
using AddressTableLib;
using System;
using System.Collections;
using MBTCP_InterfacesLib;
using ToolLib;

namespace ModbusCommDTM
{
    /// <summary>
    /// This class represents the page address table with the input and output address tables.
    /// </summary>
    public partial class PageAddressTable2 : PageAddressTable
    {
        #region Constructor

        public PageAddressTable2()
        {
            InitializeComponent();
        }
        #endregion

        #region IAddressTableComponent Members

        /// <summary>
        /// Writes the changed addresses to the communication channel
        /// </summary>
        /// <returns>Returns true if everything is correct</returns>
        public bool Apply()
        {
            // Returns false on any exception and true otherwise, including when no channel is
            // found or nothing changed; in those cases nothing is written and the changes are
            // kept.
            try
            {
                IMBTCP_Channel channel = ToolLib.GlobalDataManager.GetEntry(guid + "CommChannel") as IMBTCP_Channel;

                Hashtable changesHash = base.GetChangedEntries();

                if ((channel != null) && (changesHash.Count > 0))
                {
                    IDictionaryEnumerator enumerator = changesHash.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        ArrayList values = (ArrayList)enumerator.Value;
                        string sysTag = enumerator.Key.ToString();
                        string address = (string)values[0];
                        channel.SetChildDeviceAddress(sysTag, address);
                    }
                    // Reset only after all writes succeed, so a failing write leaves every change
                    // pending.
                    base.ResetChanges();
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Hook through which the base page hands over the address table as a string, which is
        /// passed to the channel; without a registered channel it is dropped.
        /// </summary>
        public override void StoreAddressResults(string addressTable)
        {
            IMBTCP_Channel channel = ToolLib.GlobalDataManager.GetEntry(guid + "CommChannel") as IMBTCP_Channel;
            if (channel != null)
                channel.InitAddressTable(addressTable);
        }

        #endregion
    }
}
