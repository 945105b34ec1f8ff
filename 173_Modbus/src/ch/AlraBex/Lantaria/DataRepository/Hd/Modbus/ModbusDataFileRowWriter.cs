using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Modbus
{
    /// <summary>
    /// Modbus data file row writer.
    /// </summary>
    public static class ModbusDataFileRowWriter
    {
        #region Public Methods

        /// <summary>
        /// Serializes a data row in Standard format to the stream.
        /// </summary>
        /// <param name="binaryWriter">Modbus data file row writer.</param>
        /// <param name="timeStamp">Timestamp.</param>
        /// <param name="amplitude">Amplitude value.</param>
        /// <param name="severityLevel">Severity level.</param>
        /// <returns>The number of written bytes.</returns>
        public static int Serialize(BinaryWriter binaryWriter,
                                    DateTime timeStamp,
                                    Single amplitude,
                                    Byte severityLevel)
        {
            // The field order here defines the file format and must stay in step with
            // ModbusDataFile.TryParseRow.
            binaryWriter.SerializeDateTime(timeStamp);
            binaryWriter.Write(severityLevel);
            binaryWriter.Write(amplitude);

            // Returns the constant row size rather than a measured byte count, so the three writes
            // above must add up to RowSize.
            return ModbusDataFile.RowSize;
        }

        #endregion Public Methods
    }
}
