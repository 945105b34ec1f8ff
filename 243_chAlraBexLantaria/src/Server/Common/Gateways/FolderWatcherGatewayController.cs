/*
 * Watches a configured folder for new files with a given extension, waits until each one is no
 * longer locked, validates it, and queues the valid ones on a shared sorted worker in order of
 * their first point in time. Starting creates the folder and the watcher once, subscribes to the
 * watcher's files-added notification and starts it. Stopping stops the watcher and unsubscribes.
 * Subclasses supply the folder, extension, validation, import and removal policy. Each queued
 * import raises ImportingFile before importing and normally FileImported afterwards, and does
 * nothing once the controller is disposed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.Gateways;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Threading;
using NLog;

namespace ch.AlraBex.Lantaria.Server.Common.Gateways;

public abstract class FolderWatcherGatewayController : GatewayController
{
    /// <summary>
    /// Bounds how long the added-files handler polls one locked file; at one check every 100 ms
    /// this allows roughly 3000 checks before the file is given up.
    /// </summary>
    private static readonly TimeSpan _lockFileCheckTimeout = TimeSpan.FromMinutes(5);
    private static Logger _logger = LoggerProvider.GetLogger("FolderWatcherGatewayController");
    /// <summary>
    /// Receives one work item per valid file, each passed together with the file's first point in
    /// time; disposed by HandleBeforeNewConfigurationImport.
    /// </summary>
    private readonly SortedSingleThreadWorker _processFilesWorker;
    private readonly IStorageManager _storageManager;
    private DirectoryWatcher _directoryWatcher;
    /// <summary>
    /// Set only by OnDispose and read inside each queued work item when it runs, not when it is
    /// queued.
    /// </summary>
    private bool _isDisposed;

    #region Properties

    protected abstract bool RemoveInvalidFile { get; }

    protected abstract bool RemoveSourceFile { get; }

    protected abstract string Folder { get; }

    protected abstract string FileExtension { get; }

    #endregion

    public event EventHandler<FolderWatcherGatewayController, GatewayFileEventArgs> ImportingFile;
    public event EventHandler<FolderWatcherGatewayController, GatewayFileEventArgs> FileImported;

    public override TimeSpan MinimumUpdateRate { get; } = TimeSpan.Zero;

    #region Constructor

    protected FolderWatcherGatewayController(SortedSingleThreadWorker processFilesWorker, Gateway gateway,
        IStorageManager storageManager, IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService) : base(gateway,
        alarmEvaluatorFactoryService)
    {
        _processFilesWorker = processFilesWorker;
        _storageManager = storageManager;
    }

    #endregion

    #region GatewayController

    protected override void OnStart(IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
    {
        // The watcher is created on the first start and reused afterwards; the handler is
        // registered on every start because OnStop removes it.
        if (_directoryWatcher == null)
        {
            var folderDirectory = GetFolderDirectory();
            if (!Directory.Exists(folderDirectory))
            {
                Directory.CreateDirectory(folderDirectory);
                _logger.Debug($"Created Folder {folderDirectory}");
            }

            _directoryWatcher = new DirectoryWatcher(folderDirectory, $"*.{FileExtension}",
                SearchOption.TopDirectoryOnly);
            _logger.Debug($"Created Directory Watcher {_directoryWatcher.Path}");
        }

        RegisterDirectoryWatcherEvents();

        _directoryWatcher.Start();

        _logger.Information($"'{_directoryWatcher.Path}' is being be monitored for files.");
    }

    protected override void OnStop()
    {
        // Requires a prior OnStart, since _directoryWatcher is only assigned there.
        if (_directoryWatcher.IsRunning)
        {
            _directoryWatcher.Stop();
            UnregisterDirectoryWatcherEvents();
        }

        _logger.Information($"'{_directoryWatcher.Path}' is not being be monitored for files.");
    }

    protected override void OnDispose()
    {
        _isDisposed = true;
    }

    #endregion

    protected abstract bool TryImportFile(string file, out bool newGatewayConfigurationImported);

    /// <summary>
    /// Halts further file handling before a new configuration is imported: disposes the worker when
    /// one was given and stops the watcher, but leaves the handler registered.
    /// </summary>
    protected void HandleBeforeNewConfigurationImport()
    {
        _processFilesWorker?.Dispose();
        _directoryWatcher.Stop();
    }

    protected abstract bool IsValidFile(string file, out DateTime firstDateTime);

    #region Private methods

    private void RegisterDirectoryWatcherEvents()
    {
        _directoryWatcher.FilesAdded += OnDirectoryWatcherFilesAdded;
    }

    private void UnregisterDirectoryWatcherEvents()
    {
        _directoryWatcher.FilesAdded -= OnDirectoryWatcherFilesAdded;
    }

    private string GetFolderDirectory()
    {
        var folder = Folder;
        // Example: a Folder of "<%dataRepository%>\Import" with a start file at
        // "C:\Repo\start.dat" resolves to "C:\Repo\Import".
        if (folder.Contains("<%dataRepository%>"))
        {
            var dataRepositoryFolder = Path.GetDirectoryName(_storageManager.DataRepositoryStartFilePath);
            folder = folder.Replace("<%dataRepository%>", dataRepositoryFolder);
        }

        return folder;
    }

    /// <summary>
    /// Runs in two phases: first every added file is waited on and classified, then the valid ones
    /// are queued by ascending first time and the invalid ones deleted.
    /// </summary>
    private void OnDirectoryWatcherFilesAdded(DirectoryWatcher sender, DirectoryWatcherFilesEventArgs args)
    {
        var validFilesWithDateTime = new List<(string file, DateTime firstTimeOfFile)>();
        var invalidFiles = new List<string>();

        foreach (var file in args.Files)
        {
            try
            {
                var fileLockCheckStartTime = DateTime.UtcNow;
                bool waitForFileLockTimeout = true;
                // Polls until the file is unlocked or the timeout passes; each file can block this
                // handler for up to five minutes.
                while (DateTime.UtcNow - fileLockCheckStartTime < _lockFileCheckTimeout)
                {
                    // Check if file is locked.
                    if (!FileEx.IsLocked(file, false))
                    {
                        if (IsValidFile(file, out var firstTimeOfFile))
                        {
                            validFilesWithDateTime.Add((file, firstTimeOfFile));
                        }
                        else
                        {
                            _logger.Warning($"The file {file} is not a valid EVT file! Skipping file.");

                            if (RemoveInvalidFile)
                            {
                                _logger.Debug($"Removing Invalid file {file}");
                                invalidFiles.Add(file);
                            }
                        }

                        // Marks the file as handled, valid or not, so the timeout error below is
                        // not logged for it.
                        waitForFileLockTimeout = false;
                        break;
                    }

                    Thread.Sleep(100);
                }

                if (waitForFileLockTimeout)
                {
                    // TimeSpan.Minutes is only the minutes component, which equals 5 for this
                    // five-minute timeout.
                    _logger.Error($"File {file} is locked, but lock check timeout {_lockFileCheckTimeout.Minutes} minutes is reached.");
                }
            }
            catch (Exception ex)
            {
                // A failure on one file is logged and skips only that file; the remaining files in
                // the batch are still processed.
                _logger.Error(ex, $"Failed to create event file instance for file: {file}");
            }
        }

        //order files by time and import them afterwards
        foreach (var fileToProcess in validFilesWithDateTime.OrderBy(f => f.firstTimeOfFile))
        {
            _logger.Debug($"Ready to import file {fileToProcess.file} (First point in time {fileToProcess.firstTimeOfFile})");

            // C# gives each foreach iteration its own variable, so each closure keeps its own file
            // and time.
            _processFilesWorker.AddWork("folder-watcher", () =>
                {
                    if (_isDisposed)
                    {
                        _logger.Debug($"Watcher object is diposed, so no need to import the file anymore");
                        return;
                    }

                    _logger.Debug($"Start importing file {fileToProcess.file}");

                    ImportingFile?.Invoke(this, new GatewayFileEventArgs(Gateway, fileToProcess.file));
                    var removeFile = false;

                    // On success, the file is removed only when RemoveSourceFile is set.
                    if (TryImportFile(fileToProcess.file, out var newGatewayConfigurationImported))
                    {
                        if (RemoveSourceFile)
                        {
                            removeFile = true;
                        }
                    }
                    else
                    {
                        // A failed import that still brought in a new gateway configuration ends
                        // here, keeping the file and raising no FileImported.
                        if (newGatewayConfigurationImported)
                        {
                            return;
                        }

                        if (RemoveInvalidFile)
                        {
                            removeFile = true;
                        }
                    }

                    if (removeFile)
                    {
                        FileEx.SafeDelete(fileToProcess.file, 10000);
                        _logger.Debug($"Removed File {fileToProcess.file}");
                    }

                    _logger.Debug($"Stop importing file {fileToProcess.file}");

                    FileImported?.Invoke(this, new GatewayFileEventArgs(Gateway, fileToProcess.file));
                },
                fileToProcess.firstTimeOfFile);
        }

        // Invalid files are deleted on the handler's thread right after queuing, not through the
        // worker.
        invalidFiles.ForEach(f => FileEx.SafeDelete(f, 10000));
    }

    #endregion
}
