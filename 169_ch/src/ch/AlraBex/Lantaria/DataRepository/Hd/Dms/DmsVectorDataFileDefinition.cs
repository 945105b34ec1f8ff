using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Dms;
using ch.AlraBex.Lantaria.DataRepository.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

/// <summary>
/// Definition of Dms vector data file (with amplitude and phase)
/// </summary>
public static class DmsVectorDataFileDefinition
{
    /// <summary>
    /// Definition of dms vector data file.
    /// </summary>
    public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(HdFileHeaderInformationProvider.DataFileHeaderInformationStandard, DmsDataRepositoryContentIdentifierProvider.DmsVectorDataRepositoryContentIdentifier, DmsGlobalProvider.PackageId, DataType.Vector,
        DmsVectorDataFileRowParser.FileVersion, 26, "DMS_FILE_EXTENSION", new[] { typeof(IDmsVectorDataEntity) });
}
