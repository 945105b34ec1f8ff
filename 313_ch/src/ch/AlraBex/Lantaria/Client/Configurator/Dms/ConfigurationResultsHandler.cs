/*
 * Decides whether a configuration result for a DMS module allows a rollback, based on its
 * configuration state and, for failed operations, on the XNP error code of its exception.
 */
using System;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms
{
    static class ConfigurationResultsHandler
    {
        internal static bool CanBeRollback(this ConfigurationResult activationResult)
        {
            // If the exception is missing or is not an XnpException, the code is null, and null
            // matches none of the excluded codes checked below.
            var exception = activationResult.Exception as XnpException;
            var xnpEx = exception?.ErrorCode;
            // Results for other node types, and any transmission error, always yield false.
            if (activationResult.ConfigurationNode is DmsModule
                && activationResult.ConfigurationState != ConfigurationState.TransmissionError)
            {
                if (activationResult.ConfigurationState == ConfigurationState.Unreachable
                    || activationResult.ConfigurationState == ConfigurationState.WriteFailure)
                {
                    return true;
                }
                else if (activationResult.ConfigurationState == ConfigurationState.OperationFailed)
                {
                    // A failed operation allows a rollback unless its code is InvalidArgument or
                    // Timeout.
                    if (!XnpErrorCode.InvalidArgument.Equals(xnpEx)
                        && !XnpErrorCode.Timeout.Equals(xnpEx)
                        && !XnpErrorCode.InvalidArgument.Equals(xnpEx)
                        && !XnpErrorCode.InvalidArgument.Equals(xnpEx))
                    {
                        return true;
                    }

                    return false;
                }
            }

            return false;
        }
    }
}
