/*
 * Groups the files that share one identifier in a roll folder. CreationTime returns a value
 * assigned through its setter if there is one. Otherwise it takes the latest UTC creation time
 * among Files, recomputed on every read, and DateTime.MinValue for an empty list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace ch.AlraBex.Lantaria.FileRollManagement
{
    /// <summary>
    /// Set of files with the same identifier in the roll folder (log.txt, log.txt.1, log.txt.2, ...).
    /// </summary>
    public class FileSet
    {
        #region Private fields

        /// <summary>
        /// Null until the setter runs; after that, the assigned value replaces the computed one for
        /// good.
        /// </summary>
        private DateTime? m_creationTime;

        #endregion

        #region Public properties

        public string Identifier { get; }

        public DateTime CreationTime
        {
            get
            {
                if (m_creationTime != null)
                {
                    return m_creationTime.Value;
                }

                DateTime mostRecentFileCreationTime = DateTime.MinValue;
                foreach (var fileInfo in Files)
                {
                    // A file whose time can't be read is skipped rather than failing the whole
                    // property.
                    try
                    {
                        if (fileInfo.CreationTimeUtc > mostRecentFileCreationTime)
                        {
                            mostRecentFileCreationTime = fileInfo.CreationTimeUtc;
                        }
                    }
                    catch
                    {
                    }
                }
                return mostRecentFileCreationTime;
            }
            set
            {
                m_creationTime = value;
            }
        }

        /// <summary>
        /// Empty at construction; callers fill the list after creating the set.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public List<FileInfo> Files { get; } = new List<FileInfo>();

        #endregion

        #region Constructors

        public FileSet(string identifier )
        {
            Identifier = identifier;
        }

        #endregion
    }
}
