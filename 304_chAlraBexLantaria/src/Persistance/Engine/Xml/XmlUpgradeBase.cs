/*
 * Base for upgrades that rewrite a package's XML document from one version to another. Subclasses
 * supply Execute, while the base validates and stores the package, the source and target versions,
 * and the prerequisite packages.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml
{
	public abstract class XmlUpgradeBase : IPackageUpgrade
	{
		/// <summary>
		/// Static, so all subclasses share one logger under this name.
		/// </summary>
		protected static readonly Logger Logger = LoggerProvider.GetLogger("XmlUpgradeBase");

		public Version FromVersion { get; private set; }
		public Version ToVersion { get; private set; }
		public PackageIdentifier PackageIdentifier { get; private set; }
		public List<Tuple<PackageIdentifier, Version>> Prerequisites { get; private set; }

		protected XmlUpgradeBase(PackageIdentifier packageIdentifier, Version fromVersion, Version toVersion, List<Tuple<PackageIdentifier, Version>> preRequisite)
		{
			if (packageIdentifier == null) 	throw new ArgumentNullException("packageIdentifier");
			if (fromVersion == null)        throw new ArgumentNullException("fromVersion");
			if (toVersion == null)          throw new ArgumentNullException("toVersion");
			if (preRequisite == null)       throw new ArgumentNullException("preRequisite");

			PackageIdentifier= packageIdentifier;
			FromVersion	    = fromVersion;
			ToVersion	    = toVersion;
			Prerequisites   = preRequisite;
		}

		protected XmlUpgradeBase(PackageIdentifier packageIdentifier, Version fromVersion, Version toVersion)
			: this(packageIdentifier, fromVersion, toVersion, new List<Tuple<PackageIdentifier, Version>>())
		{ }

		public abstract XDocument Execute(XDocument source);

		public override string ToString()
		{
			// Upgrading from 1.0 to 1.1 gives "[1.0 => 1.1](Name:Identifier)", with the package's
			// name and identifier filled in.
			return "[" + this.FromVersion?.ToString() + " => " + this.ToVersion?.ToString() + "]" + "(" + this.PackageIdentifier.Name + ":" + this.PackageIdentifier.Identifier.ToString() + ")";
		}
	}
}
