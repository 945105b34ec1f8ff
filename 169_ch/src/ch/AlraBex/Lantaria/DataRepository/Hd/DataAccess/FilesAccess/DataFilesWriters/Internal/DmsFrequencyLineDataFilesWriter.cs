/*
 * Writes frequency-line items as 26-byte rows: first the static part with timestamp, speed, flags
 * and severity, then amplitude and frequency. The returned size is reported as standard-file
 * bytes, and nothing is written to a variable-size file.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.DataFilesWriters.Internal;

class DmsFrequencyLineDataFilesWriter : HdDataFilesWriter
{
    /// <summary>
    /// Comes from the same definition as FileDefinition below, which declares the 26-byte row size.
    /// </summary>
    protected override bool HasVariableDataFileSize { get; } = DmsFrequencyLineDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;
    protected override IHdDataFileDefinition FileDefinition { get; } = DmsFrequencyLineDataFileDefinition.FileDefinition;

    public DmsFrequencyLineDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, HdDataFilesWriter.FileNamesGetter fileNamesGetter)
        : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
    {
    }

    protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
    {
        var dmsFrequencyLineDataItem = (Data.Dms.DmsFrequencyLineDataItem)dataItem;

        // Amplitude is written before frequency, matching the reader's offsets 10 and 14, so
        // swapping them would make each read return the other's value. Severity is cast to a
        // single byte.
        writtenByteInStandardFile = DmsFrequencyLineDataFileRowWriter.Serialize(
            currentFileWriter.BinaryWriter,
            dmsFrequencyLineDataItem.TimeStamp,
            dmsFrequencyLineDataItem.IsSpeedAvailable,
            dmsFrequencyLineDataItem.Speed,
            (uint)dmsFrequencyLineDataItem.Flags,
            dmsFrequencyLineDataItem.Value.Amplitude,
            dmsFrequencyLineDataItem.Value.Frequency,
            (byte)dmsFrequencyLineDataItem.SeverityLevel
        );

        writtenByteInVariableSizeDataFile = 0;
    }

    /// <summary>
    /// Frequency-line rows have no variable-size part, so this throws NotSupportedException.
    /// </summary>
    protected override int GetItemVariableSize(ILantariaDataItem dataItem)
    {
        throw new NotSupportedException();
    }
}
