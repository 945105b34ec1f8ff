/*
 * Builds the one file definition for filtered orbit data. It binds the standard header, the
 * filtered orbit content identifier, the package id, DataType.Orbit, the version and row size from
 * GenericFilteredOrbitDataFile, a file name and the entity type.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Generic;
using ch.AlraBex.Lantaria.DataRepository.Generic;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic;

public static class GenericFilteredOrbitDataFileDefinition
{
    /// <summary>
    /// File definition
    /// </summary>
    public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
        HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
        GenericDataRepositoryContentIdentifierProvider.GenericFilteredOrbitDataRepositoryContentIdentifier,
        GenericPackageGlobalProvider.PackageId,
        DataType.Orbit,
        GenericFilteredOrbitDataFile.FileVersion,
        GenericFilteredOrbitDataFile.RowSize,
        nameof(GenericFilteredOrbitDataFile),
        typeof(GenericFilteredOrbitDataEntity)
    );
}
