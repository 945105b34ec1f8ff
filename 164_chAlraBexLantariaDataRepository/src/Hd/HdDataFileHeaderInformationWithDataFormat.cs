/*
 * Extends the standard data file header with a data format byte and a min/max range stored as two
 * floats. Writing emits the standard header first and then this extra part. Reading parses the
 * standard header through the standard class, then the three added fields, and wraps everything in
 * a DataHeaderWithDataFormat. Any read failure logs the failing field and returns false with a
 * null header.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess;
    using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

    
    public class HdDataFileHeaderInformationWithDataFormat : HdFileHeaderInformation
    {
        public override Guid HeaderTypeIdentifier { get { return _typeIdentifier; } }
        public override int HeaderSize { get { return HEADER_SIZE; } }

        /// <summary>
        /// The 60 bytes of the standard header, plus 1 byte for the format and 4 bytes for each
        /// float: 60 + 1 + 4 + 4 = 69.
        /// </summary>
        private const int HEADER_SIZE = 69; // HdDataFileHeaderInformationStandard.HEADER_SIZE + (1 x Byte + 2 x Float)

        private static readonly Guid _typeIdentifier = new Guid("{47d0210b-f802-4aa8-929d-9a74c1eba3df}");

        private static readonly Logger _logger = LoggerProvider.GetLogger("Persistance");

        public static void WriteFullHeader(BinaryWriter binaryWriter, Guid fileTypeIdentifier, Version fileVersion,
            Guid dataEntityId, int dataEntityRevision, DateTime oldestDataTimestamp, DateTime newestDataTimestamp, HdDataFormat dataFormat = HdDataFormat.Float,
            float rangeMin = float.NaN, float rangeMax = float.NaN)
        {
            HdDataFileHeaderInformationStandard.WriteHeader(binaryWriter, fileTypeIdentifier, fileVersion, dataEntityId, dataEntityRevision, oldestDataTimestamp, newestDataTimestamp);
            // Must follow the standard header directly, because TryReadHeader expects the format
            // byte right after it.
            WriteHeaderAdditionalPart(binaryWriter, dataFormat, rangeMin, rangeMax);

            _logger.Debug("Entering {@dataFormat} {@rangeMin} {@rangeMax}", dataFormat, rangeMin, rangeMax);
        }

        /// <summary>
        /// When omitted, the format defaults to Float and both range values to NaN.
        /// </summary>
        public static void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, HdDataFormat dataFormat = HdDataFormat.Float,
           float rangeMin = float.NaN, float rangeMax = float.NaN)
        {
            // The enum is narrowed to a single byte, matching the one-byte read in TryReadHeader.
            binaryWriter.Write((byte)dataFormat);
            // Each float takes 4 bytes, and NaN values are written as they are.
            binaryWriter.Write(rangeMin);
            binaryWriter.Write(rangeMax);
        }

        public static bool TryReadHeader(BinaryReader binaryReader, out DataHeaderWithDataFormat header)
        {
            header = null;
            if (!HdDataFileHeaderInformationStandard.TryReadHeader(binaryReader, out DataHeader standardHeader))
            {
                _logger.Error("Failed to deserialize and initialize Header HdDataFileHeaderInformationStandard");
                return false;
            }

            HdDataFormat dataFormat;
            float rangeMin;
            float rangeMax;

            if (!HdHelper.TryDeserializeEnumFromByte(binaryReader, out dataFormat))
            {
                _logger.Error("Failed to deserialize HdDataFormat");
                return false;
            }

            if (!HdHelper.TryDeserializeFloat(binaryReader, out rangeMin))
            {
                _logger.Error("Failed to deserialize RangeMin");
                return false;
            }
            
            if (!HdHelper.TryDeserializeFloat(binaryReader, out rangeMax))
            {
                _logger.Error("Failed to deserialize RangeMax");
                return false;
            }
            _logger.Debug("Received deserialized {@dataFormat} {@rangeMin} {@rangeMax}", dataFormat, rangeMin, rangeMax);
            // The range floats are passed on exactly as read, NaN included.
            header = new DataHeaderWithDataFormat(standardHeader, dataFormat, rangeMin, rangeMax);

            return true;
        }
    }
}
