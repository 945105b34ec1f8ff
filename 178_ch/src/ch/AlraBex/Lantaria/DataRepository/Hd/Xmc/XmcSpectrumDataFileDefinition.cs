using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.DataRepository.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
	public static class XmcSpectrumDataFileDefinition
	{
		public static readonly IHdDataFileDefinition FileDefinition =
			new HdDataFileDefinition(HdFileHeaderInformationProvider.DataFileHeaderInformationWithDataFormat,
				XmcDataRepositoryContentIdentifierProvider.XmcSpectrumDataRepositoryContentIdentifier,
				XmcGlobalProvider.PackageId, DataType.Spectrum, XmcSpectrumDataFile.FileVersion,
				XmcSpectrumDataFile.RowSize, nameof(XmcSpectrumDataFileDefinition),
				new[] { typeof(XmcSpectrumDataEntity) });
	}
}
