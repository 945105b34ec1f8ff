/*
 * Registers the generic orbit file format as a single IHdDataFileDefinition. It ties the header
 * layout with data format, the content identifier, the package id and DataType.Orbit to the
 * version and row size from GenericOrbitDataFile, and to the orbit and waveform point entity
 * types.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Generic;
using ch.AlraBex.Lantaria.DataRepository.Generic;
using ch.AlraBex.Lantaria.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic;

public class GenericOrbitDataFileDefinition
{
    #region Fields

    public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
        HdFileHeaderInformationProvider.DataFileHeaderInformationWithDataFormat,
        GenericDataRepositoryContentIdentifierProvider.GenericOrbitDataRepositoryContentIdentifier,
        GenericPackageGlobalProvider.PackageId,
        DataType.Orbit,
        GenericOrbitDataFile.FileVersion,
        GenericOrbitDataFile.RowSize,
        "Generic Gap Data File",
        typeof(GenericOrbitDataEntity),
        typeof(WaveformPointDataEntity));

    #endregion
}
