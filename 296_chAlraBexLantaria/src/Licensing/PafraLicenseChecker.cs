/*
 * Reports whether the current license includes the band interpolated peak rectifier optional
 * package, by asking the license manager for the optional packages property parsed by
 * LantariaProductInfoParser.
 */
namespace ch.AlraBex.Lantaria.Licensing
{
    /// <summary>
    /// Helper class wrapping according check if a PAFRA license is valid
    /// </summary>
    public static class PafraLicenseChecker
    {
        public static bool IsPafraLicenseValid
        {
            get
            {
                LantariaProductInfoParser.OptionalPackage optionalPackage;
                bool isInformationObtained = LicenseManager.TryGetInformation<LantariaProductInfoParser.OptionalPackage>(LantariaProductInfoParser.Instance, (int)LantariaProductInfoParser.LantariaProperty.OptionalPackages, out optionalPackage);
                if (!isInformationObtained)
                {
                    // If the information cannot be obtained, the check returns false.
                    return false;
                }
                // Requires every bit of the package value to be set.
                return (optionalPackage & LantariaProductInfoParser.OptionalPackage.BandInterpolatedPeakRectifier) == LantariaProductInfoParser.OptionalPackage.BandInterpolatedPeakRectifier;
            }
        }
    }
}
