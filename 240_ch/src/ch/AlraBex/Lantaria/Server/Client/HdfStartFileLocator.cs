/*
 * Works out which historical data file the server starts from. With no command-line arguments, it
 * shows an open-file dialog and keeps showing it until the user picks a path of acceptable length;
 * cancelling the dialog asks the environment to exit instead. With arguments, it parses the
 * command line and returns the absolute path of the configured file, or shows the collected parse
 * errors and returns null. LaunchServer in MainShellViewModel treats a null or empty result as a
 * failed start.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using ch.AlraBex.Lantaria.Server.Client.Properties;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Common.Utils;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;

namespace ch.AlraBex.Lantaria.Server.Client
{
    using Resources = ch.AlraBex.Lantaria.Server.Client.Properties.Resources;
    /// <summary>
    /// Concrete implementation of <see cref="IHdfStartFileLocator"/>
    /// </summary>
    public class HdfStartFileLocator : IHdfStartFileLocator
    {
        /// <summary>
        /// Inclusive upper bound on the length of a path picked in the dialog. A 174-character path
        /// is accepted, while a 175-character one shows the error box and reopens the dialog.
        /// </summary>
        private const int MaxPathLength = 174;

        private readonly IDialogService _dialogService;
        private readonly IApplicationEnvironmentService _applicationEnvironmentService;

        /// <summary>
        /// Initializes a new instance of the <see cref="HdfStartFileLocator"/> class.
        /// </summary>
        public HdfStartFileLocator(IDialogService dialogService, IApplicationEnvironmentService applicationEnvironmentService)
        {
            _dialogService = dialogService ?? throw new ArgumentNullException(nameof(dialogService));
            _applicationEnvironmentService = applicationEnvironmentService ?? throw new ArgumentNullException(nameof(applicationEnvironmentService));
        }

        /// <inheritdoc />
        public string? GetHdfStartFileName()
        {
            // Element zero of GetCommandLineArgs is the program path, so a length of 1 means the
            // user passed no arguments and must choose the file interactively.
            if (Environment.GetCommandLineArgs().Length == 1)
            {
                string? filePath;

                // The loop ends only through the break after an acceptable path, or through the
                // return after a cancelled dialog.
                while (true)
                {
                    OpenFileDialogSettings dialogSettings = new()
                    {
                        Filter = "Historical data Folder(*.vshdf)|*.vshdf",
                        DefaultExt = ".vshdf",
                        InitialDirectory = @"C:\CymeDor Data\"
                    };

                    // Any result other than true, including null, counts as a cancel.
                    if (_dialogService.ShowOpenFileDialog(dialogSettings) == true)
                    {
                        filePath = dialogSettings.FileName;
                    }
                    else
                    {
                        // The null return still gives the caller a defined result if the exit call
                        // comes back.
                        _applicationEnvironmentService.EnvironmentExit(0);
                        return null;
                    }

                    if (filePath.Length <= MaxPathLength)
                    {
                        break;
                    }

                    // The limit is formatted into the message so the user sees the allowed length,
                    // and the loop then reopens the dialog.
                    _dialogService.ShowMessageBox(
                        string.Format(
                            Resources.Error_PathTooLongMessage,
                            MaxPathLength),
                        "Error",
                        MessageBoxButton.OK,
                        MessageBoxImage.Error,
                        MessageBoxResult.None);
                }

                return filePath;
            }

            // Only a successful parse yields a file. Failure falls through to the error report
            // below.
            if (ServerCommandLineParser.TryParseCommandLine())
            {
                return SanitizeServerFile(ServerCommandLineParser.ConfigurationFile);
            }

            // Parser errors are joined one per line. If the parser recorded none, a generic
            // command-line error text is shown instead.
            var message = ServerCommandLineParser.ErrorMessages.Any()
                ? ServerCommandLineParser.ErrorMessages
                    .Aggregate(
                        new StringBuilder(),
                        (builder, error) => builder.AppendLine(error)).ToString()
                : Resources.CommandLineError;

            _dialogService.ShowErrorBox(
                message,
                Resources.CommandLineErrorTitle);

            return null;
        }

        /// <summary>
        /// FileInfo.FullName resolves a relative path against the current directory, so
        /// "data\x.vshdf" becomes an absolute path. Unlike the dialog path, this one gets no length
        /// check here.
        /// </summary>
        private string SanitizeServerFile(string configurationFile)
        {
            var file = new FileInfo(configurationFile);

            return file.FullName;
        }
    }
}
