using ch.AlraBex.Lantaria.Licensing;
using static ch.AlraBex.Lantaria.Licensing.LantariaProductInfoParser;

namespace ch.AlraBex.Lantaria.Server.PostProcessing.BasicMath;

/// <summary>
/// Static class providing the License-Validation for the basic math post processing.
/// </summary>
public static class BasicMathLicenseChecker
{
    public static bool IsLicenseValid
    {
        get
        {
            // If the license information cannot be read, the option counts as unlicensed rather
            // than raising an error.
            if (!LicenseManager.TryGetInformation<OptionalPackage>(LantariaProductInfoParser.Instance,
                    10,
                    out OptionalPackage optionalProducts))
            {
                return false;
            }

            // The license holds only if every bit of OptionalPackage.MathematicalOutputs is set in the package
            // flags; other packages being set too does not matter.
            return (optionalProducts & OptionalPackage.MathematicalOutputs) == OptionalPackage.MathematicalOutputs;
        }
    }
}
