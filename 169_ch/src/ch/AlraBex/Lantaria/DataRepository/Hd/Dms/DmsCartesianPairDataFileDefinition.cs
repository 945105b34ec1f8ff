using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.DataRepository.Dms;
using ch.AlraBex.Lantaria.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms
{
/// <summary>
/// Ties the cartesian pair row layout, version and size to its content identifier and entity type;
/// the row size here must stay equal to the one the writer returns.
/// </summary>
public static class DmsCartesianPairDataFileDefinition
{
    public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
        HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
        DmsDataRepositoryContentIdentifierProvider.DmsCartesianPairDataRepositoryContentIdentifier,
        DmsGlobalProvider.PackageId,
        DataType.Cartesian,
        DmsCartesianPairDataFile.FileVersion,
        DmsCartesianPairDataFile.RowSize,
        "DataFileDefinitions/DmsCartesianPair.json",
        typeof(DmsXtranCartesianPairDataEntity));
}
}
