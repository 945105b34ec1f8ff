/*
 * Writes scalar data items into the standard fixed-row file of the scalar file definition, one row
 * per item, through the scalar row writer. Nothing goes to a variable-size file: each write
 * reports zero bytes there.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.CsvGateway.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.CsvGateway.DataAccess.ScalarData;
internal class CsvGatewayScalarDataFilesWriter : HdDataFilesWriter
{
	/// <summary>
	/// Taken from the scalar definition's content identifier, so writer and definition agree on
	/// whether a variable-size file exists.
	/// </summary>
	protected override bool HasVariableDataFileSize { get; } = CsvGatewayScalarDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;
	protected override IHdDataFileDefinition FileDefinition { get; } = CsvGatewayScalarDataFileDefinition.FileDefinition;

	public CsvGatewayScalarDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter)
		: base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
	{ }

	protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
	{
		// Direct cast: any other item type throws InvalidCastException.
		var csvGatewayScalarDataItem = (CsvGatewayScalarDataItem)dataItem;
		writtenByteInStandardFile = CsvGatewayScalarDataFileRowWriter.Serialize(
			currentFileWriter.BinaryWriter,
			csvGatewayScalarDataItem.TimeStamp,
			csvGatewayScalarDataItem.IsSpeedAvailable,
			csvGatewayScalarDataItem.Speed,
			(byte)csvGatewayScalarDataItem.DataFlags,
			csvGatewayScalarDataItem.Value,
			(byte)csvGatewayScalarDataItem.SeverityLevel);

		writtenByteInVariableSizeDataFile = 0;
	}

	/// <summary>
	/// Throws NotSupportedException; items of this kind have no variable-size part.
	/// </summary>
	protected override int GetItemVariableSize(ILantariaDataItem dataItem) => throw new NotSupportedException();
}
