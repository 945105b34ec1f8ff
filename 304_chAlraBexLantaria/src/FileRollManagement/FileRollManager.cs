/*
 * Keeps folders within their rolling limits and frees disk space by deleting whole file sets.
 * PerformCleaning creates one DirectoryFileRollManager per destination directory on first use,
 * runs its cleaning, and records for each path root the largest minimum free space requested. A
 * thread started by Start wakes every period, or when pulsed, and calls TryToFreeSpaceOnDisk for
 * each recorded root. Start must come before the public cleaning methods, which otherwise throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.FileRollManagement
{
    /// <summary>
    /// FileRollManager is responsible for cleaning up folder to match the requirements defined in RollingParameters (number of files, folder size).
    /// Rolling is based on same filename pattern (regular expression).
    /// </summary>
    public class FileRollManager : IFileRollManager
    {
        #region Private fields
        private CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// Keyed by DestinationDirectory as given, with ordinal case-sensitive keys; the first
        /// parameters seen for a directory build its manager, and later calls reuse it. Locked on
        /// itself.
        /// </summary>
        private readonly Dictionary<string, DirectoryFileRollManager> _directoryFileRollManagers = new Dictionary<string, DirectoryFileRollManager>();
        /// <summary>
        /// Cleared by Stop to end the monitoring loop and any free-space loop in progress.
        /// </summary>
        private bool _isRunning = true;
        /// <summary>
        /// Maps a path root to its required free bytes. It is also the monitor the thread waits on,
        /// so every change is made under its lock and pulsed.
        /// </summary>
        private readonly Dictionary<string, long> _pathRootsToMonitor = new Dictionary<string, long>();
        private readonly Logger _logger = LoggerProvider.GetLogger(Properties.Resources.FileRollManager_Logger);
        #endregion

        #region Public properties
        public TimeSpan DiskFreeSpaceMonitoringThreadPeriod
        {
            get { return _diskFreeSpaceMonitoringThreadPeriod; }
            // Pulsing wakes the waiting thread, so the new period takes effect at once instead of
            // after the old one runs out.
            set
            {
                lock (_pathRootsToMonitor)
                {
                    _diskFreeSpaceMonitoringThreadPeriod = value;
                    System.Threading.Monitor.PulseAll(_pathRootsToMonitor);
                }
            }
        }
        #endregion

        #region IFileRollingManager implementation
        public void PerformCleaning(IRollingParameters rollingParameters)
        {
            if (!_started)
            {
                throw new InvalidOperationException(Properties.Resources.FileRollManager_NotStarted);
            }

            // Disabled parameters neither create a directory manager nor register their root.
            if (rollingParameters.RollFileMode == RollFileMode.RollDisabled)
            {
                return;
            }

            DirectoryFileRollManager directoryFileRollManager;

            lock (_directoryFileRollManagers)
            {
                if (!_directoryFileRollManagers.TryGetValue(rollingParameters.DestinationDirectory, out directoryFileRollManager))
                {
                    directoryFileRollManager = new DirectoryFileRollManager(rollingParameters);
                    _directoryFileRollManagers.Add(rollingParameters.DestinationDirectory, directoryFileRollManager);
                }
            }

            if (rollingParameters.MinimumFreeSpaceOnHardDrive > 0)
            {
                lock (_pathRootsToMonitor)
                {
                    if (_pathRootsToMonitor.ContainsKey(directoryFileRollManager.PathRoot))
                    {
                        // Only the largest requirement per root is kept: 100 MB and then 500 MB
                        // for directories on the same drive leave 500 MB.
                        if (_pathRootsToMonitor[directoryFileRollManager.PathRoot] < rollingParameters.MinimumFreeSpaceOnHardDrive)
                        {
                            _pathRootsToMonitor[directoryFileRollManager.PathRoot] = rollingParameters.MinimumFreeSpaceOnHardDrive;
                        }
                    }
                    else
                    {
                        _pathRootsToMonitor.Add(directoryFileRollManager.PathRoot, rollingParameters.MinimumFreeSpaceOnHardDrive);
                    }
                    // Wakes the thread so a new or raised requirement is checked right away.
                    System.Threading.Monitor.PulseAll(_pathRootsToMonitor);
                }
            }

            directoryFileRollManager.PerformCleaning();
        }

        public bool TryToFreeSpaceOnDisk(string folder, long requiredSpace)
        {
            if (!_started)
            {
                throw new InvalidOperationException(Properties.Resources.FileRollManager_NotStarted);
            }

            // Adds a 1 MiB margin, so a request for 10,000,000 bytes makes the loop aim for
            // 11,048,576.
            requiredSpace += 1024 * 1024;

            long freeSpace;
            long size;
            if (!DirectoryEx.TryGetFreeSpace(folder, out freeSpace, out size))
            {
                _logger.Error(Properties.Resources.FileRollManager_CannotGetDiskFreeSpaceOnDisk_Format + folder + Properties.Resources.FileFolder_Label, Array.Empty<object>());
                return false;
            }

            // Directories are matched by path root, ignoring case, so "C:\Logs" and "c:\data"
            // share a root.
            var pathRoot = Path.GetPathRoot(folder);
            IEnumerable<DirectoryFileRollManager> directoryFileRollManagers;

            lock (_directoryFileRollManagers)
            {
                directoryFileRollManagers = _directoryFileRollManagers.Values.Where(r => string.Compare(r.PathRoot, pathRoot, StringComparison.OrdinalIgnoreCase) == 0).ToArray();
            }

            List<FileSetData> fileSetDataList = new List<FileSetData>();

            foreach (var directoryFileRollManager in directoryFileRollManagers)
            {
                fileSetDataList.Add(new FileSetData(directoryFileRollManager));
            }

            // Round robin: each pass deletes one file set from every directory that still has
            // some, and re-reads the free space after each deletion. It stops once enough is free,
            // every queue is empty, or Stop clears _isRunning.
            while (_isRunning && freeSpace < requiredSpace && !fileSetDataList.All(s => s.NoMoreFiles))
            {
                foreach (var fileSetData in fileSetDataList)
                {
                    if (!fileSetData.NoMoreFiles)
                    {
                        fileSetData.CleanOneFileSet();

                        if (!DirectoryEx.TryGetFreeSpace(folder, out freeSpace, out size))
                        {
                            _logger.Error(Properties.Resources.FileRollManager_CannotGetDiskFreeSpaceOnDisk_Format + folder + Properties.Resources.FileFolder_Label, Array.Empty<object>());
                            return false;
                        }
                    }
                }
            }

            // False when the file sets ran out before the target was reached.
            return freeSpace >= requiredSpace;
        }

        public void Start()
        {
            if (_started)
            {
                throw new InvalidOperationException(Properties.Resources.FileRollManager_StartCalledWhenStarted);
            }
            // Set before the thread starts so its loop runs. The thread is a foreground thread, so
            // a started manager keeps the process alive until Stop.
            _isRunning = true;
            _diskFreeSpaceMonitoringThread = new Thread(DiskFreeSpaceMonitoringThread);
            _diskFreeSpaceMonitoringThread.Start();
            _cancellationTokenSource = new CancellationTokenSource();
            _started = true;
        }

        public void Stop()
        {
            if (!_started)
            {
                return;
            }

            lock (_directoryFileRollManagers)
            {
                // Cleared and pulsed under the monitor lock so the thread wakes from Wait, sees
                // the flag and leaves its loop before Join.
                lock (_pathRootsToMonitor)
                {
                    _isRunning = false;
                    System.Threading.Monitor.PulseAll(_pathRootsToMonitor);
                }
                _cancellationTokenSource.Cancel();

                // Recorded path roots are kept, so a later Start monitors them again.
                _directoryFileRollManagers.Clear();
                _diskFreeSpaceMonitoringThread?.Join();
                _diskFreeSpaceMonitoringThread = null;
            }

            _started = false;
        }

        private void DiskFreeSpaceMonitoringThread()
        {
            // The lock is held for the whole loop and released only inside Wait, so
            // PerformCleaning waits for a running check to finish before it updates roots.
            lock (_pathRootsToMonitor)
            {
                while (_isRunning)
                {
                    foreach (var pathRootToMonitor in _pathRootsToMonitor)
                    {
                        try
                        {
                            // The root itself is passed as the folder. Exceptions are logged so
                            // that one failing root doesn't stop the others.
                            TryToFreeSpaceOnDisk(pathRootToMonitor.Key, pathRootToMonitor.Value);
                        }
                        catch (Exception e)
                        {
                            _logger.Warning(e, Properties.Resources.FileRollManager_UnexpectedExceptionDuringDiskFreeSpaceMonitoring, Array.Empty<object>());
                        }
                    }
                    // Returns after the period, or earlier when pulsed by a new root, a period
                    // change or Stop.
                    System.Threading.Monitor.Wait(_pathRootsToMonitor, DiskFreeSpaceMonitoringThreadPeriod);
                }
            }
        }
        #endregion

        #region Private fields
        private Thread _diskFreeSpaceMonitoringThread;

        private bool _started;

        private TimeSpan _diskFreeSpaceMonitoringThreadPeriod = TimeSpan.FromSeconds(30);
        #endregion

        #region Private classes
        /// <summary>
        /// A queue of one directory's file sets, snapshotted at construction, so sets that appear
        /// later aren't seen.
        /// </summary>
        private class FileSetData
        {
            #region Public propertries
            public bool NoMoreFiles
            {
                get { return _fileSets.Count == 0; }
            }
            #endregion

            #region Constructors
            public FileSetData(DirectoryFileRollManager directoryFileRollManager)
            {
                _directoryFileRollManager = directoryFileRollManager;
                _fileSets = new Queue<FileSet>(_directoryFileRollManager.GetFileSets);
            }
            #endregion

            #region Public methods
            /// <summary>
            /// Callers check NoMoreFiles first, since Dequeue on an empty queue throws; the set
            /// leaves the queue before its files are deleted.
            /// </summary>
            public void CleanOneFileSet()
            {
                _directoryFileRollManager.DeleteSetOfFile(_fileSets.Dequeue().Files);
            }
            #endregion

            #region Private fields
            private readonly DirectoryFileRollManager _directoryFileRollManager;

            private readonly Queue<FileSet> _fileSets;
            #endregion
        }
        #endregion
    }
}
