/*
 * Describes the DMS scalar data file: standard header, scalar content identifier, package, scalar
 * data type, file version 2.0 from the parser and a fixed row size.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Dms;
using ch.AlraBex.Lantaria.DataRepository.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

public static class DmsScalarDataFileDefinition
{
    /// <summary>
    /// The 22 passed here must stay equal to the RowSize of the scalar reader and counter and to
    /// the count returned by DmsScalarDataFileRowWriter.Serialize.
    /// </summary>
    public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
        HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
        DmsDataRepositoryContentIdentifierProvider.DmsScalarDataRepositoryContentIdentifier,
        DmsGlobalProvider.PackageId,
        DataType.Scalar,
        DmsScalarDataRowParse.FileVersion,
        22,
        nameof(DmsScalarDataFileDefinition),
        typeof(IDmsScalarDataEntity));
}
