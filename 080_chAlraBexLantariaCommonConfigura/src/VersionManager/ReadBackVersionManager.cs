using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration.VersionManager
{
	public sealed class ReadBackVersionManager
	{
		private readonly Dictionary<PackageIdentifier, Version> _packageVersions = new Dictionary<PackageIdentifier, Version>();

		private readonly object _lock = new object();

		public static ReadBackVersionManager Instance { get; } = new ReadBackVersionManager();

		private ReadBackVersionManager()
		{
		}

		public void RegisterPackage(PackageIdentifier packageIdentifier, Version version)
		{
			if (packageIdentifier == null)
			{
				throw new ArgumentNullException(nameof(packageIdentifier));
			}
			if (version == null)
			{
				throw new ArgumentNullException(nameof(version));
			}
			lock (_lock)
			{
				_packageVersions[packageIdentifier] = version;
			}
		}
	}
}
