using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ch.AlraBex.Lantaria.FileRollManagement
{
    /// <summary>
    /// Management of a specific directory for files rolling
    /// </summary>
    internal class DirectoryFileRollManager
    {
        #region Constants

        private const int RETRY_DELAY_MS = 5000;

        #endregion

        #region Private
        
        #region Fields

        private readonly IRollingParameters m_rollingParameters;

        #endregion

        #region Properties

        public string DirectoryPath { get; }

        public string PathRoot { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Fill the list with all the FileSet found in the folder
        /// </summary>
        /// <returns>The size used by the files</returns>
        private long RefreshFileList()
        {
            // Rebuilt on every call, so files deleted or added by other processes show up in the
            // next pass.
            m_allFiles.Clear();

            // No folder found
            if (!Directory.Exists(DirectoryPath))
            {
                return 0;
            }
            
            //Number of bytes is use
            long bytesUsedMax = 0;
            
            Dictionary<string, FileSet> dict = new Dictionary<string, FileSet>();
            List<FileSet> fileNotInFileSet = new List<FileSet>();

            try
            {
                // Get all file found in the destination folder (including subfolder)
                string[] filesFound = Directory.GetFiles(m_rollingParameters.DestinationDirectory,
                    Constants.ANY_FILE, SearchOption.AllDirectories);

                foreach (string file in filesFound)
                {
                    FileInfo fi = new FileInfo(file);
                    
                    string fileName = Path.GetFileName(file);
                    string fileDirectory = Path.GetDirectoryName(Path.GetFullPath(file));
                    string folderName = Path.GetFileName(fileDirectory);

                    // Files in a folder whose name starts with the creation indicator are still
                    // listed for deletion but do not count towards the used size.
                    if (string.IsNullOrEmpty(folderName) || !folderName.StartsWith(Constants.CREATION_INDICATOR))
                    {
                        bytesUsedMax += fi.Length;
                    }

                    string noExtensionName = null;
                    bool isInitFile = false;

                    // Depending on the extension, extract the file set name (without extension)
                    if (fileName.EndsWith(Constants.INIT_EXTENSION))
                    {
                        // TrimEnd with a string comes from a helper not shown here; the result is
                        // used as the name shared by the init, main and format files.
                        noExtensionName = fileName.TrimEnd(Constants.INIT_EXTENSION);
                        isInitFile = true;
                    }
                    else if (fileName.EndsWith(Constants.MAIN_EXTENSION))
                    {
                        noExtensionName = fileName.TrimEnd(Constants.MAIN_EXTENSION);
                    }
                    else if (fileName.EndsWith(Constants.FORMAT_EXTENSION))
                    {
                        noExtensionName = fileName.TrimEnd(Constants.FORMAT_EXTENSION);
                    }

                    if (noExtensionName != null)
                    {
                        // Happen if the FileSet is not in the same folder as the main file
                        noExtensionName = Path.Combine(fileDirectory ?? string.Empty, noExtensionName);

                        if (!dict.TryGetValue(noExtensionName, out var currentFileSet))
                        {
                            currentFileSet = new FileSet(noExtensionName);
                            dict.Add(noExtensionName, currentFileSet);
                        }

                        // Only the init file sets a set's creation time; a set without one keeps
                        // the FileSet default, which sorts it as the oldest.
                        if (isInitFile)
                        {
                            currentFileSet.CreationTime = fi.CreationTimeUtc;
                        }

                        currentFileSet.Files.Add(fi);
                    }
                    else
                    {
                        // This file is not belonging to a file set, create a FileSet containing a single file, the ident is not used for this type of file set
                        FileSet fs = new FileSet(file)
                        {
                            CreationTime = fi.CreationTimeUtc
                        };
                        fs.Files.Add(fi);
                        fileNotInFileSet.Add(fs);
                    }
                }

                // Add all file sets to manage in the sorted list
                foreach (FileSet fs in new List<FileSet>(dict.Values).Concat(fileNotInFileSet))
                {
                    if (!m_allFiles.TryGetValue(fs.CreationTime, out var currentFileSet))
                    {
                        currentFileSet = new SortedList<string, FileSet>(new FileSetIdentifiersComparer());
                        m_allFiles.Add(fs.CreationTime, currentFileSet);
                    }

                    // Two sets with the same time and an identifier that differs only in case make
                    // SortedList.Add throw, which the catch below swallows and which leaves the
                    // list partly filled.
                    currentFileSet.Add(fs.Identifier, fs);
                }
            }
            catch
            {
                // ignored
            }

            return bytesUsedMax;
        }

        #region Comparer

        /// <summary>
        /// Comparer for the key of the sorted list to ensure that we get '_one_' before '_two_' and all the subsequents
        /// </summary>
        private class FileSetIdentifiersComparer : IComparer<string>
        {
            public int Compare(string x, string y)
            {
                return string.Compare(x, y, StringComparison.OrdinalIgnoreCase);
            }
        }

        #endregion

        #endregion

        #endregion

        #region Public

        #region Constructor

        public DirectoryFileRollManager(IRollingParameters rollingParameters)
        {
            m_rollingParameters = rollingParameters ?? throw new ArgumentNullException(nameof(rollingParameters));

            DirectoryPath = m_rollingParameters.DestinationDirectory;
            PathRoot = Path.GetPathRoot(DirectoryPath);
            if (PathRoot == null)
            {
                PathRoot = Path.GetPathRoot(Path.GetFullPath(DirectoryPath));
            }
        }

        #endregion
        
        #region Methods

        /// <summary>
        /// Perform all the cleaning operation
        /// </summary>
        public void PerformCleaning()
        {
            if (!Directory.Exists(DirectoryPath))
            {
                // No folder encountered
                return;
            }

            // The list is shared with GetFileSets, so refreshing and deleting happen under the
            // same lock.
            lock (m_syncLock)
            {
                long filesOccupation = RefreshFileList();

                if (m_rollingParameters.RollFileMode == RollFileMode.None)
                {
                    return;
                }

                // First performs size cleaning
                long fileToDelete = filesOccupation - m_rollingParameters.MaxKeptSize;

                // Go through list of files FOLDER BY FOLDER
                foreach (var keyValue in m_allFiles)
                {
                    // With duration mode, every set older than the kept duration is deleted
                    // whatever the size, and the freed bytes also count against the size excess.
                    if ((m_rollingParameters.RollFileMode & RollFileMode.Duration) == RollFileMode.Duration &&
                        keyValue.Key < LantariaEnvironment.Instance.Now - m_rollingParameters.MaxKeptDuration)
                    {
                        // File set too old, delete it
                        Queue<FileSet> folderFilesToBeDeleted = new Queue<FileSet>(keyValue.Value.Select(kp => kp.Value));
                        while (folderFilesToBeDeleted.Count > 0)
                        {
                            fileToDelete -= DeleteSetOfFile(folderFilesToBeDeleted.Dequeue().Files);
                        }
                    }
                    else if ((m_rollingParameters.RollFileMode & RollFileMode.Size) == RollFileMode.Size && fileToDelete > 0)
                    {
                        // Need to delete file - starting with the oldest one ...
                        Queue<FileSet> folderFilesToBeDeleted = new Queue<FileSet>(keyValue.Value.Select(kp => kp.Value));
                        // Deletes whole sets, so more than the excess can be freed; the count can
                        // go below zero.
                        while (folderFilesToBeDeleted.Count > 0 && fileToDelete > 0)
                        {
                            fileToDelete -= DeleteSetOfFile(folderFilesToBeDeleted.Dequeue().Files);
                        }
                    }
                }
            }
        }

        public long DeleteSetOfFile(IEnumerable<FileInfo> fileInfos)
        {
            // Set of file sharing the same name
            long sizeFreed = 0;
            foreach (FileInfo fileToDeleteFileInfo in fileInfos)
            {
                if (TryDeleteFile(fileToDeleteFileInfo, out long deletedFileSize))
                {
                    sizeFreed += deletedFileSize;
                }
            }

            return sizeFreed;
        }

        /// <summary>
        /// Reports the size read before deleting, even if the file was already gone or is still
        /// there after the wait.
        /// </summary>
        private bool TryDeleteFile(FileInfo fileInfo, out long fileSize)
        {
            try
            {
                long fileToDeleteSize = fileInfo.Length;

                // Check for file existence, to prevent error due to info caching
                fileInfo.Refresh();
                if (fileInfo.Exists)
                {
                    File.Delete(fileInfo.FullName);
                }

                // Add a timeout here to ensure that the file is deleted and can by counted in the freed space
                DateTime waitUntil = LantariaEnvironment.Instance.Now.AddMilliseconds(RETRY_DELAY_MS);
                // Waits up to RETRY_DELAY_MS for the delete to finish, so one call can block for
                // up to five seconds.
                while (File.Exists(fileInfo.FullName) && waitUntil > LantariaEnvironment.Instance.Now)
                {
                    System.Threading.Thread.Sleep(1);
                }

                fileSize = fileToDeleteSize;
                return true;
            }
            catch
            {
                fileSize = 0;
                
                // If File can't be deleted right away, ignoring (can happen if another app (for example Lantaria.Maya) already started deleting the same file)
                return false;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Refreshes from disk on every read and returns a copy, so callers may change the list
        /// freely.
        /// </summary>
        public List<FileSet> GetFileSets
        {
            get
            {
                lock (m_syncLock)
                {
                    RefreshFileList();

                    return new List<FileSet>(m_allFiles.Values.SelectMany(kp => kp.Values));
                }
            }
        }

        #endregion

        #region Fields

        private readonly object m_syncLock = new object();

        // List all file, sorting them by time from oldest to youngest, folders are created in order of what time they represent
        private readonly SortedList<DateTime, SortedList<string, FileSet>> m_allFiles =
            new SortedList<DateTime, SortedList<string, FileSet>>();
        
        #endregion

        #endregion
    }
}
