using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.DataRepository.Dms;
using ch.AlraBex.Lantaria.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms
{
/// <summary>
/// Describes filtered orbit files; the row size 34 is repeated as a literal in the writer, reader
/// and counter and must be changed together with them.
/// </summary>
public static class DmsFilteredOrbitDataFileDefinition
{
    /// <summary>
    /// The entity type is the interface, matching the reader's generic parameter.
    /// </summary>
    public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
        HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
        DmsDataRepositoryContentIdentifierProvider.DmsFilteredOrbitDataRepositoryContentIdentifier,
        DmsGlobalProvider.PackageId,
        DataType.Orbit,
        DmsFilteredOrbitDataFile.FileVersion,
        34,
        "DataFileDefinitions/DmsFilteredOrbit.json",
        typeof(IDmsFilteredOrbitDataEntity));
}
}
