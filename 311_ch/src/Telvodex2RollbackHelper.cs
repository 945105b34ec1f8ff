using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Belrevia.Properties;
using ch.AlraBex.Lantaria.Configuration.Belrevia;
using ch.AlraBex.Lantaria.Xnp;


internal static class Telvodex2RollbackHelper
{
    /// <summary>
    /// True only for a Telvodex2Card result in NoSensor, RackNotFound or SlotNotFound, or OtherError
    /// whose AdditionalInfo is neither LostConnection nor NotFound; AdditionalInfo must be non-null
    /// for OtherError.
    /// </summary>
    internal static bool CanBeRollback(ConfigurationResult result)
    {
        return result.ConfigurationNode is Telvodex2Card && result.ConfigurationState != ConfigurationState.Aborted && (result.ConfigurationState == ConfigurationState.NoSensor || result.ConfigurationState == ConfigurationState.RackNotFound || result.ConfigurationState == ConfigurationState.SlotNotFound || (result.ConfigurationState == ConfigurationState.OtherError && (!result.AdditionalInfo.Equals(XnpErrorCode.LostConnection) && !result.AdditionalInfo.Equals(XnpErrorCode.NotFound))));
    }
}
