/*
 * Watches free space on the drives that hold a set of directories and raises events when a drive
 * crosses a warning or critical limit. The constructor groups the directories by drive root; Start
 * resets state and launches a thread that, about once a minute, reads each drive's free and total
 * space in MB and tests both DirectoriesSpaceLimit objects. Each level keeps a set of drives over
 * its limit, so its down event fires when the first drive crosses and its up event when the last
 * one recovers. Stop clears the running flag, pulses the lock that ends the sleep and joins the
 * thread; events run on that thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria
{
    public class DirectoriesSpaceWatcher : IDisposable
    {
        #region Events

        public event EventHandler<LowDiskSpaceEventArgs>? LowDiskSpaceWarningDown;
        public event EventHandler<LowDiskSpaceEventArgs>? LowDiskSpaceWarningUp;
        public event EventHandler<LowDiskSpaceEventArgs>? LowDiskSpaceCriticalDown;
        public event EventHandler<LowDiskSpaceEventArgs>? LowDiskSpaceCriticalUp;

        #endregion //Events

        #region Private attributes

        /// <summary>
        /// Pause between two passes over all drives; Stop can cut it short through _sleepSync.
        /// </summary>
        private readonly TimeSpan _watcherCheckingTime = TimeSpan.FromMinutes(1.0);
        private readonly object _sleepSync = new object();
        /// <summary>
        /// Key is the path root, e.g. "C:\" for "C:\data\logs", so directories on one drive are
        /// checked once and reported together; a directory given twice is stored twice.
        /// </summary>
        private readonly Dictionary<string, List<string>> _directoriesToWatchByDrive = new Dictionary<string, List<string>>();
        private static readonly Logger _logger = LoggerProvider.GetLogger("LANTARIA");

        private MonitoredThread? _storageWatcherThread;
        /// <summary>
        /// Loop condition of the watcher thread; true only between a Start that found drives and
        /// the next Stop.
        /// </summary>
        private bool _isStarted;
        /// <summary>
        /// Each flag is true exactly while its drive set is non-empty, so down and up events fire
        /// only when a set goes from empty to non-empty and back.
        /// </summary>
        private bool _isInLowDiskWarning;
        private readonly HashSet<string> _drivesInLowDiskWarning = new HashSet<string>();
        private bool _isInLowDiskCritical;
        private readonly HashSet<string> _drivesInLowDiskCritical = new HashSet<string>();
        private readonly DirectoriesSpaceLimit _warningLimit;
        private readonly DirectoriesSpaceLimit _criticalLimit;

        #endregion //Private attributes

        #region Constructors

        /// <summary>
        /// Roots each path with Path.GetPathRoot; a relative path such as "logs" has an empty root,
        /// and a path that makes GetPathRoot throw is caught, so both cases only log a warning and
        /// leave the directory unwatched. The limits are assigned by the public constructor, which
        /// chains here.
        /// </summary>
        private DirectoriesSpaceWatcher(IEnumerable<string> directoriesToWatch)
        {
            foreach (string directory in directoriesToWatch)
            {
                try
                {
                    string? driveRootPath = Path.GetPathRoot(directory);
                    if (!string.IsNullOrEmpty(driveRootPath))
                    {
                        if (_directoriesToWatchByDrive.TryGetValue(driveRootPath, out List<string>? directoriesByDrive))
                        {
                            directoriesByDrive.Add(directory);
                        }
                        else
                        {
                            _directoriesToWatchByDrive.Add(driveRootPath, new List<string>{ directory });
                        }
                    }
                    else
                    {
                        _logger.Warning("Drive of directory \"{0}\" could not be determined.", directory);
                    }
                }
                catch (Exception ex)
                {
                    _logger.Warning(ex, "Drive of directory \"{0}\" could not be determined.", directory);
                }
            }
        }

        /// <summary>
        /// Both limits are required; a limit with neither value positive is accepted and is simply
        /// never reached.
        /// </summary>
        public DirectoriesSpaceWatcher(IEnumerable<string> directoriesToWatch, DirectoriesSpaceLimit warningLimit, DirectoriesSpaceLimit criticalLimit) 
            : this(directoriesToWatch)
        {
            _warningLimit = warningLimit ?? throw new ArgumentNullException(nameof(warningLimit));
            _criticalLimit = criticalLimit ?? throw new ArgumentNullException(nameof(criticalLimit));
        }

        #endregion //Constructors

        #region Public methods

        public void Start()
        {
            // With no usable directory nothing starts, _isStarted stays false, and a later Stop
            // does nothing.
            if (_directoriesToWatchByDrive.Any())
            {
                _isStarted = true;
                // Clearing flags and sets means that after a restart a drive that is still low is
                // reported again with a fresh down event.
                _isInLowDiskWarning = false;
                _drivesInLowDiskWarning.Clear();
                _isInLowDiskCritical = false;
                _drivesInLowDiskCritical.Clear();
                _storageWatcherThread = new MonitoredThread(StorageWatcherThread, "Space watcher thread", false);
                _storageWatcherThread.Thread.Start();
                _logger.Information("Directories space watcher started. Warning Limit: {0}. Critical Limit: {1}.", _warningLimit.LimitDescription, _criticalLimit.LimitDescription);
            }
        }

        public void Stop()
        {
            if (_isStarted)
            {
                // The flag is cleared before the pulse so the woken thread reads it as false and
                // leaves its loop instead of checking again.
                _isStarted = false;
                lock (_sleepSync)
                {
                    // Pulse must be called while holding the lock; it wakes the thread out of
                    // Monitor.Wait.
                    Monitor.Pulse(_sleepSync);
                }
                // Blocks the caller until the watcher thread returns, so no event is raised after
                // Stop returns.
                _storageWatcherThread!.Thread.Join();
                _logger.Information("Directories space watcher stopped.");
            }
        }

        #endregion //Public methods

        #region IDisposable Members

        public void Dispose()
        {
            Stop();
        }

        #endregion // IDisposable Members

        #region Private methods

        private void StorageWatcherThread()
        {
            try
            {
                while (_isStarted)
                {
                    foreach (KeyValuePair<string, List<string>> directoryByDrive in _directoriesToWatchByDrive)
                    {
                        // If the drive's space cannot be read, the drive is skipped for this pass
                        // and its warning and critical state stays as it was.
                        if (DirectoryEx.TryGetFreeSpace(directoryByDrive.Key, out long tmpFreeSpaceInBytes, out long totalSpaceInBytes))
                        {
                            // Integer division truncates: 1,610,612,736 bytes give 1536 MB, and
                            // 1,048,575 bytes give 0.
                            long freeSpaceInMegaBytes = tmpFreeSpaceInBytes / (1024 * 1024);
                            long totalSpaceInMegaBytes = totalSpaceInBytes / (1024 * 1024);

                            if (_warningLimit.IsLimitDefined && _warningLimit.CheckIfLimitIsReached(freeSpaceInMegaBytes, totalSpaceInMegaBytes))
                            {
                                // The warning state is kept per drive: the first drive over the
                                // limit raises the down event, and the up event waits until every
                                // drive is back under it.
                                if (_drivesInLowDiskWarning.Add(directoryByDrive.Key) && !_isInLowDiskWarning)
                                {
                                    _isInLowDiskWarning = true;
                                    LowDiskSpaceWarningDown?.Invoke(this, new LowDiskSpaceEventArgs(directoryByDrive.Value, _warningLimit.LimitDescription, _criticalLimit.LimitDescription));
                                }
                            }
                            else if (_drivesInLowDiskWarning.Remove(directoryByDrive.Key) && _drivesInLowDiskWarning.Count == 0)
                            {
                                _isInLowDiskWarning = false;
                                LowDiskSpaceWarningUp?.Invoke(this, new LowDiskSpaceEventArgs(directoryByDrive.Value, _warningLimit.LimitDescription, _criticalLimit.LimitDescription));
                            }
                            // Same per-drive scheme with its own set, so a drive can be in the
                            // warning and the critical state at once.
                            if (_criticalLimit.IsLimitDefined && _criticalLimit.CheckIfLimitIsReached(freeSpaceInMegaBytes, totalSpaceInMegaBytes))
                            {
                                if (_drivesInLowDiskCritical.Add(directoryByDrive.Key) && !_isInLowDiskCritical)
                                {
                                    _isInLowDiskCritical = true;
                                    LowDiskSpaceCriticalDown?.Invoke(this, new LowDiskSpaceEventArgs(directoryByDrive.Value, _warningLimit.LimitDescription, _criticalLimit.LimitDescription));
                                }
                            }
                            else if (_drivesInLowDiskCritical.Remove(directoryByDrive.Key) && _drivesInLowDiskCritical.Count == 0)
                            {
                                _isInLowDiskCritical = false;
                                LowDiskSpaceCriticalUp?.Invoke(this, new LowDiskSpaceEventArgs(directoryByDrive.Value, _warningLimit.LimitDescription, _criticalLimit.LimitDescription));
                            }
                        }
                    }

                    lock (_sleepSync)
                    {
                        // Returns after the check period or as soon as Stop pulses; the loop
                        // condition is then read again.
                        Monitor.Wait(_sleepSync, _watcherCheckingTime);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by an event handler, is logged and ends the
                // thread; no more checks run until Start is called again.
                _logger.Error(ex, "Error running the directories space watcher thread.");
            }
        }

        #endregion //Private methods
    }
}
