#region Using directives

using System;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Windows;

using ISFDTTEMPLATE4Lib;
using JaldeMex.DtmGuiLibrary;
using Syncfusion.XlsIO;

#endregion
namespace KinosGUI.Helpers
{
    /// <summary>
    /// Carries the new device type to handlers of a device type change. The value is fixed at
    /// construction.
    /// </summary>
    public class DeviceTypeChangedEventArgs : System.EventArgs
    {
        private readonly MachineSystem deviceType;

        public MachineSystem ChangedDeviceType { get { return deviceType; } }

        public DeviceTypeChangedEventArgs(MachineSystem type)
        {
            deviceType = type;

        }
    }
    /// <summary>
    /// class ConnectionManager - This class manages the modbus connection. It also contains
    /// the modbus functions that are used by the GUI
    /// </summary>
    class ConnectionManager
    {

        #region Private Fields

        /// <summary>
        /// Cleared and looked up again by GetConnectionManagement. ReleaseConnection uses it
        /// without a null check, so it must be set before that call.
        /// </summary>
        private IisFdtConnectionManagement _connectionManagement;

        private ModbusService _serviceModbus;

        /// <summary>
        /// Detail of the last failed register read or write. These fields are refreshed only when a
        /// call returns a non-null error, so after a success they still hold the previous failure.
        /// </summary>
        private String bsCommunicationError;
        private String bsCommunicationErrorCode;
        private String bsCommunicationErrorDescriptor;
        private byte byModbusExceptionCode;
        private int byCommunicationServiceType;
        private bool pvbIsCommunicationError;
        private bool pvbIsModbusException;

#endregion


        public StandardGUI StandardGui { get; set; }
        
        /// <summary>
        /// Function to get the connection of the GUI instance.
        /// </summary>
        /// <returns>If the connection is retreived sucessfully, true is returned</returns>
        /// See also <seealso cref="GetConnection"/> 
        public Boolean GetConnection()
        {

            // A FileNotFoundException is swallowed and reported as false, the same as having no
            // connection.
            Boolean ret = false;
            try
            {
                //Get the connection management instance
                if (_connectionManagement == null)
                    GetConnectionManagement();

                // Stays null when RunTime is unset or its DTM interface is not an
                // IisFdtConnectionManagement.
                if (_connectionManagement != null)
                {
                    //Get the Modbus connection
                    if (_serviceModbus == null)
                    {
                        // Only the connection at index 0 is used. A count of zero leaves
                        // _serviceModbus null and the result false.
                        int intCount = _connectionManagement.GetConnectionCount();

                        if (intCount > 0)
                        {
                            // Once created, the service is cached. Later calls return true without
                            // checking the connection count again.
                            _serviceModbus = new
                                ModbusService(_connectionManagement.GetConnectionByIndex(0)); //Always 1 connection
                            if (_serviceModbus != null)
                                ret = true;
                        }
                    }
                    else
                       ret = true;
                }
            }
            catch (FileNotFoundException)
            {
            }

            return ret;
        }

        /// <summary>
        /// Closes every online connection whose ID is a string. Entries that are null or not
        /// strings are skipped.
        /// </summary>
        internal void ReleaseConnection()
        {
            // Only an object[] result is handled. Any other shape closes nothing.
            object connectionObject = _connectionManagement.GetOnlineConnections();
            if ((connectionObject != null) && (connectionObject is object[]))
            {
                object[] connectionIDs = connectionObject as object[];
                if ((connectionIDs != null) && (connectionIDs.Length > 0))
                {
                    String connectionID;
                    foreach (object entry in connectionIDs)
                    {
                        if ((entry != null) && (entry is string))
                        {
                            connectionID = entry as string;
                            _connectionManagement.CloseConnectionByID(connectionID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Must be set before GetConnectionManagement can succeed.
        /// </summary>
        IRuntime _runtime;
        public IRuntime RunTime
        {
            get
            {
                return _runtime;
            }
            set
            {
                _runtime = value;
            }
        }

        /// <summary>
        /// Clears the old instance first, so a failed lookup leaves null rather than a stale
        /// interface.
        /// </summary>
        public bool GetConnectionManagement()
        {
            bool ret = false;
            //Creating connection management based upon kdtm runtime
            _connectionManagement = null;
            if (RunTime != null)
            {
                _connectionManagement = RunTime.GetDtmInterface() as IisFdtConnectionManagement;
                if (_connectionManagement != null) ret = true;
            }
            return ret;
        }
        /// <summary>
        /// Read Holding Registors from the device
        /// </summary>
        /// <param name="zeroBasedStartAddress">the start address to read from</param>
        /// <param name="quantity">Number of registers to read</param>
        /// <param name="registerValues">the values of the registers read</param>
        /// <returns>If the read fails, the error code is returned.</returns>
        /// See also <seealso cref="ReadHoldingRegisters"/>
        public String ReadHoldingRegisters(String zeroBasedStartAddress, String quantity, out String registerValues)
        {
            String bsErrorCode;

            if (GetConnection() == true)
            {
                //Convert from string to proper types
                int count = 0;
                // Convert.ToUInt16 throws FormatException or OverflowException for text that is
                // not a number in 0..65535, and these are not caught. A null string converts to 0.
                UInt16 startAddress = Convert.ToUInt16(zeroBasedStartAddress);
                UInt16 qty = Convert.ToUInt16(quantity);

                //Call the read holding register command
                bsErrorCode = _serviceModbus.ReadHoldingRegisters(startAddress, qty, out registerValues);

                // A null return means success. Error details are fetched only after a failure.
                if (bsErrorCode != null)
                {
                    _serviceModbus.GetLastError	
                                    (out bsCommunicationError,	
                                    out bsCommunicationErrorCode,	
                                    out bsCommunicationErrorDescriptor,	
                                    out byModbusExceptionCode, 	
                                    out byCommunicationServiceType, 	
                                    out pvbIsCommunicationError, 	
                                    out pvbIsModbusException);	
                }


                if (bsErrorCode != null)
                {
                    // Only a communication error code containing 80004005 is retried. Any other
                    // error is returned from the first attempt.
                    if (bsCommunicationErrorCode.Contains("80004005"))
                    {
                        count = 0;
                        //if the packet was lost, retry again, maximum count will thrice.
                        while (bsErrorCode != null)
                        {
                            //if still fails, return the error code:
                            count++;
                            // count is raised before this test, so at most two retries run: three
                            // calls in all, counting the first.
                            if (count < 3)
                            {
                                bsErrorCode = _serviceModbus.ReadHoldingRegisters(startAddress, qty, out registerValues);
                                if (bsErrorCode != null)
                                {
                                    _serviceModbus.GetLastError
                                                    (out bsCommunicationError,
                                                    out bsCommunicationErrorCode,
                                                    out bsCommunicationErrorDescriptor,
                                                    out byModbusExceptionCode,
                                                    out byCommunicationServiceType,
                                                    out pvbIsCommunicationError,
                                                    out pvbIsModbusException);	
                                }

                                // A retry that fails with a different error returns that error at
                                // once.
                                if (((bsErrorCode != string.Empty) && (bsErrorCode != null)) && (!bsCommunicationErrorCode.Contains("80004005")))
                                {
                                    //some other error,return the error code:
                                    return bsErrorCode;
                                }
                                else if (string.IsNullOrEmpty(bsErrorCode))
                                {
                                    return bsErrorCode;
                                }
                            }
                            else
                            {
                                // When the retries run out, the caller gets the communication
                                // error code with "0x" prefixed instead of the returned error
                                // text. For example, 80004005 becomes 0x80004005.
                                if (bsCommunicationErrorCode.Contains("80004005"))
                                {
                                    bsErrorCode = "0x" + bsCommunicationErrorCode;
                                    return bsErrorCode;
                                }
                                return bsErrorCode;
                            }
                        }
                    }
                    else
                        return bsErrorCode;
                }
            }
            else
            {
                // An out parameter must be assigned on every path, so it is emptied when there is
                // no connection.
                registerValues = string.Empty;
                bsErrorCode = "Connection not available";
            }
            // Reached with null when the first read succeeded.
            return bsErrorCode;
        }


        /// <summary>
        /// Read Input Registers from the device
        /// </summary>
        /// <param name="zeroBasedStartAddress">the start address to read from</param>
        /// <param name="quantity">Number of registers to read</param>
        /// <param name="registerValues">the values of the registers read</param>
        /// <returns>If the read fails, the error code is returned.</returns>
        /// See also <seealso cref="ReadInputRegisters"/>
        public String ReadInputRegisters(String zeroBasedStartAddress, String quantity, out String registerValues)
        {
            // Unlike holding register reads, input register reads are not retried.
            String bsErrorCode;

            if (GetConnection() == true)
            {
                //Convert from string to proper types
                UInt16 startAddress = Convert.ToUInt16(zeroBasedStartAddress);
                UInt16 qty = Convert.ToUInt16(quantity);

                //Call the read input register command
                bsErrorCode = _serviceModbus.ReadInputRegisters(startAddress, qty, out registerValues);
            }
            else
            {
                registerValues = string.Empty;
                bsErrorCode = "Connection not available";
            }

            return bsErrorCode;
        }

        /// <summary>
        /// Write Multiple Holding Registors  the device
        /// </summary>
        /// <param name="zeroBasedStartAddress">the start address to read from</param>
        /// <param name="multipleRegisterValues">the values of the registers to write</param>
        /// <returns>If the write fails, the error code is returned.</returns>
        /// See also <seealso cref="WriteMultipleRegisters"/>
        public String WriteMultipleRegisters(String zeroBasedStartAddress, String multipleRegisterValues)
        {
            String bsErrorCode;
            int count = 0;

            // The write uses the same retry rule as ReadHoldingRegisters. On a lost packet, the
            // same values are sent again to the same start address.
            if (GetConnection() == true)
            {
                //Convert from string to proper types
                UInt16 startAddress = Convert.ToUInt16(zeroBasedStartAddress);

                //Call the Write holding register command
                bsErrorCode = _serviceModbus.WriteMultipleRegisters(startAddress, multipleRegisterValues);
                if (bsErrorCode != null)
                {
                    _serviceModbus.GetLastError
                                    (out bsCommunicationError,
                                    out bsCommunicationErrorCode,
                                    out bsCommunicationErrorDescriptor,
                                    out byModbusExceptionCode,
                                    out byCommunicationServiceType,
                                    out pvbIsCommunicationError,
                                    out pvbIsModbusException);
                }

                if (bsErrorCode != null)
                {
                    if (bsCommunicationErrorCode.Contains("80004005"))
                    {
                        count = 0;
                        //if the packet was lost, retry again, maximum count will thrice.
                        while (bsErrorCode != null)
                        {
                            //if still fails, return the error code:
                            count++;
                            if (count < 3)
                            {
                                bsErrorCode = _serviceModbus.WriteMultipleRegisters(startAddress, multipleRegisterValues);
                                if (bsErrorCode != null)
                                {
                                    _serviceModbus.GetLastError
                                                    (out bsCommunicationError,
                                                    out bsCommunicationErrorCode,
                                                    out bsCommunicationErrorDescriptor,
                                                    out byModbusExceptionCode,
                                                    out byCommunicationServiceType,
                                                    out pvbIsCommunicationError,
                                                    out pvbIsModbusException);
                                }

                                if (((bsErrorCode != string.Empty) && (bsErrorCode != null)) && (!bsCommunicationErrorCode.Contains("80004005")))
                                {
                                    //some other error,return the error code:
                                    return bsErrorCode;
                                }
                                else if (string.IsNullOrEmpty(bsErrorCode))
                                {
                                    return bsErrorCode;
                                }
                            }
                            else
                            {
                                if (bsCommunicationErrorCode.Contains("80004005"))
                                {
                                    bsErrorCode = "0x" + bsCommunicationErrorCode;
                                    return bsErrorCode;
                                }
                                return bsErrorCode;
                            }
                        }
                    }
                    else
                        return bsErrorCode;
                }
            }
            else
                bsErrorCode = "Connection not available";

            return bsErrorCode;
        }

        /// <summary>
        /// Read Device identification from the device
        /// </summary>
        /// <param name="vendorName">Vendor Name</param>
        /// <param name="productCode">Product Code</param>
        /// <param name="majorMinorRevision">Device version</param>
        /// <returns>If the read fails, the error code is returned.</returns>
        /// See also <seealso cref="ReadBasicDeviceIdentification"/>
        public String ReadBasicDeviceIdentification(out String vendorName, out String productCode, out String majorMinorRevision)
        {
            // Without a connection this returns string.Empty and leaves the outputs empty. It does
            // not use the "Connection not available" text of the register methods.
            String bsErrorCode = string.Empty;
            vendorName = string.Empty;
            productCode = string.Empty;
            majorMinorRevision = string.Empty;

            if (GetConnection() == true)
            {
                //Call the ReadBasicDeviceIdentification command
                bsErrorCode = _serviceModbus.ReadBasicDeviceIdentification(out vendorName, out productCode, out majorMinorRevision);
            }

            return bsErrorCode;
        }

        /// <summary>
        /// Read Device identification from the device
        /// </summary>
        /// <param name="url">URI of the device</param>
        /// <param name="productName">Complete product name</param>
        /// <param name="modelName">model name</param>
        /// <param name="appName">Application name</param>
        /// <returns>If the read fails, the error code is returned.</returns>
        /// See also <seealso cref="ReadRegularDeviceIdentification"/>
        public String ReadRegularDeviceIdentification(out String url, out String productName, out String modelName, out String appName)
        {
            String bsErrorCode = string.Empty;
            url = string.Empty;
            productName = string.Empty;
            modelName = string.Empty;
            appName = string.Empty;            

            if (GetConnection() == true)
            {
                //Call the ReadRegularDeviceIdentification command
                bsErrorCode = _serviceModbus.ReadRegularDeviceIdentification(out url, out productName, out modelName, out appName);
            }

            return bsErrorCode;
        }


        /// <summary>
        /// Read Device identification of the device
        /// </summary>
        /// <param name="deviceIdCode">1 byte of device idCode - 1 for requesting Basic mandatory object identificationdd</param>
        /// <param name="objectId">Object id to request from</param>
        /// <param name="conformityLevel">Conformity Level</param>
        /// <param name="identificationObjects">All identification objects</param>
        /// <returns>If the read fails, the error code is returned.</returns>
        /// See also <seealso cref="ReadDeviceIdentification"/>
        public String ReadDeviceIdentification(byte deviceIdCode, byte objectId, out byte conformityLevel, out Array identificationObjects)
        {
            String bsErrorCode = string.Empty;
            conformityLevel = 0;
            // Stays null when there is no connection.
            identificationObjects = null;

            if (GetConnection() == true)
            {
                //Call the ReadDeviceIdentification command
                bsErrorCode = _serviceModbus.ReadDeviceIdentification(deviceIdCode, objectId, out conformityLevel, out identificationObjects);
            }

            return bsErrorCode;}

        /// <summary>
        /// Get the Last Errot information for the last   communication
        /// </summary>
        /// <returns>true or false</returns>
        /// See also <seealso cref="GetLastError"/>
        public Boolean GetLastError(out String bsCommunicationError,
                                      out String bsCommunicationErrorCode,
                                      out String bsCommunicationErrorDescriptor,
                                      out byte byModbusExceptionCode,
                                      out int byCommunicationServiceType,
                                      out bool pvbIsCommunicationError,
                                      out bool pvbIsModbusException)
        {
            // The outputs default to empty, zero or false, and the result is false when there is
            // no connection. These out parameters shadow the private fields of the same names,
            // which this method does not update.
            bool ret = false;
            bsCommunicationError = string.Empty;
            bsCommunicationErrorCode = string.Empty;
            bsCommunicationErrorDescriptor = string.Empty;
            byModbusExceptionCode = 0;
            byCommunicationServiceType = 0;
            pvbIsCommunicationError = false;
            pvbIsModbusException = false;
            
                if (GetConnection() == true)
                {
            ret = _serviceModbus.GetLastError(out bsCommunicationError,
                                      out bsCommunicationErrorCode,
                                      out bsCommunicationErrorDescriptor,
                                      out byModbusExceptionCode,
                                      out byCommunicationServiceType,
                out pvbIsCommunicationError,
                                      out pvbIsModbusException);
            }

            return ret;
        }

        /// <summary>
        /// Send a private request
        /// </summary>
        /// <param name="request">Request to send</param>
        /// <param name="response">Response received</param>
        /// <returns>If the request fails, the error code is returned.</returns>
        /// See also <seealso cref="PrivateRequest"/>
        internal String PrivateRequest(String request, out String response)
        {
            // Without a connection, both the result and the response stay empty.
            string bsErrorCode = string.Empty;
            response = string.Empty;

            if (GetConnection() == true)
            {
                //Call the PrivateRequest function command
                bsErrorCode = _serviceModbus.PrivateRequest(request, out response);
            }

            return bsErrorCode;
        }
    }
}
