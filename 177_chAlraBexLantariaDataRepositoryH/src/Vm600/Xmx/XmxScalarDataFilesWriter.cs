/*
 * Appends scalar data items to the history data files of one entity. The HdDataFilesWriter base
 * manages files and mappings and calls Write once per item with the current file writer. This
 * subclass supplies the scalar file definition and serializes each item as one row through
 * XmxScalarDataFileRowWriter.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
    public class XmxScalarDataFilesWriter : HdDataFilesWriter
    {
        /// <summary>
        /// Read from the scalar definition's content identifier, so whether a variable-size data
        /// file is used follows the file definition.
        /// </summary>
        protected override bool HasVariableDataFileSize { get; } = XmxScalarDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

        protected override IHdDataFileDefinition FileDefinition { get; } = XmxScalarDataFileDefinition.FileDefinition;

        public XmxScalarDataFilesWriter(
            IFilesArchive                      filesArchive,
            IFilesLock                         filesLock,
            IHdDataFilesMapping                filesMapping, 
            DataEntityCacheGroup               dataEntityCacheGroup, 
            Guid dataEntityId, IHdDataFileOptions dataFileOptions,
            HdDataFilesWriter.FileNamesGetter fileNamesGetter) 
            : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
        {
        }

        protected override void Write(
            IHdDataFileWriter currentFileWriter,
            ILantariaDataItem dataItem,
            out int writtenByteInStandardFile,
            out int writtenByteInVariableSizeDataFile)
        {
            // An item of any other type makes this cast throw InvalidCastException.
            XmxScalarDataItem xmxDataItem = (XmxScalarDataItem)dataItem;

            // Flags and severity are narrowed to uint and byte, the scalar value is stored as the
            // amplitude, and the returned fixed row size becomes the standard-file byte count.
            writtenByteInStandardFile = XmxScalarDataFileRowWriter.Serialize(
                currentFileWriter.BinaryWriter,
                xmxDataItem.TimeStamp,
                xmxDataItem.IsSpeedAvailable,
                xmxDataItem.Speed,
                (uint)xmxDataItem.Flags,
                xmxDataItem.Value,
                (byte)xmxDataItem.SeverityLevel);

            // Nothing goes to the variable-size data file, so its count is 0.
            writtenByteInVariableSizeDataFile = 0;
        }
    }
}
