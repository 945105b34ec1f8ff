/*
 * Writes MPC4 phasor items into fixed-size rows using the phasor file definition. Each item is
 * cast to a phasor item and serialized through Mpc4g2PhasorDataFileRowWriter. Nothing is written
 * to a variable-size data file, and asking for an item's variable size throws
 * NotSupportedException.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Mpc4g2;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2 {

    /// <summary>
    /// Writer class for MPC4 phasor data files.
    /// </summary>
    internal class Mpc4g2PhasorDataFilesWriter : HdDataFilesWriter {

        #region Properties

        /// <summary>
        /// Read once from the content identifier of the phasor file definition, so it follows that
        /// identifier's setting.
        /// </summary>
        protected override Boolean HasVariableDataFileSize { get; } = Mpc4g2PhasorDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

        /// <summary>
        /// Same shared definition as the one used for the version and row size of the written
        /// files.
        /// </summary>
        protected override IHdDataFileDefinition FileDefinition { get; } = Mpc4g2PhasorDataFileDefinition.FileDefinition;

        #endregion Properties

        #region Constructors

        public Mpc4g2PhasorDataFilesWriter(IFilesArchive filesArchive,
                                         IFilesLock filesLock,
                                         IHdDataFilesMapping filesMapping,
                                         DataEntityCacheGroup dataEntityCacheGroup,
                                         Guid dataEntityId,
                                         IHdDataFileOptions dataFileOptions,
                                         FileNamesGetter fileNamesGetter)
               : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter) {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Reports the bytes written to each file so the base writer can track positions; for
        /// phasor data only the standard file grows.
        /// </summary>
        protected override void Write(IHdDataFileWriter currentFileWriter,
                                      ILantariaDataItem dataItem,
                                      out Int32 writtenByteInStandardFile,
                                      out Int32 writtenByteInVariableSizeDataFile) {
            // Any item that is not a phasor item makes this cast throw InvalidCastException.
            var dataItemToWrite = (Mpc4g2PhasorDataItem)dataItem;

            // The enum flags and the severity level are narrowed to the uint and byte that the row
            // writer stores.
            writtenByteInStandardFile = Mpc4g2PhasorDataFileRowWriter.Serialize(currentFileWriter.BinaryWriter,
                                                                                 dataItemToWrite.TimeStamp,
                                                                                 dataItemToWrite.IsSpeedAvailable,
                                                                                 dataItemToWrite.Speed,
                                                                                 (UInt32)dataItemToWrite.Flags,
                                                                                 dataItemToWrite.Value.Amplitude,
                                                                                 dataItemToWrite.Value.Phase,
                                                                                 dataItemToWrite.Value.Frequency,
                                                                                 (Byte)dataItemToWrite.SeverityLevel);

            // Phasor rows have no variable-size part.
            writtenByteInVariableSizeDataFile = 0;
        }

        /// <summary>
        /// Phasor items have no variable-size data, so any call ends in NotSupportedException.
        /// </summary>
        protected override Int32 GetItemVariableSize(ILantariaDataItem dataItem) {
            throw new NotSupportedException();
        }

        #endregion Methods
    }
}
