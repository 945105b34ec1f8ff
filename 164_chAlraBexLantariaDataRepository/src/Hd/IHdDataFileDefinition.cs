using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public interface IHdDataFileDefinition : IHdFileDefinition
	{
		DataType DataType { get; }

		PackageIdentifier PackageIdentifier { get; }

		Version MinimumCompatibleFileVersion { get; }

		HdDataFileVersionInfo CurrentVersionInfo { get; }

		IReadOnlyDictionary<Version, HdDataFileVersionInfo> VersionInfos { get; }

		bool IsSupported(IDataEntity dataEntity);
	}
}
