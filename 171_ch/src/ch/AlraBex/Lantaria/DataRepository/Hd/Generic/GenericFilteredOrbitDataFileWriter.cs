/*
 * Writes generic filtered orbit data items as fixed-size rows through the HD data files writer
 * base class. The base class supplies the current file writer. Write casts each item and passes
 * its fields to GenericFilteredOrbitDataFileRowWriter.Serialize. The number of bytes that
 * Serialize returns is reported as the size in the standard file. Both the file definition and the
 * variable-size flag come from GenericFilteredOrbitDataFileDefinition, and this writer puts
 * nothing in a variable-size file.
 */
using System;
using System.IO;

using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
    /// <inheritdoc cref="HdDataFilesWriter" />
    /// <summary>
    /// The writer for generic filtered orbit data files.
    /// </summary>
    internal class GenericFilteredOrbitDataFileWriter : HdDataFilesWriter
    {
        /// <inheritdoc />
        protected override bool HasVariableDataFileSize { get; } = GenericFilteredOrbitDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

        /// <inheritdoc />
        protected override IHdDataFileDefinition FileDefinition { get; } = GenericFilteredOrbitDataFileDefinition.FileDefinition;

        /// <summary>
        /// Takes no settings of its own; the entity id, file options and file-name getter all go to
        /// the base writer.
        /// </summary>
        public GenericFilteredOrbitDataFileWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping,
            DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter)
            : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
        {
        }

        /// <inheritdoc />
        protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
        {
            // This is a direct cast, so any other item type raises InvalidCastException rather
            // than being skipped.
            var genericFilteredOrbitDataItem = (GenericFilteredOrbitDataItem)dataItem;
            // The sampling mode is stored as its int value and the data flags as a uint, so
            // readers must map them back to the same enum values. The returned count tells the
            // base writer how far the standard file has advanced.
            writtenByteInStandardFile = GenericFilteredOrbitDataFileRowWriter.Serialize(currentFileWriter.BinaryWriter, genericFilteredOrbitDataItem.TimeStamp,
                (int)genericFilteredOrbitDataItem.SamplingSettings.Mode, genericFilteredOrbitDataItem.SamplingSettings.Bandwidth,
                genericFilteredOrbitDataItem.IsSpeedAvailable, genericFilteredOrbitDataItem.Speed, (uint)genericFilteredOrbitDataItem.DataFlags,
                genericFilteredOrbitDataItem.HasMeasurement, genericFilteredOrbitDataItem.XAmplitude, genericFilteredOrbitDataItem.XPhase, genericFilteredOrbitDataItem.YAmplitude,
                genericFilteredOrbitDataItem.YPhase);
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
