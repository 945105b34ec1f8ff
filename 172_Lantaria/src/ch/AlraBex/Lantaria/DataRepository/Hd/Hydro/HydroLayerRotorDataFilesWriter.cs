/*
 * Writes layer rotor items into a fixed-row file plus a variable-size data file. A running offset
 * into the variable-size file is set when the files are opened. The row writer stamps it into each
 * row, and it is then advanced by the bytes that row's arrays took. A per-item variable-size
 * estimate is computed from the entity's pole count, either when the header is written or on first
 * demand.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Hydro;
using ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;
using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
    internal class HydroLayerRotorDataFilesWriter : HdDataFilesWriter
    {
        /// <summary>
        /// Offset where the next item's arrays start in the variable-size file. It must be stored
        /// in the row before it is advanced, so that each row points at its own data.
        /// </summary>
        private long m_currentVariableSizeDataFilePosition;
        /// <summary>
        /// Zero means the estimate has not been computed yet.
        /// </summary>
        private int m_itemVariableSize;
        protected override bool HasVariableDataFileSize { get; } = DataRepository.Hd.Hydro.HydroLayerRotorDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

        protected override IHdDataFileDefinition FileDefinition { get; } = HydroLayerRotorDataFileDefinition.FileDefinition;

        public HydroLayerRotorDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, HdDataFilesWriter.FileNamesGetter fileNamesGetter)
          : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
        {
        }

        protected override void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IDataEntity dataEntity)
        {
            base.WriteHeaderAdditionalPart(binaryWriter, dataEntity);
            this.InitializeItemVariableSize(dataEntity);
        }

        protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
        {
            HydroLayerRotorDataItem data = (HydroLayerRotorDataItem)dataItem;
            int writtenByteInVariableSizeDataFile1;
            // Severities are converted to bytes before serialization. The row records the offset
            // as it stood before this item's arrays are appended.
            writtenByteInStandardFile = DataRepository.Hd.Hydro.HydroLayerRotorDataFileRowWriter.Serialize(currentFileWriter.BinaryWriter, currentFileWriter.VariableSizeDataBinaryWriter, data.TimeStamp, (int)data.SamplingSettings.Mode, data.SamplingSettings.Bandwidth, data.IsSpeedAvailable, data.Speed, (uint)data.Flags, (byte)data.RotationDirection, data.MinimumGapValue, data.MinimumGapValueAngle, data.MinimumGapValuePoleNumber, data.MaximumGapValue, data.MaximumGapValueAngle, data.MaximumGapValuePoleNumber, data.AverageGapValue, data.RotorRoundnessValue, data.RotorEccentricity.Amplitude, data.RotorEccentricity.Phase, data.RotorEllipticity.Amplitude, data.RotorEllipticity.Phase, data.MinGapValues, data.PoleValues, AlraBex.Lantaria.Configuration.Utils.Serializer.ToBytes(data.Severities), this.m_currentVariableSizeDataFilePosition, out writtenByteInVariableSizeDataFile1);
            writtenByteInVariableSizeDataFile = writtenByteInVariableSizeDataFile1;
            this.m_currentVariableSizeDataFilePosition += writtenByteInVariableSizeDataFile1;
        }

        protected override void HandleFilesOpened(long currentPositionInFile, long currentPositionInVariableFile)
        {
            base.HandleFilesOpened(currentPositionInFile, currentPositionInVariableFile);
            this.m_currentVariableSizeDataFilePosition = currentPositionInVariableFile;
        }

        protected override int GetItemVariableSize(ILantariaDataItem dataItem)
        {
            // Fills the estimate from the item's entity when the header hook has not run yet. The
            // cast in InitializeItemVariableSize requires that entity to be a
            // HydroRotorDataEntity.
            if (this.m_itemVariableSize == 0)
                this.InitializeItemVariableSize(dataItem.Configuration);
            return this.m_itemVariableSize;
        }

        private void InitializeItemVariableSize(IDataEntity dataEntity)
        {
            int poleCount = ((AlraBex.Lantaria.Configuration.Hydro.HydroRotorDataEntity)dataEntity).PoleCount;
            // The formula counts 4 bytes plus 4 per pole for the gap floats, the same again for
            // the pole ints, and 4 plus 1 per pole for the severities. For 12 poles that is 52 +
            // 52 + 16 = 120 bytes.
            this.m_itemVariableSize = 4 + poleCount * 4 + (4 + poleCount * 4) + (4 + poleCount);
        }
    }
}
