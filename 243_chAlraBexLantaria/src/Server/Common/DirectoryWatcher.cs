/*
 * Watches a directory by polling it on a background thread and reports which matching files have
 * appeared or disappeared since the previous pass. Start creates the thread and a cancellation
 * source, and Stop cancels it. Each pass runs UpdateFileList, which compares Directory.GetFiles
 * against a dictionary of previously seen paths, raises FilesRemoved and then FilesAdded on the
 * polling thread, and then waits for the interval. The first pass after construction reports every
 * file that already matches as added.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Server.Common
{
    /// <summary>
    /// Polling watcher whose events are raised on its own background thread, so handlers must do
    /// their own synchronisation with other threads.
    /// </summary>
    public class DirectoryWatcher
    {
        #region Member Variables

        /// <summary>
        /// Poll period used by the three-argument constructor.
        /// </summary>
        private static readonly TimeSpan _defaultInterval = TimeSpan.FromSeconds(5);
        private static readonly Logger _logger = LoggerProvider.GetLogger("DirectoryWatcher");
        private readonly string _pattern;
        private readonly SearchOption _searchOption;
        private readonly TimeSpan _interval;
        private bool _running;
        private MonitoredThread _monitorDirectoryThread;
        private CancellationTokenSource _monitorDirectoryThreadCancellationTokenSource;

        /// <summary>
        /// Paths seen in earlier passes mapped to their FileInfo. A path stays here until a refresh
        /// shows it missing or fails.
        /// </summary>
        private readonly Dictionary<string, FileInfo> _fileInfos = new Dictionary<string, FileInfo>();
        /// <summary>
        /// Guards _running and the thread and cancellation-source fields shared by Start, Stop and
        /// IsRunning.
        /// </summary>
        private readonly object _lock = new object();

        #endregion Member Variables


        #region Properties

        public bool IsRunning
        {
            get
            {
                lock (_lock)
                {
                    return _running;
                }
            }
        }

        public string Path { get; }
        #endregion Properties


        #region Events

        public event EventHandler<DirectoryWatcher, DirectoryWatcherFilesEventArgs> FilesAdded;
        public event EventHandler<DirectoryWatcher, DirectoryWatcherFilesEventArgs> FilesRemoved;

        #endregion Events


        #region Construction

        public DirectoryWatcher(string path, string pattern, SearchOption searchOption) : this(path, pattern, searchOption, _defaultInterval)
        {
        }

        public DirectoryWatcher(string path, string pattern, SearchOption searchOption, TimeSpan interval)
        {
            Path = path;
            _pattern = pattern;
            _searchOption = searchOption;
            _interval = interval;
        }

        #endregion Construction


        #region Public Methods

        /// <summary>Start watching the directory conents.</summary>        
        public void Start()
        {
            lock (_lock)
            {
                if (_running)
                {
                    return;
                }

                _running = true;

                // The new source is also kept in a local so the lambda checks this thread's own
                // source, even if a later Stop and Start replace the field.
                var cancellationTokenSource = _monitorDirectoryThreadCancellationTokenSource = new CancellationTokenSource();
                _monitorDirectoryThread = new MonitoredThread(() => MonitorDirectory(cancellationTokenSource), "DirectoryWatcher Monitor Thread", false);
                _monitorDirectoryThread.Thread.Start();
            }
        }

        /// <summary>Stop watching the directory conents.</summary>
        public void Stop()
        {
            lock (_lock)
            {
                if (!_running)
                {
                    return;
                }

                // Cancel does not wait for the thread, so one pass already in progress may still
                // finish and raise events after Stop returns.
                _monitorDirectoryThreadCancellationTokenSource.Cancel();
                _monitorDirectoryThread = null;

                _running = false;
            }
        }

        #endregion Public Methods



        #region Private Methods

        private void MonitorDirectory(CancellationTokenSource cancellationTokenSource)
        {
            _logger.Debug("Monitoring of '" + Path + "' started...");

            // An exception in a pass, for example from a missing directory, is logged and polling
            // carries on after the next wait.
            while (!cancellationTokenSource.IsCancellationRequested)
            {
                try
                {
                    UpdateFileList();
                }
                catch (Exception exc)
                {
                    _logger.Error(exc);
                }

                // Waiting on the token's handle ends the sleep as soon as Stop cancels, instead of
                // always sleeping the full interval.
                cancellationTokenSource.Token.WaitHandle.WaitOne(_interval);
            }

            _logger.Debug("Monitoring of '" + Path + "' stopped.");
        }

        private void UpdateFileList()
        {
            // If this throws, the pass ends before either event is raised.
            var files = Directory.GetFiles(Path, _pattern, _searchOption);

            // check deleted files
            var removedFilesList = new List<string>();
            // Removal is found by refreshing each known FileInfo, not by checking the new listing.
            // A file deleted and recreated under the same path between two passes is therefore
            // reported neither as removed nor as added.
            foreach (var fileInfo in _fileInfos)
            {
                try
                {
                    fileInfo.Value.Refresh();
                    if (!fileInfo.Value.Exists)
                    {
                        removedFilesList.Add(fileInfo.Key);
                    }
                }
                catch
                {
                    // can occurs if file is not accessible anymore... 
                    removedFilesList.Add(fileInfo.Key);
                }
            }

            // FilesRemoved is raised once per pass with all removed paths, and always before any
            // FilesAdded of the same pass.
            if (removedFilesList.Any())
            {
                foreach (var fileName in removedFilesList)
                {
                    _fileInfos.Remove(fileName);

                    _logger.Debug("File '" + fileName + "' removed.");
                }

                FilesRemoved?.Invoke(this, new DirectoryWatcherFilesEventArgs(removedFilesList));
            }

            // check added files
            var newFilesDictionaryByCreationDate = new SortedList<DateTime, List<string>>();

            for (var i = 0; i < files.Length; i++)
            {
                var fileName = files[i];
                if (_fileInfos.TryGetValue(fileName, out var fileInfo))
                {
                    //existing file, skip it...
                    continue;
                }

                fileInfo = new FileInfo(fileName);
                _fileInfos.Add(fileName, fileInfo);

                // New files are grouped by creation time, so files with equal timestamps share one
                // list and keep their listing order.
                if (!newFilesDictionaryByCreationDate.TryGetValue(fileInfo.CreationTimeUtc, out var fileList))
                {
                    fileList = new List<string>();
                    newFilesDictionaryByCreationDate.Add(fileInfo.CreationTimeUtc, fileList);
                }

                fileList.Add(fileName);

                _logger.Debug("New file '" + fileName + "' added.");
            }

            if (newFilesDictionaryByCreationDate.Any())
            {
                // The SortedList orders groups by ascending creation time. For example, a created
                // at t2 and b and c both at t1 arrive as b, c, a.
                FilesAdded?.Invoke(this, new DirectoryWatcherFilesEventArgs(newFilesDictionaryByCreationDate.Values.SelectMany(f => f)));
            }
        }

        #endregion Private Methods
    }

    /// <summary>
    /// Carries the paths reported by one FilesAdded or FilesRemoved event.
    /// </summary>
    public class DirectoryWatcherFilesEventArgs : EventArgs
    {
        public IEnumerable<string> Files { get; }


        #region Construction

        public DirectoryWatcherFilesEventArgs(IEnumerable<string> files) : base()
        {
            Files = files;
        }

        #endregion Construction
    }
}
