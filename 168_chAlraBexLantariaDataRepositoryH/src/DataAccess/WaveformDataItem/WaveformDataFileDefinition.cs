using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Demodulation;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation;
using ch.AlraBex.Lantaria.Demodulation;
using ch.AlraBex.Lantaria.Demodulation.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation.DataAccess.WaveformDataItem
{
    /// <summary>
    /// Defines the file definition and defines the packagePath.
    /// </summary>
    public class WaveformDataFileDefinition
    {
        /// <summary>
        /// The FileDefinition.
        /// </summary>
        public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
                HdFileHeaderInformationProvider.WaveformDataFileHeaderInformation,
                DemodulationDataRepositoryContentIdentifierProvider.WaveformDataRepositoryContentIdentifier,
                DemodulationGlobalProvider.PackageId,
                DataType.Waveform,
                WaveformDataFileHelper.FileVersion,
                WaveformDataFileHelper.RowSize,
                StringTable.Get(19709),
                typeof(IDemodulationWaveformDataEntity));
    }
}
