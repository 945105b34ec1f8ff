/*
 * Drives the update of data interfaces that the caller reports as needing one. It first warns
 * about interfaces listed as too recent. Then, if any remain to update, it asks whether to back
 * them up, copies each database file into a chosen folder on Yes, and runs the caller-supplied
 * background worker in a modal progress form. Cancelling the question or the worker is reported
 * back through eventArgs.Cancel.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Client.Winform.Properties;
using ch.AlraBex.Lantaria.Threading;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Winform
{
	using Resources = ch.AlraBex.Lantaria.Client.Winform.Properties.Resources;
    public static class DataInterfaceUpdateHelper
    {
        /// <summary>
        /// Limit handed to JoinWithAndXMore for the names listed in the too-recent warning.
        /// </summary>
        private const int MAX_LISTED_DATA_INTERFACES = 5;
        private static readonly Logger _logger = LoggerProvider.GetLogger("DataInterfaceUpdateHelper");

        public static void PerformDataInterfacesUpdate(IWin32Window window, Func<IEnumerable<IDataInterface>, IBackgroundWorker> workerGetter, DataInterfacesUpdateEventArgs eventArgs)
        {
            // This method only warns about too-recent interfaces and leaves DataInterfacesToUpdate
            // untouched; the flow continues after the warning.
            if (eventArgs.DataInterfacesTooRecent.Any())
            {
                LantariaMessageBox.ShowWarning(window, string.Format(Resources.DataInterface_TooRecent, eventArgs.DataInterfacesTooRecent.Select(d => d.DisplayName).JoinWithAndXMore(MAX_LISTED_DATA_INTERFACES)));
            }

            IEnumerable<IDataInterface> dataInterfaces = eventArgs.DataInterfacesToUpdate;
            if (!dataInterfaces.Any())
            {
                return;
            }
            int numberOfDataInterfaces = dataInterfaces.Count();
            // No skips the backup and goes straight to the update; Cancel returns before any
            // update and sets eventArgs.Cancel for the caller.
            switch (LantariaMessageBox.ShowQuestionYesNoCancel(window, string.Format(Resources.DataInterfaceUpdateBackupMessageBoxText, numberOfDataInterfaces)))
            {
                case DialogResult.Cancel:
                    eventArgs.Cancel = true;
                    return;
                case DialogResult.Yes:
                    BackupDataInterface(window, dataInterfaces);
                    break;
            }

            // Update selected data interfaces
            SplashScreenManager.ShowDefaultWaitForm(string.Empty, "Loading");
            // Declared outside the try so the worker stays in scope after the finally; the wait
            // form closes even if the getter throws or returns null.
            IBackgroundWorker backgroundWorker;
            try
            {
                backgroundWorker = workerGetter.Invoke(dataInterfaces);
                if (backgroundWorker is null)
                {
                    throw new NotSupportedException("Background worker should always exist.");
                }
            }
            finally
            {
                SplashScreenManager.CloseDefaultSplashScreen();
            }
            // ShowDialog blocks until the form closes, which autoCloseOnCompletion brings about
            // when the worker finishes; only then is the cancel state read.
            BackgroundWorkerVerboseProgressForm form = new BackgroundWorkerVerboseProgressForm(backgroundWorker, autoCloseOnCompletion: true);
            form.ShowDialog(window);

            eventArgs.Cancel = form.BackgroundWorkerCancelled;
        }

        private static void BackupDataInterface(IWin32Window window, IEnumerable<IDataInterface> dataInterfaces)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            // Each dismissal of the folder dialog asks for confirmation: No reopens the dialog,
            // while Yes skips only the backup, and the update still proceeds.
            while (folderBrowserDialog.ShowDialog() != DialogResult.OK)
            {
                // Ask for cancel when user decide to cancel the selection for folder to backup data
                if (LantariaMessageBox.ShowQuestionYesNo(window, Resources.DataInterfaceUpdateBackupConfirmCancelText) == DialogResult.Yes)
                {
                    return;
                }
            }

            // Backup data interface databases
            foreach (IDataInterface dataInterface in dataInterfaces)
            {
                // A failed copy is logged and reported to the user and the loop goes on, so one
                // bad file does not stop the other backups.
                try
                {
                    string targetFolderPath = folderBrowserDialog.SelectedPath;

                    // Format new file name
                    string dataInterfaceDatabasePath = dataInterface.Identifier.ToString();
                    // Identifier is used as the source file path; a path ending in sales.db gives
                    // the stem sales and a target named like sales_yyyyMMdd_HHmmss.db.
                    string backUpFileName = Path.GetFileNameWithoutExtension(dataInterfaceDatabasePath);

                    // Combine backup file path
                    string finalBackUpFilePath = Path.Combine(targetFolderPath, $"{backUpFileName}_{DateTime.Now:yyyyMMdd_HHmmss}.db");

                    // Avoid duplicate file names and create the file path accordingly
                    if (File.Exists(finalBackUpFilePath))
                    {
                        // Tries the suffixes (1), (2) and so on until a free name is found; the
                        // timestamp is taken afresh on each attempt.
                        int duplicationIndex = 1;
                        do
                        {
                            finalBackUpFilePath = Path.Combine(targetFolderPath, $"{backUpFileName}_{DateTime.Now:yyyyMMdd_HHmmss}({duplicationIndex++}).db");
                        } while (File.Exists(finalBackUpFilePath));
                    }

                    File.Copy(dataInterfaceDatabasePath, finalBackUpFilePath);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Unable to backup the data file of {DataInterface} due to {Exception}", dataInterface.DisplayName, ex.Message);
                    LantariaMessageBox.ShowWarning(window, $"The data file of {dataInterface.DisplayName} could not be backed up: {ex.Message}");
                }
            }
        }
    }
}
