/*
 * Runs CSV validation or import on one BackgroundWorker, which reports progress and supports
 * cancellation. Each Async method attaches its own DoWork handler, the progress relay and its
 * completion handler, then starts the worker. The matching completion handler detaches all three,
 * so the next operation on the same worker runs only its own work. Subclasses supply the Reader,
 * implement ValidateAndLoadFile and ImportLoadedElements, and can use ReadLine and IsCancelled to
 * read rows and stop early.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Csv;

namespace ch.AlraBex.Lantaria.Common.Configuration.ImportExport
{
    public abstract class ConfigurationCsvImporter : IDisposable
    {
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        public event EventHandler<EventArgs<RunWorkerCompletedEventArgs>> ValidationCompleted;
        public event EventHandler<EventArgs<RunWorkerCompletedEventArgs>> ImportCompleted;
        protected bool DuplicatesExistingNodes { get; }

        /// <summary>
        /// Cancellation is cooperative: subclass loops must poll this flag and return, and the
        /// DoWork handler then marks the run as cancelled.
        /// </summary>
        protected bool IsCancelled => _backgroundWorker.CancellationPending;

        /// <summary>
        /// Exposes the live list that validation fills on the worker thread; it is emptied when
        /// each validation starts, so read it once ValidationCompleted has been raised.
        /// </summary>
        public IEnumerable<CsvResultInfo> ValidationResults => _results;

        private readonly List<CsvResultInfo> _results = new List<CsvResultInfo>();
        private readonly BackgroundWorker _backgroundWorker;
        protected abstract CsvWithDefinitionReader Reader { get; }

        protected ConfigurationCsvImporter(bool duplicatesExistingNodes)
        {
            DuplicatesExistingNodes = duplicatesExistingNodes;
            _backgroundWorker = new BackgroundWorker
            {
                WorkerSupportsCancellation = true,
                WorkerReportsProgress = true,
            };
        }

        /// <summary>
        /// Start this only after the previous operation's completion event has fired;
        /// RunWorkerAsync throws InvalidOperationException while the worker is busy.
        /// </summary>
        public void ValidateFileAsync(CancellationToken cancellationToken)
        {
            // Cancelling the token calls CancelAsync on the worker, which only sets
            // CancellationPending.
            cancellationToken.Register(OnCancellationTokenCancelled);

            _backgroundWorker.DoWork += OnBackgroundWorkerDoValidation;
            _backgroundWorker.ProgressChanged += OnBackgroundWorkerProgressChanged;
            _backgroundWorker.RunWorkerCompleted += OnBackgroundWorkerRunValidationCompleted;

            _backgroundWorker.RunWorkerAsync();
        }

        public void ImportFileAsync(CancellationToken cancellationToken)
        {
            cancellationToken.Register(OnCancellationTokenCancelled);

            _backgroundWorker.DoWork += OnBackgroundWorkerDoImport;
            _backgroundWorker.ProgressChanged += OnBackgroundWorkerProgressChanged;
            _backgroundWorker.RunWorkerCompleted += OnBackgroundWorkerRunImportCompleted;

            _backgroundWorker.RunWorkerAsync();
        }

        public virtual void Dispose()
            => _backgroundWorker?.Dispose();

        protected abstract void ValidateAndLoadFile(List<CsvResultInfo> results);

        protected abstract void ImportLoadedElements();

        /// <summary>
        /// Reads one row into a local list and copies its messages into results in the finally
        /// block. Messages from a row that made Read throw are therefore kept before the exception
        /// reaches the worker.
        /// </summary>
        protected bool ReadLine(List<CsvResultInfo> results)
        {
            var lineResults = new List<CsvResultInfo>();
            bool lineRead;
            try
            {
                lineRead = Reader.Read(lineResults);
            }
            finally
            {
                results.AddRange(lineResults);
            }

            NotifyProgressChanged((int)Math.Round((double)Reader.CurrentLineNumber / Reader.LineCount * 100));
            return lineRead;
        }

        /// <summary>
        /// ReportProgress works because WorkerReportsProgress is set in the constructor. The event
        /// reaches subscribers through OnBackgroundWorkerProgressChanged.
        /// </summary>
        protected void NotifyProgressChanged(int progressionPercentage)
            => _backgroundWorker.ReportProgress(progressionPercentage);

        private void OnCancellationTokenCancelled()
        {
            if (_backgroundWorker != null && _backgroundWorker.WorkerSupportsCancellation)
            {
                _backgroundWorker.CancelAsync();
            }
        }

        private void OnBackgroundWorkerDoValidation(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            // Clearing first keeps a second validation run from adding to the messages of the
            // previous one.
            _results.Clear();
            ValidateAndLoadFile(_results);
            if (_backgroundWorker.CancellationPending)
            {
                // Setting Cancel makes RunWorkerCompletedEventArgs.Cancelled true for the
                // completion subscribers.
                doWorkEventArgs.Cancel = true;
            }
        }

        private void OnBackgroundWorkerDoImport(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            ImportLoadedElements();
            if (_backgroundWorker.CancellationPending)
            {
                doWorkEventArgs.Cancel = true;
            }
        }

        private void OnBackgroundWorkerProgressChanged(object sender, ProgressChangedEventArgs progressChangedEventArgs)
            => ProgressChanged?.Invoke(this, progressChangedEventArgs);

        private void OnBackgroundWorkerRunValidationCompleted(object sender, RunWorkerCompletedEventArgs runWorkerCompletedEventArgs)
        {
            try
            {
                ValidationCompleted?.Invoke(this, new EventArgs<RunWorkerCompletedEventArgs>(runWorkerCompletedEventArgs));
            }
            finally
            {
                // Detaching in finally means that even a throwing subscriber cannot leave the
                // validation handlers attached, which would run again with a later import.
                _backgroundWorker.DoWork -= OnBackgroundWorkerDoValidation;
                _backgroundWorker.ProgressChanged -= OnBackgroundWorkerProgressChanged;
                _backgroundWorker.RunWorkerCompleted -= OnBackgroundWorkerRunValidationCompleted;
            }
        }

        private void OnBackgroundWorkerRunImportCompleted(object sender, RunWorkerCompletedEventArgs runWorkerCompletedEventArgs)
        {
            try
            {
                ImportCompleted?.Invoke(this, new EventArgs<RunWorkerCompletedEventArgs>(runWorkerCompletedEventArgs));
            }
            finally
            {
                _backgroundWorker.DoWork -= OnBackgroundWorkerDoImport;
                _backgroundWorker.ProgressChanged -= OnBackgroundWorkerProgressChanged;
                _backgroundWorker.RunWorkerCompleted -= OnBackgroundWorkerRunImportCompleted;
            }
        }
    }
}
