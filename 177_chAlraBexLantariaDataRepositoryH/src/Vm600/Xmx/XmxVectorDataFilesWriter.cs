using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;


/// <summary>
/// This class defines the XMX vector data files writer.
/// </summary>
internal class XmxVectorDataFilesWriter : HdDataFilesWriter
{
	#region "Properties & fields - Non-Public"

	protected override bool HasVariableDataFileSize { get; } = XmxVectorDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;
	protected override IHdDataFileDefinition FileDefinition { get; } = XmxVectorDataFileDefinition.FileDefinition;

	#endregion

	#region "Constructors - Non-Public"

	/// <summary>
	/// Default constructor that initializes the mandatory fields.
	/// </summary>
	/// <param name="filesArchive"></param>
	/// <param name="filesLock"></param>
	/// <param name="filesMapping"></param>
	/// <param name="dataEntityCacheGroup"></param>
	/// <param name="dataEntityId"></param>
	/// <param name="dataFileOptions"></param>
	/// <param name="fileNamesGetter"></param>
	public XmxVectorDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup,
		Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter? fileNamesGetter = null)
		: base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
	{
	}

	#endregion

	#region "Methods - Non-Public"

	/// <summary>
	/// Writes one xmx vector data item to the file.
	/// </summary>
	/// <param name="currentFileWriter"></param>
	/// <param name="dataItem"></param>
	/// <param name="writtenByteInStandardFile"></param>
	/// <param name="writtenByteInVariableSizeDataFile"></param>
	protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
	{
		var xmxDataItem = (XmxVectorDataItem) dataItem;

		writtenByteInStandardFile = XmxVectorDataFileRowWriter.Serialize(currentFileWriter.BinaryWriter, xmxDataItem.TimeStamp,
			xmxDataItem.IsSpeedAvailable, xmxDataItem.Speed, (uint) xmxDataItem.Flags,
			xmxDataItem.Value.Amplitude, xmxDataItem.Value.Phase, (byte)xmxDataItem.SeverityLevel);

		// Vector rows are fixed size, so nothing goes to a variable size file.
		writtenByteInVariableSizeDataFile = 0;
	}

	protected override int GetItemVariableSize(ILantariaDataItem dataItem)
	{
		// Vector data never uses a variable size file, so there is no per-item variable size.
		throw new NotSupportedException();
	}

	#endregion
}
