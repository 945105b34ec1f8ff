/*
 * Carries an OPC server's application name and registration state to ServerStateChanged
 * subscribers. Both values are set only by the constructor, and the name is stored without a null
 * check.
 */
using ch.AlraBex.Lantaria.HostService.Services.OpcServerManagement;
using System;

namespace ch.AlraBex.Lantaria.HostService.Client.Core.OpcServerManagement
{
    public class OpcServerStateChangedEventArgs : EventArgs
    {
        public string ApplicationName { get; private set; }
        public OpcServerRegistrationState RegistrationState { get; private set; }

        public OpcServerStateChangedEventArgs(string applicationName, OpcServerRegistrationState registrationState)
        {
            ApplicationName = applicationName;
            RegistrationState = registrationState;
        }
    }
}
