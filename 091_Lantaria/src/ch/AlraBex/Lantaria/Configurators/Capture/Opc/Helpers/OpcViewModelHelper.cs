/*
 * Builds the credential settings an OPC browser uses from a device's configuration, with one
 * method for the host connection and one for the OPC server. Each returns null when no device is
 * given, the device's user name, password and domain when its default-authentication flag is off,
 * and a parameterless configuration otherwise.
 */
using ch.AlraBex.Lantaria.Configuration.Opc;
using ch.AlraBex.Lantaria.Opc.Utils.Browser;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Opc.Helpers
{
    public static class OpcViewModelHelper
    {
        public static OpcBrowserSecurityInformationConfiguration? GetHostSecurityInformation(OpcDevice opcDevice)
        {
            if (opcDevice == null)
            {
                // Invalid OpcCapture configuration
                return null;
            }

            if (!opcDevice.UseDefaultAuthentication)
            {
                return new OpcBrowserSecurityInformationConfiguration(opcDevice.UserName, opcDevice.UserPassword, opcDevice.UserDomain);
            }

            return new OpcBrowserSecurityInformationConfiguration();
        }

        public static OpcBrowserSecurityInformationConfiguration? GetOpcServerSecurityInformation(OpcDevice opcDevice)
        {
            if (opcDevice == null)
            {
                // Invalid OpcCapture configuration
                return null;
            }

            // This flag is separate from the host flag, so a device can combine default host
            // authentication with explicit OPC server credentials, or the reverse.
            if (!opcDevice.UseOpcServerDefaultAuthentication)
            {
                return new OpcBrowserSecurityInformationConfiguration(opcDevice.OpcServerUserName, opcDevice.OpcServerUserPassword, opcDevice.OpcServerUserDomain);
            }

            return new OpcBrowserSecurityInformationConfiguration();
        }
    }
}
