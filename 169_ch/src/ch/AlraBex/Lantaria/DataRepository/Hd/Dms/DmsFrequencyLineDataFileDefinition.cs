using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

/// <summary>
/// The frequency line data file definition.
/// </summary>
public static class DmsFrequencyLineDataFileDefinition
{
    /// <summary>
    /// The file definition
    /// </summary>
    public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
            HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
            global::ch.AlraBex.Lantaria.DataRepository.Dms.DmsDataRepositoryContentIdentifierProvider.DmsFrequencyLineDataRepositoryContentIdentifier,
            DmsGlobalProvider.PackageId,
            DataType.FrequencyLine,
            DmsFrequencyLineDataFile.FileVersion,
            26,
            Resources.LANTARIA_DATA_HD_DMS_FREQ_LINE_FILE_PATTERN,
            new[] { typeof(IDmsFrequencyLineDataEntity) }
        );
}
