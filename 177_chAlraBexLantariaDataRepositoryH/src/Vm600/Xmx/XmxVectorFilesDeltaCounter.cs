using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;

/// <summary>
/// This class counts the number of XMX vector data rows stored in the files.
/// </summary>
internal class XmxVectorFilesDeltaCounter : HdDataCounterFilesReader
{
	#region "Constructors - Non-Public"

	/// <summary>
	/// Overloaded constructor that initializes the class with needed reference data.
	/// </summary>
	/// <param name="fileMappings"></param>
	/// <param name="filesArchive"></param>
	/// <param name="filesLock"></param>
	/// <param name="fileHeaderInformation"></param>
	/// <param name="timeRanges"></param>
	/// <param name="filterConstraints"></param>
	public XmxVectorFilesDeltaCounter(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation,
		IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints)
		: base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
	{
	}

	#endregion

	/// <summary>
	/// Rows are counted by dividing by this fixed size. It must stay equal to the size the writer
	/// uses.
	/// </summary>
	protected override int RowSize => XmxVectorDataFile.RowSize;
}
