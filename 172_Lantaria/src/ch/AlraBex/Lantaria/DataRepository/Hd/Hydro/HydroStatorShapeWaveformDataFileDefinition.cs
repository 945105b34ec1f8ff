/*
 * Describes the stator-shape waveform file type to the repository: a header layout that carries
 * the data format, the content identifier, the package, the waveform data type, the version, the
 * 98-byte row size, and HydroWaveformDataEntity as the entity type.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.DataRepository.Hydro;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

public class HydroStatorShapeWaveformDataFileDefinition : HdDataFileDefinition
{
    private HydroStatorShapeWaveformDataFileDefinition() : base(
        HdFileHeaderInformationProvider.DataFileHeaderInformationWithDataFormat,
        HydroDataRepositoryContentIdentifierProvider.HydroStatorShapeWaveformDataRepositoryContentIdentifier,
        HydroGlobalProvider.PackageId,
        DataType.Waveform,
        HydroStatorShapeWaveformDataFile.FileVersion,
        HydroStatorShapeWaveformDataFile.RowSize,
        string.Empty,
        typeof( HydroWaveformDataEntity )
    ) { }

    /// <summary>
    /// Accepts what the base accepts, except instances of HydroShapeDataEntity.
    /// </summary>
    public override bool IsSupported( IDataEntity dataEntity ) =>
        base.IsSupported( dataEntity ) && dataEntity is not HydroShapeDataEntity;

    /// <summary>
    /// The single shared instance; the private constructor allows no other.
    /// </summary>
    public static readonly IHdDataFileDefinition FileDefinition = new HydroStatorShapeWaveformDataFileDefinition();
}
