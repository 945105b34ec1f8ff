using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// Reads rows sequentially across several files and tracks how many files have been read.
    /// </summary>
    public interface IHdFilesReader
    {
        /// <summary>
        /// Number of managed files by the reader.
        /// </summary>
        int NumberOfFiles { get; }

        /// <summary>
        /// Number of files already read.
        /// </summary>
        int NumberOfReadFiles { get; }

        /// <summary>
        /// Attempts to read the next row of data.
        /// </summary>
        bool TryReadNextData(out DateTime nextDataTimestamp, out byte[] externalRowBytesWithoutTimestamp);
    }
}
