/*
 * Row counter for scalar data files that adds nothing to the base counter but the fixed 19-byte
 * scalar row length, which must match what the scalar row writer produces.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
namespace ch.AlraBex.Lantaria.DataRepository.Hd.CsvGateway.DataAccess.ScalarData;
internal class CsvGatewayScalarDataFilesCounter : HdDataCounterFilesReader
{
	protected override int RowSize => CsvGatewayScalarDataFileRowReader.RowSize;

	public CsvGatewayScalarDataFilesCounter(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation,
		IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints)
		: base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
	{ }
}
