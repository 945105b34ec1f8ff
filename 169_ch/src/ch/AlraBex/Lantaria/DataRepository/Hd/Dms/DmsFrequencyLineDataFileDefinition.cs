using ch.AlraBex.Lantaria.Common.Configuration;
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
            nameof(DmsFrequencyLineDataFileDefinition),
            new[] { typeof(IDmsFrequencyLineDataEntity) }
        );
}
