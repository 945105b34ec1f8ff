/*
 * Plain settable property bags, with no logic of their own, that describe a library package's
 * name, version, authors and licence, and the repository it comes from.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Wpf.Dialogs.AboutDialog;

public class JSonLibraryInformation
{
    public string PackageName { get; set; }
    public string PackageVersion { get; set; }
    public string Copyright { get; set; }
    public IList<string> Authors { get; set; }
    public string Description { get; set; }
    public string LicenseUrl { get; set; }
    public string LicenseText { get; set; }
    public string LicenseType { get; set; }
    /// <summary>
    /// Null unless assigned, as for every other reference property here.
    /// </summary>
    public JSonRepository Repository { get; set; }
}

public class JSonRepository
{
    public string Type { get; set; }
    public string Url { get; set; }
    public string Commit { get; set; }
}
