using System;
using ISFDTTEMPLATE4Lib;

namespace KinosGUI.Helpers
{
    /// <summary>
    /// This class takes care of the calls to the Modbus FDT Service,
    /// and allows for easy code maintenance. Any move of modbus fdtservice 
    /// or modification to existing service can be managed easily.
    /// For better performance and maintainability code to handle different
    /// FDT Versions can also be included in this class,so that it is not
    /// required to modify the other files when dealing with different versions
    /// of FDT's
    /// </summary>
    public class ModbusService
    {
        /// <summary>
        /// Set only in the constructor. It stays null when the constructor's argument does not
        /// implement this interface.
        /// </summary>
        readonly IisFdtModbusSerialServiceInterface2 _iisFdtModbusSerialServiceInterface;

        //constructor
        public ModbusService(Object serviceModbus)
        {

            // A null or non-matching argument is ignored without error. The first call to any
            // method below then throws NullReferenceException.
            if (serviceModbus is IisFdtModbusSerialServiceInterface2)
            {

                // After the type test above, this cast cannot yield null.
                _iisFdtModbusSerialServiceInterface = serviceModbus as IisFdtModbusSerialServiceInterface2;
            
            }
        }
        #region IisFdtModbusSerialServiceInterface2 Members
        /// <summary>
        /// Implements the Read Holding Registers service.
        /// </summary>
        internal string  ReadHoldingRegisters(ushort startAddress, ushort quantity, out string registerValues)
        {
            // Each method here passes its arguments straight through. The returned string and out
            // values come unchanged from the service, so callers read status and results from
            // them.
            return _iisFdtModbusSerialServiceInterface.ReadHoldingRegisters(startAddress, quantity, out registerValues);
        }

        /// <summary>
        /// Implements the Read Input Registers service.
        /// </summary>
        internal string ReadInputRegisters(ushort startAddress, ushort quantity, out string registerValues)
        {
            return _iisFdtModbusSerialServiceInterface.ReadInputRegisters(startAddress, quantity, out registerValues);
        }

        /// <summary>
        /// Implements the Write Multiple Registers service.
        /// </summary>
        internal string WriteMultipleRegisters(ushort startAddress, string multipleRegisterValues)
        {
            return _iisFdtModbusSerialServiceInterface.WriteMultipleRegisters(startAddress, multipleRegisterValues);

        }

        /// <summary>
        /// Implements the Read Basic Device Identification service.
        /// </summary>
        internal string ReadBasicDeviceIdentification(out string vendorName, out string productCode, out string majorMinorRevision)
        {
            return _iisFdtModbusSerialServiceInterface.ReadBasicDeviceIdentification(out vendorName, out productCode, out majorMinorRevision);
        }

        /// <summary>
        /// Implements the Read Regular Device Identification service.
        /// </summary>
        internal string ReadRegularDeviceIdentification(out string url, out string productName, out string modelName, out string appName)
        {
            return _iisFdtModbusSerialServiceInterface.ReadRegularDeviceIdentification(out url, out productName, out modelName, out appName);
        }


        /// <summary>
        /// Read Device Identification
        /// </summary>
        /// <param name="conformityLevel">This is an 8-bit value showing the level of conformity of the identification objects of this device</param>
        internal string ReadDeviceIdentification(byte deviceIdCode, byte objectId, out byte conformityLevel, out Array identificationObjects)
        {
            return _iisFdtModbusSerialServiceInterface.ReadDeviceIdentification(deviceIdCode, objectId, out conformityLevel, out identificationObjects);
        
        }

        /// <summary>
        /// Private Message using Function 70 (frame code 0x46). 
        /// </summary>
        /// <returns>If the communication was successful, the function returns "0". 
        /// If the communication resulted in a modbus exception, then the function 
        /// returns the modbus exception code prefixed with "0x". If the communication was 
        /// unsuccessful, the function returns 1.</returns>
        internal string PrivateRequest(string request, out string response)
        {
            // The request and response strings are handed over as given, with no conversion in
            // this class.
            return _iisFdtModbusSerialServiceInterface.PrivateModbus(request, out response);
        }

        /// <summary>
        /// Retrieves the last communication error of the service.
        /// </summary>
        internal bool GetLastError(out string bsCommunicationError, out string bsCommunicationErrorCode, out string bsCommunicationErrorDescriptor, out byte byModbusExceptionCode, out int byCommunicationServiceType, out bool pvbIsCommunicationError, out bool pvbIsModbusException)
        {
            // This call exposes the details behind a failed status string. It reports the
            // service's last error, so call it right after the failing request.
            return _iisFdtModbusSerialServiceInterface.GetLastError(out bsCommunicationError, out bsCommunicationErrorCode, out bsCommunicationErrorDescriptor, out byModbusExceptionCode, out byCommunicationServiceType, out pvbIsCommunicationError, out pvbIsModbusException);
        }



        #endregion
    }
}
