/*
 * Supplies the two factories the base builder uses for scalar data: one creates a scalar files
 * reader, the other a scalar row counter. Each lambda passes on the arguments those constructors
 * take, in the same order, so a change to either constructor's signature has to be mirrored here.
 */
using ch.AlraBex.Lantaria.CsvGateway.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.CsvGateway.DataAccess.ScalarData;
internal class CsvGatewayScalarDataFilesReaderBuilder : HdDataFilesReaderBuilder<CsvGatewayScalarDataEntity>
{
	protected override DataFileReaderConstructor ReaderConstructor { get; }
		= (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints)
		=> new CsvGatewayScalarDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, streamMode, filterConstraints);

	protected override DataFileCounterConstructor CounterConstructor { get; }
		= (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
		=> new CsvGatewayScalarDataFilesCounter(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
}
