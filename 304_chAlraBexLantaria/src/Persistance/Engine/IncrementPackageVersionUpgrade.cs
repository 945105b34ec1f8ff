/*
 * An upgrade step that only moves a package from one version to another and leaves the document
 * unchanged, since Execute hands back the source it receives. It lets a package record a version
 * bump with no structural change. The constructor rejects any null argument. The three-argument
 * overload supplies an empty prerequisite list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NLog;

namespace ch.AlraBex.Lantaria.Persistance.Engine
{
    public class IncrementPackageVersionUpgrade : IPackageUpgrade
    {
        protected static readonly Logger Logger = LoggerProvider.GetLogger("Engine");

        public Version FromVersion { get; private set; }
        public Version ToVersion { get; private set; }
        public PackageIdentifier PackageIdentifier { get; private set; }
        public List<Tuple<PackageIdentifier, Version>> Prerequisites { get; private set; }

        public IncrementPackageVersionUpgrade(PackageIdentifier packageIdentifier, Version fromVersion, Version toVersion, List<Tuple<PackageIdentifier, Version>> preRequisite)
        {
            if (packageIdentifier == null)
            {
                throw new ArgumentNullException(nameof(packageIdentifier));
            }

            if (fromVersion == null)
            {
                throw new ArgumentNullException(nameof(fromVersion));
            }

            if (toVersion == null)
            {
                throw new ArgumentNullException(nameof(toVersion));
            }

            if (preRequisite == null)
            {
                throw new ArgumentNullException(nameof(preRequisite));
            }

            PackageIdentifier = packageIdentifier;
            FromVersion = fromVersion;
            ToVersion = toVersion;
            // The list is kept as the caller's instance, not copied; PersistanceUpgradeManager's
            // sort may append a (package, FromVersion) entry to it.
            Prerequisites = preRequisite;
        }

        public IncrementPackageVersionUpgrade(PackageIdentifier packageIdentifier,
                                              Version fromVersion,
                                              Version toVersion)
            : this(packageIdentifier, fromVersion, toVersion, new List<Tuple<PackageIdentifier, Version>>())
        {
        }

        public XDocument Execute(XDocument source)
        {
            // The same instance is returned, so the upgrade chain carries on with the untouched
            // document.
            return source;
        }

        public override string ToString()
        {
            // PackageIdentifier is never null here because the constructor rejects null.
            return $"Upgrading version from {FromVersion} to {ToVersion} for {PackageIdentifier.Name} ({PackageIdentifier.Identifier})";
        }
    }
}
