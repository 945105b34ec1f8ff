/*
 * Writes hydro vector data items as fixed-size rows. It hands the archive, lock, file mapping,
 * cache group and options to the base HdDataFilesWriter and supplies the vector file definition.
 * Each item is serialized by HydroVectorDataFileRowWriter, and no bytes are ever counted toward a
 * variable-size data file.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Data.Hydro;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

internal class HydroVectorDataFilesWriter : HdDataFilesWriter
{
	protected override bool HasVariableDataFileSize { get; } = HydroVectorDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

	protected override IHdDataFileDefinition FileDefinition { get; } = HydroVectorDataFileDefinition.FileDefinition;

	public HydroVectorDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter)
		: base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
	{
	}

	protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
	{
		// The cast throws InvalidCastException for any item that is not a HydroVectorDataItem.
		HydroVectorDataItem hydroVectorDataItem = (HydroVectorDataItem)dataItem;
		// Flags, severity level and rotation direction are narrowed to their stored widths of
		// uint, byte and byte. The returned byte count is the fixed vector row size.
		writtenByteInStandardFile = HydroVectorDataFileRowWriter.Serialize(currentFileWriter.BinaryWriter, hydroVectorDataItem.TimeStamp, hydroVectorDataItem.IsSpeedAvailable, hydroVectorDataItem.Speed, (uint)hydroVectorDataItem.Flags, hydroVectorDataItem.Value.Amplitude, hydroVectorDataItem.Value.Phase, (byte)hydroVectorDataItem.SeverityLevel, (byte)hydroVectorDataItem.RotationDirection);
		writtenByteInVariableSizeDataFile = 0;
	}

	protected override int GetItemVariableSize(ILantariaDataItem dataItem)
	{
		// Vector rows have no variable-size part, so this throws for every item instead of
		// reporting a size.
		throw new NotSupportedException();
	}
}
