/*
 * Fills a new data repository with generated data. It loads a configuration from a file source,
 * creates the repository and writes the configuration into it, then writes one generated item per
 * entity and logging interval across a time span starting at a given date. RunAsync marks the
 * worker busy and starts DoWork through MonitoredTask, and DoWork runs the steps in order,
 * reporting each through ProgressChanged. Cancellation is a flag set by CancelAsync and polled
 * before every generated item. Whatever the outcome, the finally block in DoWork clears IsBusy and
 * raises RunWorkerCompleted once with success, cancellation or the error message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.DataRepository.Tools
{
    using Resources = ch.AlraBex.Lantaria.DataRepository.Tools.Properties.Resources;
    public class GeneratorBackgroundWorker : IBackgroundWorker
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("Lantaria.DataRepository.Tools.GeneratorBackgroundWorker");

        /// <summary>
        /// Created anew by each RunAsync call; CancelAsync, CancellationPending and the generation
        /// loop all read the current one.
        /// </summary>
        private CancellationTokenSource         m_cancellationTokenSource;
        private readonly FileConfigurationSource          m_fileConfonfigurationSource;
        /// <summary>
        /// When false, entities in the System data domain are left out of generation;
        /// m_includeDeviceData does the same for the Device domain.
        /// </summary>
        private readonly bool                   m_includeSystemData;
        private readonly bool                   m_includeDeviceData;
        private readonly IDataRepositoryIdentifier m_dataRepositoryIdentifier;
        /// <summary>
        /// Stored in UTC; generated timestamps are offsets from it.
        /// </summary>
        private readonly DateTime               m_startDate;
        /// <summary>
        /// Length of the generated period; each entity gets items until its running offset reaches
        /// this value.
        /// </summary>
        private readonly TimeSpan               m_timeSpan;
        private readonly TimeSpan               m_staticDataLoggingFrequency;
        private readonly TimeSpan               m_dynamicDataLoggingFrequency;
 
        /// <summary>
        /// Raised when a progress has been done.
        /// </summary>
        public event EventHandler<VerboseProgressChangedEventArgs> ProgressChanged;

        /// <summary>
        /// Raised when the backgroud worker completed
        /// </summary>
        public event EventHandler<CompletionProgressChangedEventArgs> RunWorkerCompleted;

        /// <summary>
        /// Raised when some information were generated
        /// </summary>
        public event EventHandler<string> InformationGenerated;

        public bool IsBusy { get; private set; }

        /// <summary>
        /// False before the first run, since no token source exists yet.
        /// </summary>
        public bool CancellationPending => m_cancellationTokenSource != null && m_cancellationTokenSource.IsCancellationRequested;

        /// <summary>
        /// Progress is reported by messages only; every progress event carries 0 as its percentage.
        /// </summary>
        public bool IsProgressDeterminate => false;

        /// <summary>
        /// The public constructor always targets a database repository and never includes device
        /// data.
        /// </summary>
        public GeneratorBackgroundWorker(FileConfigurationSource configuration, string outputRepository, bool includeSystemData, DateTime startDate, TimeSpan timeSpan, TimeSpan staticDataLoggingFrequency, TimeSpan dynamicDataLoggingFrequency) 
            : this(configuration, outputRepository, DatabaseDataRepositoryIdentifier.DataRepositoryType, includeSystemData, false, startDate, timeSpan, staticDataLoggingFrequency, dynamicDataLoggingFrequency)
        {
        }

        private GeneratorBackgroundWorker(FileConfigurationSource configuration, string outputRepository, DataRepositoryType outputDataRepositoryType, bool includeSystemData, bool includeDeviceData, 
            DateTime startDate, TimeSpan timeSpan, TimeSpan staticDataStaticDataLoggingFrequency, TimeSpan dynamicDataLoggingFrequency)
        {
            m_fileConfonfigurationSource  = configuration;
            m_includeSystemData           = includeSystemData;
            m_includeDeviceData           = includeDeviceData;

            // Only database and Hda repository types are accepted. The outputRepository value is
            // passed to the database identifier twice, and any other type throws
            // NotSupportedException.
            if (outputDataRepositoryType.Equals(DatabaseDataRepositoryIdentifier.DataRepositoryType))
            {
                m_dataRepositoryIdentifier = new DatabaseDataRepositoryIdentifier(false, outputRepository, outputRepository);
            }
            else if(outputDataRepositoryType.Equals(Hda.HdaDataRepositoryIdentifier.DataRepositoryType))
            {
                m_dataRepositoryIdentifier = new Hda.HdaDataRepositoryIdentifier(outputRepository);
            }
            else
            {
                throw new NotSupportedException($"Unsupported data repository type: {outputDataRepositoryType}");
            }
         
            m_startDate                   = startDate.ToUniversalTime();
            m_timeSpan                    = timeSpan;
            m_staticDataLoggingFrequency  = staticDataStaticDataLoggingFrequency;
            m_dynamicDataLoggingFrequency = dynamicDataLoggingFrequency;
        }

        /// <summary>
        /// Start the background work.
        /// </summary>
        public async Task RunAsync()
        {
            // IsBusy is reset only in the finally block of DoWork, so a second RunAsync is refused
            // until the first run has finished.
            if (IsBusy) throw new InvalidOperationException("The background worker is already running.");

            IsBusy = true;
            m_cancellationTokenSource = new CancellationTokenSource();

            await MonitoredTask.ExecuteTask(DoWork, m_cancellationTokenSource.Token, "GeneratorBackgroundWorker.DoWork");
        }

        public async Task CancelAsync()
        {
            // Cancel and return immediately, don't wait.
            m_cancellationTokenSource.Cancel();
            // A Cancelling progress message is raised right away, before the work has actually
            // stopped; Task.Delay(0) returns an already completed task.
            NotifyProgressChanged("", Resources.Cancelling);
            await Task.Delay(0);
        }
        
        public void Dispose()
        {
        }

        private void DoWork()
        {
            Exception exception = null;

            try
            {
                // Step1: Load configuration file
                NotifySubTaskStarted(Resources.SubTask_OpeningConfigurationFile);
                // The configuration must be a LantariaConfiguration; a null or other type ends the
                // run with an error. Its status is set to Active before it is written into the
                // repository.
                var configuration = m_fileConfonfigurationSource.Open(ConfigurationStatus.Current) as LantariaConfiguration;
                if (configuration == null) throw new ApplicationException("Unable to obtain configuration object.");
                configuration.Status = ConfigurationStatus.Active;
                NotifySubTaskFinished(Resources.SubTask_OpeningConfigurationFile);

                // Step4: Create and initialize data repository
                NotifySubTaskStarted(Resources.SubTask_CreatingDataRepository);
                var dataRepository = DataRepositoryProvider.CreateDataRepository(m_dataRepositoryIdentifier, null);
                NotifySubTaskFinished(Resources.SubTask_CreatingDataRepository);

                // Step5: Write configuration
                NotifySubTaskStarted(Resources.SubTask_WritingConfiguration);
                dataRepository.ConfigurationAccess.GetWriter().WriteConfiguration(configuration);
                NotifySubTaskFinished(Resources.SubTask_WritingConfiguration);

                // Step6: Write data
                NotifySubTaskStarted(Resources.SubTask_WritingData);
                var allDataEntities = new List<IDataEntity>();
                // Entities come from the hardware view, and inactive ones and dependent entities
                // are then dropped.
                configuration.GetDataEntities(ConfigurationView.Hardware, allDataEntities);
                allDataEntities = allDataEntities.Where(e => e.IsActive && !(e is IDependantDataEntity)).ToList();

                // Static data is written before dynamic data because dynamic entities inherit
                // their static counterparts' values. A true result means cancellation, whose event
                // the finally block raises.
                if (GenerateData(dataRepository, allDataEntities.OfType<IStaticDataEntity>(), m_startDate, m_staticDataLoggingFrequency)) return;
                // The dynamic pass uses its own logging frequency but the same start date and time
                // span as the static pass.
                if (GenerateData(dataRepository, allDataEntities.OfType<IDynamicDataEntity>(), m_startDate, m_dynamicDataLoggingFrequency)) return;
                NotifySubTaskFinished(Resources.SubTask_WritingData);
            }
            catch (Exception exc)
            {
                // Log exception were it is really making sense to do so
                _logger.Error(exc);
                // The exception is kept so the finally block reports it instead of completion or
                // cancellation; DoWork itself does not rethrow it.
                exception = exc;
            }
            finally
            {
                // Errors take precedence, so a run that failed after cancellation was requested is
                // reported as an error, not as cancelled.
                IsBusy = false;

                // Raise the appropriate completion event when done
                if (exception != null)
                {
                    _logger.Error(exception);
                    NotifyRunWorkerError(exception.Message);
                }
                else if (m_cancellationTokenSource.IsCancellationRequested)
                {
                    NotifyRunWorkerCancelled();
                }
                else
                {
                    NotifyRunWorkerCompleted();
                }
            }
        }

        /// <summary>
        /// Writes generated items for the given entities through one data writer. It returns true
        /// if cancellation stopped it and false when all entities were written. Entities are
        /// grouped by the package identifier of their generator and written in ascending generator
        /// priority within each group.
        /// </summary>
        private bool GenerateData(IDataRepository dataRepository, IEnumerable<IDataEntity> dataEntities, DateTime startTime, TimeSpan loggingFrequency)
        {
            const int NotificationNumberOfItems = 10000;

            if (!m_includeSystemData)
            {
                // Each filter is materialized at once. If neither flag applies, the caller's
                // lazily filtered sequence is used as is.
                dataEntities = dataEntities.Where(e => !e.DataDomain.Equals(DataDomain.System)).ToList();
            }
            if (!m_includeDeviceData)
            {
                dataEntities = dataEntities.Where(e => !e.DataDomain.Equals(DataDomain.Device)).ToList();
            }
        
            // Create mapping from entities to item generators
            var itemGeneratorByEntity = new Dictionary<IDataEntity, IDataItemGenerator>();
            foreach (var entity in dataEntities)
            {
                // Each entity needs a compatible registered generator, because the grouping below
                // reads PackageIdentifier from it. An entity listed twice makes Add throw
                // ArgumentException.
                itemGeneratorByEntity.Add(entity, DataItemGeneratorProvider.GetDataItemGenerator(entity));
            }

            // Progress is reported every NotificationNumberOfItems times the interval in seconds;
            // a 1 s interval gives every 10000 items and 0.5 s every 5000. The interval must be at
            // least 0.1 ms, or the rate truncates to 0 and the modulo below throws
            // DivideByZeroException.
            var notificationRate = (int)(NotificationNumberOfItems * loggingFrequency.TotalSeconds);

            // The writer is disposed when the passes finish and also when cancellation returns
            // from inside the loops.
            using (var dataWriter = dataRepository.DataAccess.GetWriter(false))
            {
                foreach (var itemGeneratorByEntityGroupByPackage in itemGeneratorByEntity.GroupBy(kvp => kvp.Value.PackageIdentifier))
                {
                    // Write the data by data type (static, dynamic) and priority.
                    // Static data entities must be written before the dynamic data entities as the static 
                    // data is inherited by its dynamic counterpart. A value overserver increments its counters upon
                    // each DataSaved notification, if the dynamic data entity writes first it will miss
                    // count its related static data value. Related test methods:
                    // DataSampleTest.GetValuesCount2, DataSampleTest.GetValuesByIndex1
                    foreach (var generatorEntry in itemGeneratorByEntityGroupByPackage.OrderBy(g => g.Value.Priority))
                    {
                        // Counts items for this entity only. The count feeds the progress text,
                        // which is sent once with 0 before generation, periodically during it and
                        // once more with the final count.
                        var currentNumberOfItems = 0;
                        NotifyProgressChanged(Resources.SubTask_WritingData,
                            string.Format(Resources.WritingDataProgress, generatorEntry.Key.Package.Name,
                                currentNumberOfItems, generatorEntry.Key.DataType.ToLocalizedString(),
                                generatorEntry.Key.Name));
                        var currentDataEntity = generatorEntry.Key;
                        var currentGenerator = generatorEntry.Value;
                        var currentLocalTime = TimeSpan.Zero;
                        // The offset is advanced before each item, so the first timestamp is one
                        // interval after the start and the last reaches or passes the span. For a
                        // 10 s span and a 3 s interval, items fall at 3, 6, 9 and 12 s.
                        while (currentLocalTime < m_timeSpan)
                        {
                            // Checked before every item, so cancellation takes effect within one
                            // item.
                            if (m_cancellationTokenSource.IsCancellationRequested)
                            {
                                return true;
                            }

                            currentLocalTime += loggingFrequency;
                            var dataItem = currentGenerator.GenerateDataItem(currentDataEntity, startTime + currentLocalTime);
                            dataWriter.Write(dataItem);

                            currentNumberOfItems++;
                            if ((currentNumberOfItems % notificationRate) == 0)
                            {
                                NotifyProgressChanged(Resources.SubTask_WritingData,
                                    string.Format(Resources.WritingDataProgress, generatorEntry.Key.Package.Name,
                                        currentNumberOfItems, generatorEntry.Key.DataType.ToLocalizedString(),
                                        generatorEntry.Key.Name), true);
                            }
                        }

                        NotifyProgressChanged(Resources.SubTask_WritingData,
                            string.Format(Resources.WritingDataProgress, generatorEntry.Key.Package.Name,
                                currentNumberOfItems, generatorEntry.Key.DataType.ToLocalizedString(), generatorEntry.Key.Name),
                            true);
                    }
                }
            }

            return false;
        }
        
        private void NotifySubTaskStarted(string subTask)
        {
            NotifyProgressChanged(subTask, subTask + ": " + Resources.SubTask_Started);
        }
        private void NotifySubTaskFinished(string subTask)
        {
            NotifyProgressChanged(subTask, subTask + ": " + Resources.SubTask_Finished);
        }

        /// <summary>
        /// isVerboseMessageUpdate is true only for the per-entity counts sent during and after
        /// generation.
        /// </summary>
        private void NotifyProgressChanged(string subTask, string verboseMessage, bool isVerboseMessageUpdate = false)
        {
            ProgressChanged?.Invoke(this, new VerboseProgressChangedEventArgs(0, subTask, verboseMessage, isVerboseMessageUpdate));
        }

        /// <summary>
        /// Completion events differ only in their arguments: a null message means success, a null
        /// message with the cancelled flag means cancellation, and a message means failure.
        /// </summary>
        private void NotifyRunWorkerCompleted()
        {
            RunWorkerCompleted?.Invoke(this, new CompletionProgressChangedEventArgs(null));
        }

        private void NotifyRunWorkerCancelled()
        {
            RunWorkerCompleted?.Invoke(this, new CompletionProgressChangedEventArgs(null, true));
        }

        private void NotifyRunWorkerError(string errorMessage)
        {
            RunWorkerCompleted?.Invoke(this, new CompletionProgressChangedEventArgs(errorMessage));
        }
    }
}
