/*
 * Reports whether the current license includes the combustion monitoring optional package.
 */
using ch.AlraBex.Lantaria.Licensing;

namespace ch.AlraBex.Lantaria.Server.PostProcessing.Cm;

public static class CombustionMonitoringLicenseChecker
{
    public static bool IsLicenseValid
    {
        get
        {
            // If the optional-packages property cannot be read, the result is false.
            if (!LicenseManager.TryGetInformation(LantariaProductInfoParser.Instance,
                    (int)LantariaProductInfoParser.LantariaProperty.OptionalPackages,
                    out LantariaProductInfoParser.OptionalPackage optionalPackage))
            {
                return false;
            }

            // Other package bits are ignored, so a license with several packages still passes when
            // this flag is among them.
            return (optionalPackage & LantariaProductInfoParser.OptionalPackage.CombustionMonitoring) == LantariaProductInfoParser.OptionalPackage.CombustionMonitoring;
        }
    }
}
