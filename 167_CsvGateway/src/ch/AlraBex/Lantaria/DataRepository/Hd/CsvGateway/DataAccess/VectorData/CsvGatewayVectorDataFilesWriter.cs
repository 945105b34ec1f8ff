/*
 * Writes vector data items into the standard fixed-row file of the vector file definition, one row
 * per item, through the vector row writer. Nothing goes to a variable-size file: each write
 * reports zero bytes there.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.CsvGateway.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.CsvGateway.DataAccess.VectorData;
internal class CsvGatewayVectorDataFilesWriter : HdDataFilesWriter
{
	/// <summary>
	/// Taken from the vector definition's content identifier, so writer and definition agree on
	/// whether a variable-size file exists.
	/// </summary>
	protected override bool HasVariableDataFileSize { get; } = CsvGatewayVectorDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;
	protected override IHdDataFileDefinition FileDefinition { get; } = CsvGatewayVectorDataFileDefinition.FileDefinition;

	public CsvGatewayVectorDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter)
		: base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
	{ }

	protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
	{
		// Direct cast: any other item type throws InvalidCastException.
		var item = (CsvGatewayVectorDataItem)dataItem;
		writtenByteInStandardFile = CsvGatewayVectorDataFileRowWriter.Serialize(
			currentFileWriter.BinaryWriter,
			item.TimeStamp,
			item.IsSpeedAvailable,
			item.Speed,
			(byte)item.DataFlags,
			item.Value.Amplitude,
			item.Value.Phase,
			(byte)item.SeverityLevel);

		writtenByteInVariableSizeDataFile = 0;
	}

	/// <summary>
	/// Throws NotSupportedException; vector items have no variable-size part.
	/// </summary>
	protected override int GetItemVariableSize(ILantariaDataItem dataItem) => throw new NotSupportedException();
}
