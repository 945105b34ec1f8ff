/*
 * One upgrade step that turns a package's XML document from FromVersion into ToVersion. It names
 * its package and lists the package and version pairs it requires first.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Persistance.Engine
{
    public interface IPackageUpgrade
    {
        /// <summary>Version to upgrade.</summary>
        Version FromVersion { get; }
        /// <summary>Version to which to upgrade.</summary>
        Version ToVersion { get; }
        PackageIdentifier PackageIdentifier { get; }
        List<Tuple<PackageIdentifier, Version>> Prerequisites { get; }
        XDocument Execute(XDocument source);
    }
}
