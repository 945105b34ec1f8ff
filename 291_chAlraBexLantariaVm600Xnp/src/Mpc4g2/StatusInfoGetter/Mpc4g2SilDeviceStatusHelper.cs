using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Vm600.Extension;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.StatusInfoGetter;

/// <summary>
/// Turns an operating mode into display text for SIL cards.
/// </summary>
public static class Mpc4g2SilDeviceStatusHelper
{
    /// <summary>
    /// Gets the operating mode aligned with device status used by VM600 applications (CymeDor, LANTARIA Editor, MoDM)
    /// </summary>
    public static string GetOperatingModeText(ILantariaStateValue operatingModeStateValue)
    {
        // Converts the state value to an operating mode and then uses the overload that takes the
        // enum.
        return GetOperatingModeText(DeviceStatusHelper.GetOperatingMode(operatingModeStateValue));
    }

    /// <summary>
    /// Gets the operating mode aligned with device status used by VM600 applications (CymeDor, LANTARIA Editor, MoDM)
    /// </summary>
    public static string GetOperatingModeText(global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2OperatingMode? operatingMode)
    {
        // No mode gives no text, instead of an empty string.
        if (operatingMode is null)
            return null;
        
        // On an SIL card, the two running modes are shown with SIL-specific texts; all other modes
        // use their ordinary localised names.
        return operatingMode switch
        {
            global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2OperatingMode.RunningAsStandard =>
                OperatingMode.RunningAsSil,
            global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2OperatingMode.RunningLockRequired =>
                OperatingMode.RunningLockRequired,
            _ => operatingMode.GetLocalizedString(),
        };
    }
}
