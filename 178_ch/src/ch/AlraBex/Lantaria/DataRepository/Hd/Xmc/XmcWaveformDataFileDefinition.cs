using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.DataRepository.Xmc;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using DataType = ch.AlraBex.Lantaria.Common.Configuration.DataType;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
    public static class XmcWaveformDataFileDefinition
    {
        public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
            HdFileHeaderInformationProvider.WaveformDataFileHeaderInformation,
            XmcDataRepositoryContentIdentifierProvider.XmcWaveformDataRepositoryContentIdentifier,
            XmcGlobalProvider.PackageId,
            DataType.Waveform,
            XmcWaveformDataFile.FileVersion,
            XmcWaveformDataFile.RowSize,
            nameof(XmcWaveformDataFileDefinition),
            new[] { typeof(XmcWaveformDataEntity), typeof(WaveformPointDataEntity) });
    }
}
