using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Vm600.Extension;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.StatusInfoGetter;

/// <summary>
/// Turns an operating mode into display text for Standard cards.
/// </summary>
public static class Mpc4g2StandardDeviceStatusHelper
{
    /// <summary>
    /// Gets the operating mode aligned with device status used by VM600 applications (CymeDor, LANTARIA Editor, MoDM)
    /// </summary>
    public static string GetOperatingModeText(ILantariaStateValue operatingModeStateValue)
    {
        return GetOperatingModeText(DeviceStatusHelper.GetOperatingMode(operatingModeStateValue));
    }

    /// <summary>
    /// Gets the operating mode aligned with device status used by VM600 applications (CymeDor, LANTARIA Editor, MoDM)
    /// </summary>
    public static string GetOperatingModeText(global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2OperatingMode? operatingMode)
    {
        if (operatingMode is null)
            return null;
        
        // Unlike the SIL helper, every mode uses its ordinary localised name, with no special
        // texts.
        return operatingMode.GetLocalizedString();
    }
}
