/*
 * Keeps a process-wide list of reader factories and hands out a new buffer reader for a file type
 * identifier from the first factory that supports it.
 */
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.DataRepository.Tools
{
    public static class BufferReadersProvider
    {
        public static void RegisterBufferReaderFactory(IBufferReaderFactory bufferReaderFactory)
        {
            m_bufferReaderFactories.Add(bufferReaderFactory);
        }

        public static bool TryGetBufferReader(System.Guid fileTypeIdentifier, string fileName, out IBufferReader bufferReader)
        {
            // Factories are asked in registration order and the first match wins. No reader is
            // cached, so every successful call creates a new reader over the given file.
            var bufferReaderFactory = m_bufferReaderFactories.Where(readerFactory => readerFactory.IsSupported(fileTypeIdentifier)).FirstOrDefault();
            if (bufferReaderFactory != null)
            {
                bufferReader = bufferReaderFactory.CreateBufferReader(fileName);
                return true;
            }

            bufferReader = null;
            return false;
        }

        private static readonly List<IBufferReaderFactory> m_bufferReaderFactories = new List<IBufferReaderFactory>();
    }
}
