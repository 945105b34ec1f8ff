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
				XmcGlobalProvider.PackageId, DataType.Orbit, new Version(1, 0),
				XmcOrbitDataFileRowWriter.RowSize, nameof(XmcOrbitDataFileDefinition),
				new[] { typeof(XmcOrbitDataEntity) });
	}
}
