/*
 * Describes hydro waveform data files to the data repository by handing fixed values to the base
 * definition. These are the waveform header, the content identifier, the package, the data type,
 * the version and row size from HydroWaveformDataFile, and the entity types. IsSupported narrows
 * the base check to hydro waveform entities other than one stator-shape measurement.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using ch.AlraBex.Lantaria.DataRepository.Hydro;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

public class HydroWaveformDataFileDefinition : HdDataFileDefinition
{
    #region Construction and destruction

    /// <summary>
    /// Private, so the static FileDefinition below is the only instance.
    /// </summary>
    private HydroWaveformDataFileDefinition() : base(
        HdFileHeaderInformationProvider.WaveformDataFileHeaderInformation,
        HydroDataRepositoryContentIdentifierProvider.HydroWaveformDataRepositoryContentIdentifier,
        HydroGlobalProvider.PackageId,
        DataType.Waveform,
        HydroWaveformDataFile.FileVersion,
        HydroWaveformDataFile.RowSize,
        "Hydro",
        typeof(HydroWaveformDataEntity),
        typeof(WaveformPointDataEntity))
    {
    }

    #endregion

    #region Properties
    public static readonly IHdDataFileDefinition FileDefinition = new HydroWaveformDataFileDefinition();
    #endregion

    #region Methods

    /// <inheritdoc />
    public override bool IsSupported(IDataEntity dataEntity)
    {
        if (!base.IsSupported(dataEntity))
        {
            return false;
        }

        // For a child entity its parent is checked instead, so both a waveform entity and its
        // children resolve to the same HydroWaveformDataEntity.
        var hydroWaveformDataEntity = dataEntity.ParentEntity != null
            ? dataEntity.ParentEntity as HydroWaveformDataEntity
            : dataEntity as HydroWaveformDataEntity;

        // Rejected if neither is a HydroWaveformDataEntity, or if its measurement is the
        // stator-shape one.
        return hydroWaveformDataEntity != null && hydroWaveformDataEntity.MeasurementIdentifier != HydroGlobalProvider.DataEntityLayerStatorShapeMeasurementId;
    }

    #endregion
}
