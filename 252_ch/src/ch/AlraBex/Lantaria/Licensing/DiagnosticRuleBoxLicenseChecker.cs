
/*
 * Decides whether the diagnostic rule box is licensed by reading the optional-packages property
 * through the license manager and testing that package's flag.
 */
namespace ch.AlraBex.Lantaria.Licensing
{
    public static class DiagnosticRuleBoxLicenseChecker
    {
        public static bool IsLicenseValid
        {
            get
            {
                LantariaProductInfoParser.OptionalPackage package;
                if (!LicenseManager.TryGetInformation(LantariaProductInfoParser.Instance, (int)LantariaProductInfoParser.LantariaProperty.OptionalPackages,
                    out package))
                {
                    // If the package value can't be obtained, the feature counts as unlicensed.
                    return false;
                }

                // The mask ignores other package flags, so any combination that includes this flag
                // passes.
                return (package & LantariaProductInfoParser.OptionalPackage.DiagnosticRuleBox) ==
                       LantariaProductInfoParser.OptionalPackage.DiagnosticRuleBox;
            }
        }
    }
}
