using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Opc;
using ch.AlraBex.Lantaria.DataRepository.Opc;
using ch.AlraBex.Lantaria.Opc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Opc
{
    public static class OpcDataFileDefinition
    {
        public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
            HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
            OpcDataRepositoryContentIdentifierProvider.OpcDataDataRepositoryContentIdentifier,
            OpcGlobalProvider.PackageId,
            DataType.Scalar,
            OpcDataFile.FileVersion,
            OpcDataFile.RowSize,
            nameof(OpcDataEntity),
            typeof(OpcDataEntity));
    }
}
