/*
 * Reports whether the license includes the hydro air-gap monitoring optional package, by reading
 * the optional-packages value through the license manager and testing that flag.
 */
using ch.AlraBex.Lantaria.Licensing;

namespace ch.AlraBex.Lantaria.Server.PostProcessing.Hydro
{
    public static class HydroAirGapMonitoringLicenseChecker
    {
        public static bool IsLicenseValid
        {
            get
            {
                if (!LicenseManager.TryGetInformation(
                    productInfoParser: LantariaProductInfoParser.Instance,
                    property: (int)LantariaProductInfoParser.LantariaProperty.OptionalPackages,
                    information: out LantariaProductInfoParser.OptionalPackage license))
                {
                    // If that value cannot be read, the package counts as unlicensed.
                    return false;
                }

                return license.HasFlag(LantariaProductInfoParser.OptionalPackage.HydroAirgapMonitoring);
            }
        }
    }
}
