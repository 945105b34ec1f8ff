/*
 * Builds the one shared definition that links vector data files to their standard header format,
 * content identifier, package, vector data type, version 2.0 and fixed row size, and to
 * GenericVectorDataEntity as the entity type they hold.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Generic;
using ch.AlraBex.Lantaria.DataRepository.Generic;
using ch.AlraBex.Lantaria.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic;

/// <summary>
/// Provider of FileDefinition object associated to <see cref="GenericVectorDataEntity"/> object
/// </summary>
public static class GenericVectorDataFileDefinition
{
    /// <summary>
    /// Version and row size are read from GenericVectorDataFileRowParser, so this definition stays
    /// in step with the parser: 2.0 and 26 bytes.
    /// </summary>
    public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
        HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
        GenericDataRepositoryContentIdentifierProvider.GenericVectorDataRepositoryContentIdentifier,
        GenericPackageGlobalProvider.PackageId,
        DataType.Vector,
        GenericVectorDataFileRowParser.FileVersion,
        GenericVectorDataFileRowParser.RowSize,
        "Vector",
        new[] { typeof(GenericVectorDataEntity) }
    );
}
