using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.DataRepository.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
	public static class XmcOrbitDataFileDefinition
	{
		public static readonly IHdDataFileDefinition FileDefinition =
			new HdDataFileDefinition(HdFileHeaderInformationProvider.DataFileHeaderInformationWithDataFormat,
				XmcDataRepositoryContentIdentifierProvider.XmcOrbitDataRepositoryContentIdentifier,
				XmcGlobalProvider.PackageId, DataType.Orbit, XmcWaveformPairDataFile.FileVersion,
				XmcWaveformPairDataFile.RowSize, nameof(XmcOrbitDataFileDefinition),
				new[] { typeof(XmcOrbitDataEntity) });
	}
}
