/*
 * Presents the server's data management job executions as a bindable list, keeps it current, and
 * lets the user export or prune it. The constructor resolves services from the Prism provider and
 * registers a wrapper creator for each job type. It then copies the manager's existing executions
 * into ServerJobExecutions and subscribes to both manager collections, so later additions arrive
 * through the change handlers. Entries whose execution stopped more than seven days ago are
 * dropped at construction and whenever either manager collection reports new items. Reads and
 * changes of ServerJobExecutions here are made while holding the collection's SyncRoot lock.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Data;
using ch.AlraBex.Lantaria.Server.Client.UI.Converters;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.Server.Client.UI.Properties;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Service;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs.Settings;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Server.Client.UI
{
    using Resources = ch.AlraBex.Lantaria.Server.Client.UI.Properties.Resources;
    public class DataManagementJobViewModel : LantariaViewModel
    {
        #region fields
        private readonly IDialogService _dialogService;
        private readonly IApplicationEnvironmentService _applicationEnvironmentService;
        /// <summary>
        /// Maps a job type to a creator of its information wrapper. It is empty until
        /// RegisterFactoryJobInformation runs, so that call must come before any Instantiate.
        /// </summary>
        private readonly GenericFactory<DataManagementJobTypeDefinition, IDataManagementJobInformation> _jobInformationFactory = new();
        #endregion

        #region Events
        /// <summary>
        /// Raised once for each export that gets past the save dialog, with true when the file was
        /// written without an exception. It is raised from inside the export task lambda, not
        /// through the dispatcher.
        /// </summary>
        public event EventHandler<bool> ExportDataManagementInformationDone;
        #endregion

        #region Properties
        public string Title => Resources.JobModuleTitle;

        public PropertyChangedAwareObservableCollection<IDataManagementJobInformation> ServerJobExecutions
        {
            get => GetValue<PropertyChangedAwareObservableCollection<IDataManagementJobInformation>>();
            set => SetValue(value);
        }

        public DelegateCommand ExportCommand
        {
            get => GetValue<DelegateCommand>();
            set => SetValue(value);
        }

        public DelegateCommand ClearCommand
        {
            get => GetValue<DelegateCommand>();
            set => SetValue(value);
        }
        #endregion
        #region ctor
        public DataManagementJobViewModel()
        {
            var serverManager = ((ch.AlraBex.Lantaria.Service.IServiceProvider)PrismServiceProvider.Instance).GetService<IDataManagementManager>();
            _dialogService = ((ch.AlraBex.Lantaria.Service.IServiceProvider)PrismServiceProvider.Instance).GetService<IDialogService>();
            _applicationEnvironmentService = ((ch.AlraBex.Lantaria.Service.IServiceProvider)PrismServiceProvider.Instance).GetService<IApplicationEnvironmentService>();

            // Must run before the copy below, because Instantiate needs the creators to be
            // registered already.
            RegisterFactoryJobInformation();

            // Holding the manager collection's SyncRoot while subscribing and copying means an
            // execution added by code that takes the same lock lands either in the copy or in the
            // handler, never in both or neither.
            lock (((System.Collections.ICollection)serverManager.DataManagementJobExecutions).SyncRoot)
            {
                ServerJobExecutions = new PropertyChangedAwareObservableCollection<IDataManagementJobInformation>();
                // WPF binding takes this lock when it reads the collection, so the handlers can
                // change it from other threads as long as they lock the same object.
                BindingOperations.EnableCollectionSynchronization(ServerJobExecutions, ((System.Collections.ICollection)ServerJobExecutions).SyncRoot);
                serverManager.DataManagementJobExecutions.CollectionChanged += OnDataManagementJobsExecutionsCollectionChanged;
                serverManager.DataManagementJobExecutions.ForEach(e =>
                {
                    ServerJobExecutions.Add(_jobInformationFactory.Instantiate(e.JobType, e));
                });
            }

            // Only the pruning side effect matters for this collection; its items are never
            // copied.
            lock (((System.Collections.ICollection)serverManager.DataManagementJobs).SyncRoot)
            {
                serverManager.DataManagementJobs.CollectionChanged += OnDataManagementJobsCollectionChanged;
            }

            // Called outside any lock here, because RemoveTooOldInformation takes the lock itself.
            RemoveTooOldInformation();
            ExportCommand = new DelegateCommand(Export);
            ClearCommand = new DelegateCommand(Clear);
        }


        private void Export()
        {
            var settings = new SaveFileDialogSettings
            {
                DefaultExt = ".csv",
                Filter = "CSV documents (.csv)|*.csv"
            };
            // The dialog result is a nullable bool, and only an explicit true proceeds, so
            // cancelling or closing the dialog does nothing.
            if (_dialogService.ShowSaveFileDialog(settings) == true)
            {
                IDataManagementJobInformation[] serverJobs;
                // The snapshot is taken under the lock so the export task writes a fixed array
                // while the live collection may keep changing.
                lock (ServerJobExecutions.SyncRoot)
                {
                    serverJobs = ServerJobExecutions.ToArray();
                }

                MonitoredTask.ExecuteTask(() =>
                {
                    var errorOccurred = false;
                    try
                    {
                        // FileMode.Create truncates any existing file with the chosen name, and
                        // FileShare.None keeps others from opening it during the write.
                        using (var fileStream = new FileStream(settings.FileName!, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                        {
                            using (var writer = new StreamWriter(fileStream, Encoding.UTF8))
                            {
                                writer.WriteLine("Queued Since,Start,Stop,Duration,Type,Status,From,To,Additional Information");
                                var utcToAdaptedTimeZoneConverter = new UtcToServerTimeConverterEmptyIfDefault();
                                var timeSpanConverter = new TimespanConverterEmptyIfZero();
                                foreach (var jobInformation in serverJobs)
                                {
                                    // Each field is wrapped in single quotes and separated by
                                    // commas, in the same order as the header. The converters are
                                    // called with no target type, parameter or culture.
                                    writer.WriteLine($"'{utcToAdaptedTimeZoneConverter.Convert(jobInformation.QueuedSince, null, null, null)}'," +
                                                     $"'{utcToAdaptedTimeZoneConverter.Convert(jobInformation.ExecutionStart, null, null, null)}'," +
                                                     $"'{utcToAdaptedTimeZoneConverter.Convert(jobInformation.ExecutionStop, null, null, null)}'," +
                                                     $"'{timeSpanConverter.Convert(jobInformation.ExecutionDuration!, null, null, null)}'," +
                                                     $"'{jobInformation.DataManagementJobType}'," +
                                                     $"'{jobInformation.DataManagementJobStatus}'," +
                                                     $"'{utcToAdaptedTimeZoneConverter.Convert(jobInformation.JobRangeFromDateTime, null, null, null)}'," +
                                                     $"'{utcToAdaptedTimeZoneConverter.Convert(jobInformation.JobRangeToDateTime, null, null, null)}'," +
                                                     $"'{jobInformation.JobAdditionalInformations}'");
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // The error box is shown through DispatcherInvoke because this code runs
                        // inside the task lambda.
                        _applicationEnvironmentService.DispatcherInvoke(() =>
                        {
                            _dialogService.ShowMessageBox("Error whilst trying to save the information to a csv file:\r\n" +
                                                          e.Message, "Export data management job information", icon: MessageBoxImage.Error);
                        });
                        errorOccurred = true;
                    }
                    finally
                    {
                        // This sits in finally so listeners hear about both outcomes.
                        // errorOccurred is set only after an exception, so a successful write is
                        // reported as true.
                        ExportDataManagementInformationDone?.Invoke(this, !errorOccurred);
                    }
                }, "Exporting data management job information");
            }
        }

        private void Clear()
        {
            lock (ServerJobExecutions.SyncRoot)
            {
                // Removes entries with Finished, Cancelled, Error or Trashed status, so jobs in
                // any other status stay. ToArray collects the matches first, because removing
                // items while the Where query is still enumerating the collection would break that
                // enumeration.
                ServerJobExecutions.Where(j => new[] { DataManagementJobStatusDefinition.Finished, DataManagementJobStatusDefinition.Cancelled, DataManagementJobStatusDefinition.Error, DataManagementJobStatusDefinition.Trashed }.Contains(j.DataManagementJobStatus))
                    .ToArray()
                    .ForEach(j => ServerJobExecutions.Remove(j));
            }
        }

        private void OnDataManagementJobsExecutionsCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            // Only additions are mirrored. Removals, moves, replacements or resets in the manager
            // leave the view's entries in place until they age out or are cleared.
            if (args.Action == NotifyCollectionChangedAction.Add && args.NewItems != null)
            {
                lock (ServerJobExecutions.SyncRoot)
                {
                    // Pruning happens before the new items are added. Monitor locks are
                    // re-entrant, so RemoveTooOldInformation can take the same lock again from
                    // this thread.
                    RemoveTooOldInformation();
                    // OfType skips any new item that is not an IDataManagementJobExecution.
                    foreach (var job in args.NewItems.OfType<IDataManagementJobExecution>())
                    {
                        ServerJobExecutions.Add(_jobInformationFactory.Instantiate(job.JobType, job));
                    }
                }
            }
        }
        private void OnDataManagementJobsCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            // Any change that carries new items, such as an add or a replace, triggers a prune;
            // the items themselves are not used.
            if (args.NewItems != null)
            {
                RemoveTooOldInformation();
            }
        }

        private void RemoveTooOldInformation()
        {
            lock (ServerJobExecutions.SyncRoot)
            {
                // An entry is removed once its stop time is set and is earlier than seven days
                // before Now. Entries that never stopped keep the default value and stay. For
                // example, with Now at noon, an entry stopped at 11:00 seven days earlier is
                // removed, while one stopped at 13:00 on that day stays.
                ServerJobExecutions.Where(i => i.ExecutionStop != default && i.ExecutionStop < LantariaEnvironment.Instance.Now.AddDays(-7))
                    .ToArray()
                    .ForEach(i => ServerJobExecutions.Remove(i));
            }
        }
        #endregion

        #region Help Method
        /// <summary>
        /// Each creator receives the arguments passed to Instantiate after the type, which here is
        /// the single execution. It throws ArgumentException if that execution does not implement
        /// the interface for its declared type.
        /// </summary>
        private void RegisterFactoryJobInformation()
        {
            _jobInformationFactory.Register(DataManagementJobTypeDefinition.CopyDataManagementJobTypeDefinition, (definition, objects) =>
            {
                switch (objects.Length)
                {
                    // Only the copy creator checks the argument count; the purge and backup
                    // creators read objects[0] directly.
                    case 1:
                        {
                            if (objects[0] is IDataManagementCopyJobExecution cJob)
                            {
                                return new DataManagementCopyJobInformation(cJob);
                            }
                            throw new ArgumentException("Wrong job type", nameof(objects));
                        }
                    default:
                        throw new ArgumentException("Wrong number of arguments.", nameof(objects));
                }
            });
            _jobInformationFactory.Register(DataManagementJobTypeDefinition.PurgeDataManagementJobTypeDefinition, (definition, objects) =>
            {
                if (objects[0] is IDataManagementPurgeJobExecution pJob)
                {
                    return new DataManagementPurgeJobInformation(pJob);
                }
                throw new ArgumentException("Wrong job type", nameof(objects));
            });
            _jobInformationFactory.Register(DataManagementJobTypeDefinition.BackupDataManagementJobTypeDefinition, (definition, objects) =>
            {
                if (objects[0] is IDataManagementBackupJobExecution bJob)
                {
                    return new DataManagementBackupJobInformation(bJob);
                }
                throw new ArgumentException("Wrong job type", nameof(objects));
            });
        }
        #endregion
    }
}
