using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.DataRepository.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
	public static class XmcFrequencyLineDataFileDefinition
	{
		public static readonly IHdDataFileDefinition FileDefinition =
			new HdDataFileDefinition(HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
				XmcDataRepositoryContentIdentifierProvider.XmcFrequencyLineDataRepositoryContentIdentifier,
				XmcGlobalProvider.PackageId, DataType.FrequencyLine, XmcFrequencyLineDataFile.FileVersion,
				XmcFrequencyLineDataFile.RowSize, nameof(XmcFrequencyLineDataFileDefinition),
				new[] { typeof(XmcMachineFrequencyLineDataEntity) });
	}
}
