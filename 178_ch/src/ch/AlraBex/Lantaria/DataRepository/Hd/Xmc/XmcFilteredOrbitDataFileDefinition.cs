using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.DataRepository.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
	public static class XmcFilteredOrbitDataFileDefinition
	{
		public static readonly IHdDataFileDefinition FileDefinition =
			new HdDataFileDefinition(HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
				XmcDataRepositoryContentIdentifierProvider.XmcFilteredOrbitDataRepositoryContentIdentifier,
				XmcGlobalProvider.PackageId, DataType.Orbit, new Version(1, 0),
				XmcFilteredOrbitDataFileRowWriter.RowSize, nameof(XmcFilteredOrbitDataFileDefinition),
				new[] { typeof(XmcFilteredOrbitDataEntity) });
	}
}
