/*
 * Builds the one file definition for Cartesian pair data. It binds the standard header, the
 * Cartesian content identifier, the package id, DataType.Cartesian, the version and row size from
 * GenericCartesianPairDataFile, a file name and the entity type. The files writer takes its
 * definition and variable-size flag from here.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Generic;
using ch.AlraBex.Lantaria.DataRepository.Generic;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic;

public static class GenericCartesianPairDataFileDefinition
{
    /// <summary>
    /// File definition
    /// </summary>
    public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
        HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
        GenericDataRepositoryContentIdentifierProvider.GenericCartesianPairDataRepositoryContentIdentifier,
        GenericPackageGlobalProvider.PackageId,
        DataType.Cartesian,
        GenericCartesianPairDataFile.FileVersion,
        GenericCartesianPairDataFile.RowSize,
        nameof(GenericCartesianPairDataFile),
        typeof(GenericCartesianPairDataEntity)
    );
}
