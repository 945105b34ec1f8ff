/*
 * Carries a Modbus server's description and registration state to ServerStateChanged subscribers.
 * The description is required, and a null one throws ArgumentNullException at construction.
 */
using ch.AlraBex.Lantaria.HostService.Services.ModbusServerManagement;
using System;

namespace ch.AlraBex.Lantaria.HostService.Client.Core.ModbusServerManagement
{
    public class ModbusServerStateChangedEventArgs : EventArgs
    {
        public ModbusServerDescription ServerDescription { get; }
        public ModbusServerRegistrationState RegistrationState { get; }

        public ModbusServerStateChangedEventArgs(ModbusServerDescription serverDescription, ModbusServerRegistrationState registrationState)
        {
            ServerDescription = serverDescription ?? throw new ArgumentNullException(nameof(serverDescription));
            RegistrationState = registrationState;
        }
    }
}
