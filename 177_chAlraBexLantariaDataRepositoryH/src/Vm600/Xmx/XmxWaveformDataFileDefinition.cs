using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.DataRepository.Vm600;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Vm600.Xmx;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using DataType = ch.AlraBex.Lantaria.Common.Configuration.DataType;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
    /// <summary>
    /// Helper class for Xmx waveform data files.
    /// </summary>
    public static class XmxWaveformDataFileDefinition
    {
        /// <summary>
        /// File definition of the XMX waveform data file.
        /// </summary>
        public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
            HdFileHeaderInformationProvider.WaveformDataFileHeaderInformation,
            XmxDataRepositoryContentIdentifierProvider.XmxWaveformDataRepositoryContentIdentifier,
            GlobalProvider.PackageId,
            DataType.Waveform,
            XmxWaveformDataFile.FileVersion,
            XmxWaveformDataFile.RowSize,
            nameof(XmxWaveformDataFileDefinition),
            new[] { typeof(XmxWaveformDataEntity), typeof(WaveformPointDataEntity) });
    }
}
