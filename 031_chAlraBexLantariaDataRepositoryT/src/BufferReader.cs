/*
 * Loads a data file and its companion file (the same name plus ".var") entirely into memory when
 * constructed, then answers reads from those in-memory copies instead of the disk. Derived readers
 * reach both copies through the protected stream properties, and Dispose releases them.
 */
using System;
using System.IO;
using Aethon.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Tools
{
    public abstract class BufferReader : IBufferReader
    {
        private readonly string m_baseFileName;

        protected SmallBlockMemoryStream BinaryStream { get; private set; }

        protected SmallBlockMemoryStream VariableSizeDataBinaryStream { get; private set; }

        protected BufferReader(string fileName)
        {
            m_baseFileName     = fileName;
            Initialize();
        }

        /// <summary>
        /// Both files must exist, as FileMode.Open throws otherwise. FileShare.ReadWrite lets them
        /// be read while another process still holds them open for writing. Each file stream is
        /// closed as soon as its contents are copied.
        /// </summary>
        private void Initialize()
        {
            var variableSizeDataFileName = m_baseFileName + ".var";
            using (var fileStream = new SafeFinalizerFileStream(m_baseFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                BinaryStream = new SmallBlockMemoryStream(fileStream.Length);
                fileStream.CopyTo(BinaryStream);
            }
            
            using (var fileStream = new SafeFinalizerFileStream(variableSizeDataFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                VariableSizeDataBinaryStream = new SmallBlockMemoryStream(fileStream.Length);
                fileStream.CopyTo(VariableSizeDataBinaryStream);
            }
        }

        /// <summary>
        /// It is up to the caller to manage the offset into the buffer for variable length data item data (strings, array data, ...)
        /// </summary>
        public int Read(byte[] buffer, int offset, int length, bool variableSizeDataBuffer = false)
        {
            // Each call rewinds the chosen stream to position 0, so it always reads from the start
            // of that data. The offset only says where in buffer the bytes land, and the return
            // value is the number of bytes actually copied.
            if (variableSizeDataBuffer)
            {
                VariableSizeDataBinaryStream.Position = 0;
                return VariableSizeDataBinaryStream.Read(buffer, offset, length);
            }
            
            BinaryStream.Position = 0;
            return BinaryStream.Read(buffer, offset, length);
        }

        public void Dispose()
        {
            BinaryStream.Dispose();
            VariableSizeDataBinaryStream.Dispose();
        }
    }
}
