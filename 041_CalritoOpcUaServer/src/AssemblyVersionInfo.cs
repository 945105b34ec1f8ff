using System.Reflection;

/// <summary>
/// Version information for the assembly.
/// </summary>
internal static class AssemblyVersionInfo
{
    /// <summary>
    /// These constants feed the assembly's version and product attributes, so the version strings
    /// must stay in four-part numeric form.
    /// </summary>
    public const string Copyright      = "© 2023 Calrito Industrial Automation GmbH";
    public const string CurrentVersion = "3.50.0.6910";
    public const string CurrentFileVersion = "3.50.0.6910";
    public const string AssemblyCompany = "Calrito Industrial Automation GmbH";
    public const string AssemblyProduct = "Calrito OPC UA .NET Standard SDK";
    public const string ReleaseDate = "2023/08/02 11:21:34";
}
