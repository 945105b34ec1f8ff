/*
 * Applies one version step to the data files of one content type inside a repository's file
 * archive. Update asks the subclass for (file, variable-size file) pairs, opens each pair, lets
 * SetNewFileContentToNewStream write the new content into in-memory streams, writes those back
 * through SetFile and raises UpdateProgressChanged after each counted pair. All archive writes
 * happen between BeginUpdate and EndUpdate, and EndUpdate runs even when the loop throws.
 * Subclasses supply the file list, the transformation and whether a variable-size companion file
 * is mandatory.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    using System;
    using System.Collections.Generic;
    using System.IO;


    /// <summary>
    /// Base class used to process an update on ONE type of HD File.
    /// For instance all containing HD data.
    /// </summary>
    public abstract class HdDataRepositoryFileUpdater : IHdDataRepositoryUpdater
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HdDataRepositoryFileUpdater));

        /// <summary>
        /// All three arguments are required, and a null throws ArgumentNullException as soon as it
        /// is reached.
        /// </summary>
        protected HdDataRepositoryFileUpdater(Version fromVersion, Version toVersion, DataRepositoryContentIdentifier contentIdentifier)
        {
            this.FromVersion = fromVersion ?? throw new ArgumentNullException(nameof(fromVersion));
            this.ToVersion = toVersion ?? throw new ArgumentNullException(nameof(toVersion));
            this.ContentIdentifier = contentIdentifier ?? throw new ArgumentNullException(nameof(contentIdentifier));
        }

        /// <summary>
        /// Starts empty, and nothing in this class reads or fills it, so subclasses or callers
        /// populate it.
        /// </summary>
        public List<HdDataRepositoryUpdaterPrerequisite> Prerequisites { get; } =
            new List<HdDataRepositoryUpdaterPrerequisite>();

        public Version FromVersion { get; }

        public Version ToVersion { get; }

        public DataRepositoryContentIdentifier ContentIdentifier { get; }

        /// <summary>
        /// When true, a pair whose variable-size path is null is not transformed by Update but
        /// moved aside.
        /// </summary>
        public abstract bool RequireVariableSizeFile { get; }

        public event EventHandler<IHdDataRepositoryUpdater, UpdateProgressChangedEventArgs> UpdateProgressChanged;

        /// <summary>
        /// Returns false only when an exception escapes the per-file handling, for example from
        /// TryGetFilesToUpdate, BeginUpdate, MoveFile or EndUpdate. Errors inside one file's
        /// transformation are logged and the loop goes on. A false from TryGetFilesToUpdate or an
        /// empty list skips all work and still returns true.
        /// </summary>
        public bool Update(IHdDataRepository dataRepository)
        {
            try
            {
                if (this.TryGetFilesToUpdate(dataRepository, out var fileList)
                    && fileList.Count > 0)
                {
                    // One progress step per pair: with 4 pairs the events report 1/4 up to 4/4.
                    // Pairs moved aside do not advance the counter, so the last event can stay
                    // below the total.
                    var totalStepCount = fileList.Count;
                    var curStepCount = 0;

                    dataRepository.FilesArchive.BeginUpdate();
                    try
                    {
                        foreach (var (filePath, variableFilePath) in fileList)
                        {
                            if (this.RequireVariableSizeFile
                                && variableFilePath == null)
                            {
                                _logger.Error(
                                    $"Unable to find variable size file for file {filePath}, file will be moved in " +
                                    $"temporary folder for later control.");
                                // The file is moved rather than updated, so its data is kept out
                                // of this update, and no progress step is counted for it.
                                dataRepository.FilesArchive.MoveFile(filePath,
                                    Path.GetDirectoryName(filePath) + @"unhandled\" + Path.GetFileName(filePath));
                            }
                            else
                            {
                                Stream variableFileStream = null;
                                // If the main file cannot be opened, the pair is skipped without
                                // error but still counted as a progress step.
                                if (dataRepository.FilesArchive.TryOpenFile(filePath,
                                        out var fileStream,
                                        out var fileStreamMode,
                                        true) ==
                                    true)
                                {
                                    if (variableFilePath != null)
                                    {
                                        // The result is ignored. If the variable-size file cannot
                                        // be opened, variableFileStream stays null, so its new
                                        // content is never written back below.
                                        dataRepository.FilesArchive.TryOpenFile(variableFilePath,
                                            out variableFileStream,
                                            out fileStreamMode,
                                            true);
                                    }

                                    // The new content is built in memory first, so an archive file
                                    // is replaced only after its transformation has finished.
                                    using (var updatedFileStream = new Aethon.IO.SmallBlockMemoryStream())
                                    {
                                        using (var updatedVariableSizeFileStream = new Aethon.IO.SmallBlockMemoryStream())
                                        {
                                            try
                                            {
                                                // The main file is written back whatever the
                                                // subclass returns. The variable-size file is
                                                // written only when the subclass returns true and an
                                                // input stream for it was opened.
                                                if (
                                                    this.SetNewFileContentToNewStream(dataRepository, filePath,
                                                            variableFilePath, fileStream, updatedFileStream,
                                                            variableFileStream, updatedVariableSizeFileStream) &&
                                                    variableFileStream != null)
                                                {
                                                    dataRepository.FilesArchive.SetFile(variableFilePath,
                                                        updatedVariableSizeFileStream, true);
                                                }

                                                dataRepository.FilesArchive.SetFile(filePath, updatedFileStream, true);
                                            }
                                            catch (Exception ex)
                                            {
                                                // Logged and swallowed so that one failing file does
                                                // not stop the remaining files; a file stays
                                                // unchanged when the exception came before its
                                                // SetFile.
                                                _logger.Error(ex);
                                            }
                                            finally
                                            {
                                                // The source streams are closed only here, after
                                                // SetFile, because the subclass reads them while
                                                // building the new content.
                                                fileStream.Dispose();
                                                variableFileStream?.Dispose();
                                            }
                                        }
                                    }
                                }

                                curStepCount++;
                                this.NotifyUpdateProgressChanged(curStepCount, totalStepCount);
                            }
                        }
                    }
                    finally
                    {
                        // Paired with BeginUpdate, so the archive leaves update mode even if
                        // MoveFile or a progress handler throws.
                        dataRepository.FilesArchive.EndUpdate();
                    }

                }

                return true;
            }
            catch (Exception ex)
            {
                _logger.Error(ex);

                return false;
            }
        }

        /// <summary>
        /// Handlers run synchronously on the caller's thread inside the update loop.
        /// </summary>
        protected void NotifyUpdateProgressChanged(int currentStep, int totalSteps)
        {
            this.UpdateProgressChanged?.Invoke(this, new UpdateProgressChangedEventArgs(currentStep, totalSteps));
        }

        /// <summary>
        /// This method is used to get all the files to handle during a file update for a specific file definition.
        /// The method will return true if and only if the file system is consistent.
        /// Which mean that the variable file size can't be missing when variable size file are required.
        /// The string tuple list returns the file path first and the variable size file path second.
        /// If the file system isn't consistent the method will return false.
        /// This generate an update error.
        /// </summary>
        protected abstract bool TryGetFilesToUpdate(IHdDataRepository dataRepository,
            out List<(string filePath, string varFilePath)> fileList);

        /// <summary>
        /// Reads the opened original streams and writes the new content into the empty output
        /// streams; the variable-size input may be null. The return value decides whether the
        /// variable-size output is saved.
        /// </summary>
        protected abstract bool SetNewFileContentToNewStream(
            IHdDataRepository dataRepository,
            string filePath,
            string variableFilePath,
            Stream streamOfFileToUpdate,
            Stream streamContainingTheNewContentOfFile,
            Stream streamOfVariableSizeDataFileToUpdate,
            Stream streamContainingTheNewContentOfVariableSizeDataFile);


        protected abstract void SaveFilesMappingToDisk(IHdDataRepository dataRepository);
    }
}
