/*
 * Describes the DMS phasor data file: standard header, phasor content identifier, package, phasor
 * data type, the parser's file version and a fixed row size.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Dms;
using ch.AlraBex.Lantaria.DataRepository.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

public static class DmsPhasorDataFileDefinition
{
    /// <summary>
    /// The 30 passed here must stay equal to DmsPhasorDataFilesReader.RowSize and to the count
    /// returned by DmsPhasorDataFileRowWriter.Serialize.
    /// </summary>
    public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
        HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
        DmsDataRepositoryContentIdentifierProvider.DmsPhasorDataRepositoryContentIdentifier,
        DmsGlobalProvider.PackageId,
        DataType.Phasor,
        DmsPhasorDataRowParse.FileVersion,
        30,
        nameof(DmsPhasorDataFileDefinition),
        typeof(IDmsPhasorDataEntity));
}
