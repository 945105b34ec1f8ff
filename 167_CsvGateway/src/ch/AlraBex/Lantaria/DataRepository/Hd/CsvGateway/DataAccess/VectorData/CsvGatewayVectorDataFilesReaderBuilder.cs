using ch.AlraBex.Lantaria.CsvGateway.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.CsvGateway.DataAccess.VectorData;
/// <summary>
/// Ties the vector entity type to its reader and counter. headerOnly is ignored.
/// </summary>
internal class CsvGatewayVectorDataFilesReaderBuilder : HdDataFilesReaderBuilder<CsvGatewayVectorDataEntity>
{
	protected override DataFileReaderConstructor ReaderConstructor { get; }
		= (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints)
		=> new CsvGatewayVectorDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, streamMode, filterConstraints);

	protected override DataFileCounterConstructor CounterConstructor { get; }
		= (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
		=> new CsvGatewayVectorDataFilesCounter(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
}
