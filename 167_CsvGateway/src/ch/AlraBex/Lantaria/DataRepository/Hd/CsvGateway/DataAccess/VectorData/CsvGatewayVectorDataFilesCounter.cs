/*
 * Row counter for vector data files that adds nothing to the base counter but the fixed 23-byte
 * vector row length, which must match what the vector row writer produces.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
namespace ch.AlraBex.Lantaria.DataRepository.Hd.CsvGateway.DataAccess.VectorData;
internal class CsvGatewayVectorDataFilesCounter : HdDataCounterFilesReader
{
	protected override int RowSize => CsvGatewayVectorDataFileRowReader.RowSize;

	public CsvGatewayVectorDataFilesCounter(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation,
		IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints)
		: base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
	{ }
}
