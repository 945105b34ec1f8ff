using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public static class HdDataFile
	{
		public const int FileTimestampInformationSize = sizeof(long);

		public static readonly Version FileVersion = new Version(3, 0);

		public static readonly IHdFileDefinition FileDefinition = new HdDataFileContentDefinition(new DataRepositoryContentIdentifier(new Guid("7210A782-A07D-4792-9EE6-56E57A6C9BA3"), nameof(HdDataFile), true), FileVersion, nameof(HdDataFile));

		private sealed class HdDataFileContentDefinition : IHdFileDefinition
		{
			public DataRepositoryContentIdentifier FileContentIdentifier { get; }

			public Version CurrentFileVersion { get; }

			public string UserFriendlyName { get; }

			public HdDataFileContentDefinition(DataRepositoryContentIdentifier fileContentIdentifier, Version currentFileVersion, string userFriendlyName)
			{
				FileContentIdentifier = fileContentIdentifier;
				CurrentFileVersion = currentFileVersion;
				UserFriendlyName = userFriendlyName;
			}
		}
	}
}
