/*
 * Writes phasor items as fixed-size rows in the standard data file, using the phasor file
 * definition for layout and content identifier. Each item becomes one row: the common fields, then
 * amplitude, phase and frequency. No bytes go to a variable-size file.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic;
using System;
using System.IO;

using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Generic;

internal class HdPhasorDataFilesWriter : HdDataFilesWriter
{
	#region Constructors And Destructors

	public HdPhasorDataFilesWriter(
		IFilesArchive filesArchive,
		IFilesLock filesLock,
		IHdDataFilesMapping filesMapping,
		DataEntityCacheGroup dataEntityCacheGroup,
		Guid dataEntityId,
		IHdDataFileOptions dataFileOptions,
		FileNamesGetter fileNamesGetter)
		: base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
	{
	}

	#endregion

	#region Properties And Indexers

	#region Properties Overrides

	protected override bool HasVariableDataFileSize { get; } = GenericPhasorDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

	protected override IHdDataFileDefinition FileDefinition { get; } = GenericPhasorDataFileDefinition.FileDefinition;

	#endregion

	#endregion

	#region Methods

	#region Methods Overrides

	protected override void Write(
		IHdDataFileWriter currentFileWriter,
		ILantariaDataItem dataItem,
		out int writtenByteInStandardFile,
		out int writtenByteInVariableSizeDataFile)
	{
		// An item that is not a phasor item throws an invalid cast exception here.
		var convertedDataItem = (GenericPhasorDataItem)dataItem;

		// The reported byte count is the definition's fixed row size, not a count taken from the
		// stream.
		writtenByteInStandardFile = GenericPhasorDataFileRowWriter.Serialize(
			currentFileWriter.BinaryWriter,
			convertedDataItem.TimeStamp,
			convertedDataItem.IsSpeedAvailable,
			convertedDataItem.Speed,
			(UInt32)convertedDataItem.DataFlags,
			convertedDataItem.Value.Amplitude,
			convertedDataItem.Value.Phase,
			convertedDataItem.Value.Frequency,
			(Byte)convertedDataItem.SeverityLevel);

		writtenByteInVariableSizeDataFile = 0;
	}

	/// <summary>
	/// Phasor rows have no variable-size part, so asking for one throws.
	/// </summary>
	protected override int GetItemVariableSize(ILantariaDataItem dataItem)
	{
		throw new NotSupportedException();
	}

	#endregion

	#endregion
}
