/*
 * Writes Modbus data items into Hd data files described by the shared Modbus file definition. The
 * HdDataFilesWriter base receives the archive, locking, mapping, cache group and file-name getter,
 * and it calls Write for each item. Each item becomes one fixed-size row in the standard file.
 * Write sends zero bytes to any variable-size file, and the variable-size hook refuses every call.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Modbus
{
    using ch.AlraBex.Lantaria.Common.Configuration.Cache;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
    using ch.AlraBex.Lantaria.Configuration.Modbus;
    using ch.AlraBex.Lantaria.Data.Modbus;
    using System;

    /// <summary>
    /// Modbus data file writer.
    /// </summary>
    internal class ModbusDataFilesWriter
        : HdDataFilesWriter
    {
        #region Protected Properties

        /// <summary>
        /// Taken from the content identifier of the Modbus file definition, so it follows whatever
        /// that identifier declares rather than being chosen here.
        /// </summary>
        protected
            override
            bool HasVariableDataFileSize { get; } = ModbusDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

        /// <summary>
        /// Uses the same definition instance that the package access registers, so the writer and
        /// the lookup tables describe one file format.
        /// </summary>
        protected
            override
            IHdDataFileDefinition FileDefinition { get; } = ModbusDataFileDefinition.FileDefinition;

        #endregion Protected Properties

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ModbusDataFilesWriter"/> class.
        /// </summary>
        /// <param name="filesArchive">Archive manager.</param>
        /// <param name="filesLock">File lock manager.</param>
        /// <param name="filesMapping">Mapping files.</param>
        /// <param name="dataEntityCacheGroup">Cache compilation.</param>
        /// <param name="dataEntityId">Id of the data entity.</param>
        /// <param name="dataFileOptions">Guard File write parameter.</param>
        /// <param name="fileNamesGetter">File names with path getter.</param>
        public
            ModbusDataFilesWriter( IFilesArchive filesArchive,
                     IFilesLock filesLock,
                     IHdDataFilesMapping filesMapping,
                     DataEntityCacheGroup dataEntityCacheGroup,
                     Guid dataEntityId,
                     IHdDataFileOptions dataFileOptions,
                     FileNamesGetter fileNamesGetter )
            : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
        {
        }

        #endregion Public Constructors

        #region Protected Methods

        /// <summary>
        /// Requires every item to be a ModbusDataItem, because the direct cast throws
        /// InvalidCastException for any other ILantariaDataItem. The severity enum is narrowed to
        /// one byte, matching the single severity byte the reader parses at offset 0.
        /// </summary>
        protected
            override
            void Write( IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out Int32 writtenByteInStandardFile, out Int32 writtenByteInVariableSizeDataFile )
        {
            ModbusDataItem modbusDataItem = (ModbusDataItem)dataItem;
            writtenByteInStandardFile = ModbusDataFileRowWriter.Serialize(currentFileWriter.BinaryWriter,
                                                                              modbusDataItem.TimeStamp,
                                                                              modbusDataItem.Value,
                                                                              (Byte)modbusDataItem.SeverityLevel);
            // Zero because a Modbus row has no variable-size part, only the fixed row that
            // Serialize counts as RowSize.
            writtenByteInVariableSizeDataFile = 0;
        }

        protected
            override
            Int32 GetItemVariableSize( ILantariaDataItem dataItem )
        {
            // Fails on any call, because Modbus items are written only in the fixed-size standard
            // layout, as Write's zero variable byte count reflects.
            throw new NotSupportedException();
        }

        #endregion Protected Methods
    }
}
