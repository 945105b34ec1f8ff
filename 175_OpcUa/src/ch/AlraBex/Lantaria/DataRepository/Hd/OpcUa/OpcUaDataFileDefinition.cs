/*
 * Holds the single HD file definition for OPC UA scalar data. It ties the standard header
 * information, the OPC UA content identifier and the package to the current file version and row
 * size taken from OpcUaDataFile.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.OpcUa;
using ch.AlraBex.Lantaria.DataRepository.OpcUa;
using ch.AlraBex.Lantaria.OpcUa;


namespace ch.AlraBex.Lantaria.DataRepository.Hd.OpcUa
{
    public static class OpcUaDataFileDefinition
    {
        /// <summary>
        /// OpcUaDataEntity is listed as the supported entity type, while the user-facing name is
        /// taken from OpcUaScalarDataEntity.
        /// </summary>
        public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
            fileHeaderInformation: HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
            fileContentIdentifier: OpcUaDataRepositoryContentIdentifierProvider.OpcUaDataDataRepositoryContentIdentifier,
            packageIdentifier: OpcUaGlobalProvider.PackageId,
            dataType: DataType.Scalar,
            currentFileVersion: OpcUaDataFile.FileVersion,
            currentRowSize: OpcUaDataFile.RowSize,
            userFriendlyName: nameof(Configuration.OpcUa.OpcUaScalarDataEntity),
            supportedDataEntityTypes: new[] { typeof(Configuration.OpcUa.OpcUaDataEntity) });
    }
}
