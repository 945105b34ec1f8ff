using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Data.Hydro;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hydro;
using System;
using System.IO;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
    /// <summary>
    /// Layout constants and variable-size parsing for layer-rotor data files.
    /// </summary>
    public static class HydroLayerRotorDataFile
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(34060));
        public static readonly Version FileVersion = new Version(3, 0);
        /// <summary>
        /// Fixed bytes per row in the standard file; the variable-size arrays live in a separate
        /// stream.
        /// </summary>
        public static readonly int RowSize = 82;

        /// <summary>
        /// Reads one row's arrays from the variable-size stream at the offset stored in the fixed
        /// row. Returns false as soon as one array fails.
        /// </summary>
        public static bool TryParseVariableSizeDataRow(BinaryReader binaryReader, long positionInVariableSizeDataStream, out float[] minGapValues, out int[] poleValues, out SeverityLevel[] severities)
        {
            // Each row carries an absolute offset, so seek before reading instead of relying on
            // the current position.
            binaryReader.BaseStream.Position = positionInVariableSizeDataStream;
            severities = (SeverityLevel[])null;
            poleValues = (int[])null;
            // Read order must match the write order: minimum gaps, poles, then severities.
            return HdHelper.TryDeserializeFloatArrayAndLength(binaryReader, out minGapValues) && HdHelper.TryDeserializeIntArray(binaryReader, out poleValues) && HdHelper.TryDeserializeSeverityArray(binaryReader, ref severities);
        }
    }
}
