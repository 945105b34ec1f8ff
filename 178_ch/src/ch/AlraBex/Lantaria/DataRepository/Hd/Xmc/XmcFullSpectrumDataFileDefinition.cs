using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.DataRepository.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
	public static class XmcFullSpectrumDataFileDefinition
	{
		public static readonly IHdDataFileDefinition FileDefinition =
			new HdDataFileDefinition(HdFileHeaderInformationProvider.DataFileHeaderInformationWithDataFormat,
				XmcDataRepositoryContentIdentifierProvider.XmcFullSpectrumDataRepositoryContentIdentifier,
				XmcGlobalProvider.PackageId, DataType.Spectrum, XmcWaveformPairDataFile.FileVersion,
				XmcWaveformPairDataFile.RowSize, nameof(XmcFullSpectrumDataFileDefinition),
				new[] { typeof(XmcFullSpectrumDataEntity) });
	}
}
