/*
 * Keeps a process-wide list of writer factories and a cache of created writers keyed by file name.
 * Repeated requests for the same file share one writer until ClearWriters disposes and forgets
 * them all.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Tools
{
    public static class BufferWritersProvider
    {
        public static void RegisterBufferWriterFactory(IBufferWriterFactory bufferWriterFactory)
        {
            m_bufferWriterFactories.Add(bufferWriterFactory);
        }

        public static void ClearWriters()
        {
            // Disposes cached writers, so their pairs are closed and renamed, then drops them.
            foreach (var writer in m_bufferWriterByFileName.Values)
            {
                writer.Dispose();
            }
            m_bufferWriterByFileName.Clear();
        }

        public static bool TryGetBufferWriter(string fileName, int maxEntityFilePairs, int maxStaticFileSize, int maxVariableFileSize, IDataEntity dataEntity, out IBufferWriter bufferWriter)
        {
            // A cached writer is returned for a known file name regardless of the data entity or
            // the size and pair limits passed. Those values only take effect when the writer is
            // first created.
            if (m_bufferWriterByFileName.TryGetValue(fileName, out bufferWriter)) return true;

            // Factories are asked in registration order, and the first one supporting the entity
            // creates the writer. When none does, bufferWriter stays null from the failed lookup
            // and false is returned.
            var bufferWriterFactory = m_bufferWriterFactories.Where(writerFactory => writerFactory.IsSupported(dataEntity)).FirstOrDefault();
            if (bufferWriterFactory != null)
            {
                bufferWriter = bufferWriterFactory.CreateBufferWriter(fileName, maxEntityFilePairs, maxStaticFileSize, maxVariableFileSize);
                m_bufferWriterByFileName.Add(fileName, bufferWriter);
                return true;
            }

            return false;
        }

        private static readonly List<IBufferWriterFactory> m_bufferWriterFactories = new List<IBufferWriterFactory>();
        /// <summary>
        /// Keys are compared as exact strings, so two spellings of the same path get separate
        /// writers.
        /// </summary>
        private static readonly Dictionary<string, IBufferWriter> m_bufferWriterByFileName = new Dictionary<string, IBufferWriter>();
    }
}
