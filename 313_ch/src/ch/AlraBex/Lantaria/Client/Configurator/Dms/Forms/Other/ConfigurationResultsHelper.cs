/*
 * Decides whether an activation result may be offered for rollback. Only DMS module results
 * qualify, and only when they are configured, have no status, or failed for a reason other than
 * the two listed error codes.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Forms.Other
{
    static class ConfigurationResultsHelper
    {
        internal static bool CanBeRollback(ConfigurationResult activationResult)
        {
                // A failed result must carry a non-null AdditionalInfo, because Equals is called
                // on it directly.
                return activationResult.ConfigurationNode is DmsModule &&
                       activationResult.ConfigurationState != ConfigurationState.ActivationCancelled &&
                       (activationResult.ConfigurationState == ConfigurationState.Configured ||
                        activationResult.ConfigurationState == ConfigurationState.StatusNotAvailable ||
                       (activationResult.ConfigurationState == ConfigurationState.ConfigurationFailed && 
                        !(activationResult.AdditionalInfo).Equals(XnpErrorCode.ConfigurationError) &&
                        !(activationResult.AdditionalInfo).Equals(XnpErrorCode.WrongDevice)));
        }
    }
}
