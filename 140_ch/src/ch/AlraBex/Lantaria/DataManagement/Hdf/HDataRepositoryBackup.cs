/*
 * Backs up the files of an HDF data repository's file archive into a destination folder and
 * reports progress through the ProgressChanged event. Backup scans the archive and decides which
 * files to copy. In incremental mode it updates the existing backup in place. Otherwise it copies
 * every file into a new numbered folder and then moves that folder onto the destination. CopyFiles
 * does the copying for both cases, and both methods check the cancellation token between files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.DataManagement.Common.Backup;
using ch.AlraBex.Lantaria.DataManagement.Properties;
using ch.AlraBex.Lantaria.DataRepository.Hdf;
using ch.AlraBex.Lantaria.Threading;
using IO = System.IO;

namespace ch.AlraBex.Lantaria.DataManagement.Hdf;

internal sealed class HDataRepositoryBackup : IDataRepositoryBackup
{
    private const int ERROR_FILE_IN_USE_WAITING_TIME = 10000;

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HDataRepositoryBackup));

    private readonly HdfDataRepository m_repository;
    private readonly BackupDataManagementJobOptions m_backupOptions;
    private readonly CancellationToken m_cancellationToken;
    private IEnumerable<string> m_sourceFiles;

    public event EventHandler<VerboseProgressChangedEventArgs> ProgressChanged;

    internal HDataRepositoryBackup(HdfDataRepository repository, BackupDataManagementJobOptions backupOptions, CancellationToken cancellationToken)
    {
        m_cancellationToken = cancellationToken;
        m_repository = repository ?? throw new ArgumentNullException(nameof(repository));
        m_backupOptions = backupOptions ?? throw new ArgumentNullException(nameof(backupOptions));
    }

    public void Backup()
    {
        this.ProgressChanged?.Invoke(this, new VerboseProgressChangedEventArgs(0, Resources.BackupSubTask_BackupData, Resources.Backup_ScanForFilesMessage));

        // Leading separators are trimmed so each path stays relative; Path.Combine would drop the
        // destination folder if given a rooted second part.
        m_sourceFiles = m_repository.FilesArchive.GetFilesList(null, recursive: true).Select(f => f.TrimStart(new[] { IO.Path.DirectorySeparatorChar }));

        var destinationFolder = IO.Path.Combine(m_backupOptions.GetDestinationBackupDirectory(), m_repository.Identifier.DataRepositoryName, HdfDataRepository.DataRepositoryFolderName);

        var filesToBackup = new List<string>();
        var filesToDeleteFromBackup = new List<string>();

        if (m_backupOptions.IncrementalBackup && IO.Directory.Exists(destinationFolder))
        {
            // Turns each backed-up file into a relative path in the same form as the source list,
            // so the Contains checks compare like with like, e.g. "<destinationFolder>\a\b.h5"
            // becomes "a\b.h5".
            var existingFilesInDestination = IO.Directory.GetFiles(destinationFolder, "*", IO.SearchOption.AllDirectories).Select(f => f.Remove(0, destinationFolder.Length).TrimStart('\\').Replace(IO.Path.AltDirectorySeparatorChar, IO.Path.DirectorySeparatorChar)).ToList();
            var currentlyOpenedFiles = m_repository.FilesArchive.GetCurrentlyOpenedFiles();

            foreach (var f in m_sourceFiles)
            {
                // Cancelling here leaves Backup before anything is deleted, copied or the start
                // file is made.
                if (m_cancellationToken.IsCancellationRequested) return;

                try
                {
                    if (existingFilesInDestination.Contains(f))
                    {
                        if (m_repository.FilesArchive.TryGetFileSizeAndModificationDate(f, out var size, out var modifTime))
                        {
                            var destinationFile = new IO.FileInfo(IO.Path.Combine(destinationFolder, f));

                            // A file already in the backup is copied again if the archive has it
                            // open or if its size or UTC modification time differs from the backup
                            // copy. If the size and date can't be read, the file is copied anyway.
                            if (currentlyOpenedFiles.Contains(f) || size != destinationFile.Length || modifTime != destinationFile.LastWriteTimeUtc)
                            {
                                filesToBackup.Add(f);
                            }
                        }
                        else
                        {
                            filesToBackup.Add(f);
                        }
                    }
                    else
                    {
                        filesToBackup.Add(f);
                    }
                }
                catch
                {
                    // ignore
                }
            }

            // Files present in the backup but no longer in the archive are marked for deletion.
            // Each one is searched for in the whole source sequence.
            filesToDeleteFromBackup.AddRange(existingFilesInDestination.Where(destinationFile => !m_sourceFiles.Contains(destinationFile)));
        }
        else
        {
            filesToBackup.AddRange(m_sourceFiles);
        }

        this.ProgressChanged?.Invoke(this, new VerboseProgressChangedEventArgs(0, Resources.BackupSubTask_BackupData, string.Format(Resources.Backup_NumberOfFilesToBackup, filesToBackup.Count)));

        // This branch also runs when incremental mode is on but the destination didn't exist; then
        // every file is copied straight into the destination.
        if (m_backupOptions.IncrementalBackup)
        {
            this.ProgressChanged?.Invoke(this, new VerboseProgressChangedEventArgs(0, Resources.BackupSubTask_BackupData, string.Format(Resources.Backup_NumberOfFilesToDeleteFromBackup, filesToDeleteFromBackup.Count)));

            filesToDeleteFromBackup.ForEach(f => IO.FileEx.SafeDelete(IO.Path.Combine(destinationFolder, f), ERROR_FILE_IN_USE_WAITING_TIME));

            CopyFiles(filesToBackup, destinationFolder);
        }
        else
        {
            // Picks the first free suffix, trying _1, then _2 and so on, so an existing folder is
            // never reused for the fresh copy.
            var index = 1;
            var temporaryDestinationFolder = $"{destinationFolder}_{index}";

            while (IO.Directory.Exists(temporaryDestinationFolder))
            {
                index++;
                temporaryDestinationFolder = $"{destinationFolder}_{index}";
            }

            //Create data repository destination folder
            IO.DirectoryEx.CreateIfNotExists(temporaryDestinationFolder, null, ERROR_FILE_IN_USE_WAITING_TIME);

            CopyFiles(filesToBackup, temporaryDestinationFolder);

            IO.DirectoryEx.MoveDirectorySafely(temporaryDestinationFolder, destinationFolder, ERROR_FILE_IN_USE_WAITING_TIME);
        }

        // An empty file named after the repository's start file is created in the repository-name
        // folder, one level above the data folder. A failure is only logged.
        var startFile = IO.Path.Combine(IO.Path.Combine(m_backupOptions.GetDestinationBackupDirectory(), m_repository.Identifier.DataRepositoryName), IO.Path.GetFileName(m_repository.Identifier.StartFilePath));

        if (!IO.File.Exists(startFile))
        {
            try
            {
                IO.File.Create(startFile).Dispose();
            }
            catch (Exception e)
            {
                _logger.Warning(e, "Can't create start file");
            }
        }
    }

    private void CopyFiles(List<string> filesToBackup, string toDirectory)
    {
        var numberOfSuccessfullySavedItems = 0;
        var numberOfFilesCopied = 0;
        // Progress is reported about every twentieth of the list. For 50 files the step is 2.5, so
        // events fire after files 3, 5, 8, 10 and so on. With fewer than 20 files the step is
        // below 1 and every file reports. An empty list reports only the final 100.
        var fileChunkSize = filesToBackup.Count / 20.0;
        var nextChunk = fileChunkSize;

        filesToBackup.ForEach(f =>
        {
            // The return leaves only this item's lambda. Later items are also skipped, and the
            // final event still reports the count saved so far.
            if (m_cancellationToken.IsCancellationRequested) return;

            // Only copies for which BackupFile returns true count as saved. Every attempted file
            // still counts toward progress.
            if (m_repository.FilesArchive.BackupFile(f, IO.Path.Combine(toDirectory, f)))
            {
                numberOfSuccessfullySavedItems++;
            }

            numberOfFilesCopied++;
            if (numberOfFilesCopied >= nextChunk)
            {
                this.ProgressChanged?.Invoke(this, new VerboseProgressChangedEventArgs(
                    (Int32)(numberOfFilesCopied * 100.0 / filesToBackup.Count),
                    Resources.BackupSubTask_BackupData, string.Format(Resources.Backup_ChunkCopied, numberOfFilesCopied)));
                nextChunk += fileChunkSize;
            }
        });

        this.ProgressChanged?.Invoke(this, new VerboseProgressChangedEventArgs(100, Resources.BackupSubTask_BackupData, string.Format(Resources.Backup_TotalNumberOfFilesSaved, numberOfSuccessfullySavedItems)));
    }
}
