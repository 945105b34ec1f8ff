/*
 * Writes generic frequency line items as fixed-size rows through the HD data files writer base
 * class. Write casts each item and passes its speed, flags, amplitude, frequency and severity to
 * GenericFrequencyLineDataFileRowWriter.Serialize. The returned row size is reported to the base
 * writer as the bytes written to the standard file. The file definition and the variable-size flag
 * both come from GenericFrequencyLineDataFileDefinition.
 */
using System;
using System.IO;

using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
    /// <summary>
    /// A class to write generic frequency line data files.
    /// </summary>
    internal class GenericFrequencyLineDataFileWriter : HdDataFilesWriter
    {
        /// <inheritdoc />
        protected override bool HasVariableDataFileSize { get; } = GenericFrequencyLineDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

        /// <inheritdoc />
        protected override IHdDataFileDefinition FileDefinition { get; } = GenericFrequencyLineDataFileDefinition.FileDefinition;

        /// <summary>
        /// All arguments are passed to the base writer unchanged.
        /// </summary>
        public GenericFrequencyLineDataFileWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping,
            DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter)
            : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
        {
        }

        /// <inheritdoc />
        protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
        {
            // Any item that is not a GenericFrequencyLineDataItem makes this cast throw.
            var genericDataItem = (GenericFrequencyLineDataItem)dataItem;
            // The amplitude and frequency come from the item's Value. The flags are stored as a
            // uint and the severity level as a single byte, which matches the order that the
            // reader's row parser expects.
            writtenByteInStandardFile = GenericFrequencyLineDataFileRowWriter.Serialize(currentFileWriter.BinaryWriter,
                genericDataItem.TimeStamp, genericDataItem.IsSpeedAvailable, genericDataItem.Speed, (uint)genericDataItem.DataFlags, genericDataItem.Value.Amplitude, genericDataItem.Value.Frequency,
                (byte)genericDataItem.SeverityLevel);
            // There are no variable size fields in this data.
            writtenByteInVariableSizeDataFile = 0;
        }

        /// <inheritdoc />
        protected override int GetItemVariableSize(ILantariaDataItem dataItem)
        {
            // There are no variable size fields in this data.
            throw new NotSupportedException();
        }
    }
}
