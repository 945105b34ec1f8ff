/*
 * Defines string constants whose values are exactly their own identifiers, produced with nameof,
 * so renaming a constant also changes the string it holds.
 */
namespace ch.AlraBex.Lantaria.Configurators.Protect.Core;

public static class ProtectRegions
{
    #region Constants

    public const string Main = nameof(Main);
    public const string ConsistencyChecks = nameof(ConsistencyChecks);
    public const string MainSections = nameof(MainSections);
    public const string HomeMain = nameof(HomeMain);
    public const string LayoutMain = nameof(LayoutMain);
    public const string ConfigureMain = nameof(ConfigureMain);
    public const string DashboardMain = nameof(DashboardMain);

    #endregion
}
