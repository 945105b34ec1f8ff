/*
 * Extends the data-format header with a 4-byte point count. Writing delegates to the data-format
 * writer and then appends the count. Reading parses the data-format header first, then the count,
 * and wraps both in a WaveformDataHeader. Any failure returns false with a null header.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{

    using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess;
    using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

    public class HdWaveformDataFileHeaderInformation : HdDataFileHeaderInformationWithDataFormat
    {
        public override Guid HeaderTypeIdentifier
        {
            get => _typeIdentifier;
        }

        public override int HeaderSize { 
            get => HEADER_SIZE;
        }

        /// <summary>
        /// The 69 bytes of the data-format header plus 4 bytes for the Int32 point count.
        /// </summary>
        public const int HEADER_SIZE = 73;// adds an int to base header

        private static readonly Guid _typeIdentifier = new Guid("{a9347ad0-bf2c-438c-b0df-75d0a55e9f62}");
        
        private static readonly Logger _logger = LoggerProvider.GetLogger("Persistance");

        public static void WriteFullHeader(BinaryWriter binaryWriter, Guid fileTypeIdentifier, Version fileVersion, Guid dataEntityId, int dataEntityRevision, DateTime oldestDataTimestamp, DateTime newestDataTimestamp, int pointCount, HdDataFormat dataFormat = HdDataFormat.Float,
            float rangeMin = float.NaN, float rangeMax = float.NaN)
        {
            HdDataFileHeaderInformationWithDataFormat.WriteFullHeader(binaryWriter, fileTypeIdentifier, fileVersion, dataEntityId, dataEntityRevision, oldestDataTimestamp, newestDataTimestamp, dataFormat, rangeMin, rangeMax);
            // With an int argument this call resolves to the overload below, not to the base
            // overload that takes a format and a range.
            WriteHeaderAdditionalPart(binaryWriter, pointCount);

            _logger.Debug("Entering {@dataFormat} {@rangeMin} {@rangeMax}", dataFormat, rangeMin, rangeMax);
        }
        public static void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, int pointCount)
        {
            // BinaryWriter writes an Int32 as 4 bytes in little-endian order.
            binaryWriter.Write(pointCount);
        }

        public static bool TryReadHeader(BinaryReader binaryReader, out WaveformDataHeader header)
        {
            header = null;
            if (!HdDataFileHeaderInformationWithDataFormat.TryReadHeader(binaryReader, out DataHeaderWithDataFormat standardHeader))
            {
                _logger.Error("Failed to deserialize and initialize Header HdDataFileHeaderInformationWithDataFormat");
                return false;
            }

            // Read only after all the base fields, so its position must match the order used by
            // WriteFullHeader.
            if (!HdHelper.TryDeserializeInt(binaryReader, out int pointCount))
            {
                _logger.Error("Failed to deserialize PointCount");
                return false;
            }

            _logger.Debug("Received deserialized {@pointCount}", pointCount);

            header = new WaveformDataHeader(standardHeader, pointCount);

            return true;
        }
    }
}
