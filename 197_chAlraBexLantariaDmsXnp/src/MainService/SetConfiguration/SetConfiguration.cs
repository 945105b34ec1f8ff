/*
 * Uploads a configuration string with a one-minute timeout and checks the status of the final
 * response fragment. Ok returns normally, and invalid configuration data raises ArgumentException
 * carrying the module's error text. A write-protected configuration raises XnpException with
 * ModuleLocked, and any other status raises XnpException with Unknown quoting that status.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.SetConfiguration
{
    public static class SetConfiguration
    {
        private static readonly TimeSpan _commandTimeout = TimeSpan.FromMinutes(1);

        public static void Execute(IXnpSocket tcpSocket, string configuration)
        {
            var responseMessages =
                tcpSocket.ExecuteRequestWithMultipleResponses<SetConfigurationResponseMessage>(
                    new SetConfigurationRequestMessage(configuration), _commandTimeout);
            // An empty response list makes Last throw InvalidOperationException before any status
            // is examined.
            var statusCode = responseMessages.Last().StatusId;
            switch (statusCode)
            {
                case (ushort)DmsMessageStatus.ReceivedInvalidConfigurationData:
                    {
                        throw new ArgumentException(
                            $"The configuration is not accepted by the sensor as the following error occured: {responseMessages.Last().InvalidConfigurationMessage} Please provide a valid configuration.");
                    }
                case (ushort)DmsMessageStatus.ConfigurationAccessLocked:
                    {
                        throw new XnpException(XnpErrorCode.ModuleLocked,
                            "The configuration file is protected against writing.");
                    }
                // Case order in a C# switch does not affect matching, so placing default before
                // the Ok case does not change which statuses reach it.
                default:
                    {
                        throw new XnpException(XnpErrorCode.Unknown,
                            $"Could not set the configuration. The last status received was: {responseMessages[responseMessages.Count - 1].StatusId}");
                    }
                case (ushort)DmsMessageStatus.Ok:
                    {
                        return;
                    }
            }
        }
    }
}
