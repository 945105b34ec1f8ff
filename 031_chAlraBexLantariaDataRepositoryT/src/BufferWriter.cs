/*
 * Writes serialized data items into a rolling set of file pairs, one for fixed-size data and one
 * for variable-size data, and caps how many pairs remain on disk. Derived classes implement
 * Serialize against the two protected writers. Write calls Serialize and, once either file grows
 * past its size limit, Dispose closes and renames the current pair and Initialize opens the next.
 * Pairs are written under a ".tmp" name and renamed only on Dispose. Their timestamped base names
 * queue up so the oldest pair is deleted first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ch.AlraBex.Lantaria.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Tools
{
    public abstract class BufferWriter : IBufferWriter
    {
        /// <summary>
        /// Format pattern with quoted literals, giving a date part followed by hour, minute and
        /// second marked by the letters h, m and s. Pairs created within the same second would
        /// therefore get the same name.
        /// </summary>
        private const string FILE_SUFFIX = @"_yyyyMMdd_HH'h'mm'm'ss's'";

        private readonly string             m_baseFileName;
        /// <summary>
        /// Base names of the pairs created by this instance, oldest first, without any extension.
        /// </summary>
        private readonly Queue<string>      m_fileNames;
        private readonly int                m_maxEntityFilePairs;
        private readonly int                m_maxStaticFileSize;
        private readonly int                m_maxVariableFileSize;

        protected abstract void Serialize(ILantariaDataItem dataItem);
        
        protected BinaryWriter BinaryWriter { get; private set; }

        protected BinaryWriter VariableSizeDataBinaryWriter { get; private set; }

        protected BufferWriter(string fileName, int maxEntityFilePairs, int maxStaticFileSize, int maxVariableFileSize, Guid fileTypeIdentifier)
        {
            var directoryName = Path.GetDirectoryName(fileName);
            if (directoryName != null)
            {
                // The file type identifier is prefixed to the file name inside the same directory;
                // for example "out/log" with identifier G becomes "out/G_log". A name whose
                // directory part is null is rejected.
                m_baseFileName = Path.Combine(directoryName, $"{fileTypeIdentifier}_{Path.GetFileName(fileName)}");
                m_maxEntityFilePairs  = maxEntityFilePairs;
                m_maxStaticFileSize   = maxStaticFileSize;
                m_maxVariableFileSize = maxVariableFileSize;
                m_fileNames           = new Queue<string>();
                Initialize();
            }
            else
            {
                throw new ArgumentException("Wrong filename");
            }
        }

        /// <summary>
        /// Deletes the finished names of a pair, which are the temporary names without ".tmp".
        /// </summary>
        private static void Delete(string fileName)
        {
            File.Delete(fileName + ".bin");
            File.Delete( fileName + ".bin.var");
        }

        private void Initialize()
        {
            // When the queue is full, the oldest pair is removed before a new one is created; with
            // a limit of 3, opening the fourth pair deletes the first. Only pairs recorded in this
            // instance's queue are ever deleted.
            if (m_fileNames.Count == m_maxEntityFilePairs)
            {
                Delete(m_fileNames.Dequeue());
            }
            // Static data File
            var newFileName = m_baseFileName + DateTime.Now.ToString(FILE_SUFFIX);
            // A pair with the same second is still on disk, so wait for the next second.
            while (m_fileNames.Contains(newFileName))
            {
                System.Threading.Thread.Sleep(100);
                newFileName = m_baseFileName + DateTime.Now.ToString(FILE_SUFFIX);
            }
            m_fileNames.Enqueue(newFileName); // TimeStamp to clear buffer
            // OpenOrCreate does not truncate, so an existing temporary file of the same name is
            // written over from its start.
            BinaryWriter = new BinaryWriter(new SafeFinalizerFileStream(m_fileNames.Last() + ".bin.tmp", FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite));
            var variableDataBufferFileName = m_fileNames.Last() + ".bin.var.tmp";
            VariableSizeDataBinaryWriter = new BinaryWriter(new SafeFinalizerFileStream(variableDataBufferFileName, FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite));
        }

        public virtual void Write(ILantariaDataItem dataItem)
        {
            Serialize(dataItem);

            // The check runs after the item is serialized, so a file can exceed its limit by the
            // size of one item before the pair is rolled over.
            if (BinaryWriter.BaseStream.Length > m_maxStaticFileSize ||
                VariableSizeDataBinaryWriter.BaseStream.Length > m_maxVariableFileSize)
            {
                Dispose();
                Initialize();
            }
        }

        public void Dispose()
        {
            // The variable-size file name is derived from the static one by swapping the suffix,
            // and both writers are closed before their files are moved. Write follows this call
            // with Initialize; a call from outside leaves the instance holding closed writers.
            var fileName = ((SafeFinalizerFileStream) (BinaryWriter.BaseStream)).Name;
            var variableSizeDataFileName = fileName.Replace(".bin.tmp", ".bin.var.tmp");
            VariableSizeDataBinaryWriter.Dispose();
            BinaryWriter.Dispose();
            File.Move(variableSizeDataFileName, variableSizeDataFileName.TrimEnd(".tmp"));
            File.Move(fileName, fileName.TrimEnd(".tmp"));
        }
    }
}
