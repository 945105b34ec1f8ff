/*
 * Outcomes of a version compatibility check, with Unknown as the zero default.
 */
namespace ch.AlraBex.Lantaria
{
    public enum CompatibilityResult
    {
        Unknown = 0,
        TooRecent = 1,
        TooOld = 2,
        Compatible = 3,
        OnlyProtectionCompatible = 4,
        RebootRequired = 5
    }
}
