using System;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public class DatabaseDataRepositoryUpdaterDescriptor : IDataRepositoryUpdaterDescriptor
	{
		public PackageIdentifier PackageIdentifier { get; }

		public Version FromVersion { get; }

		public Version ToVersion { get; }

		public string Description { get; }

		public IDataRepositoryIdentifier DataRepositoryIdentifier { get; }

		public DatabaseDataRepositoryUpdaterDescriptor(IDataRepositoryIdentifier dataRepositoryIdentifier, PackageIdentifier packageIdentifier, Version fromVersion, Version toVersion, string description)
		{
			DataRepositoryIdentifier = dataRepositoryIdentifier;
			PackageIdentifier = packageIdentifier;
			FromVersion = fromVersion;
			ToVersion = toVersion;
			Description = description;
		}
	}
}
