using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.DataRepository.Hydro;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

/// <summary>
/// The definition of the content of the HD file for HydroScalar entity data.
/// </summary>
public static class HydroScalarDataFileDefinition
{
    #region public fields

    /// <summary>
    /// The file definition.
    /// </summary>
    public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
        HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
        HydroDataRepositoryContentIdentifierProvider.HydroScalarDataRepositoryContentIdentifier,
        HydroGlobalProvider.PackageId,
        DataType.Scalar,
        HydroScalarDataFile.FileVersion,
        HydroScalarDataFile.RowSize,
        "Hydro Scalar Data",
        new[]
        {
            typeof(HydroScalarDataEntity)
        });

    #endregion
}
