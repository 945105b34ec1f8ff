/*
 * Connects a data provider's scalar inputs to a math processor and times its work.
 * SetDataProviderController collects the scalar data entities named by the provider's package
 * identity and obtains a configuration subscriber for them. It also subscribes to realtime changes
 * of those entities, and OnInputDataChanged forwards each change to the subscriber. A
 * configuration change rebuilds the subscriber and the realtime subscription in the same way,
 * while archive refreshes drive the calculators held in the archive calculation information. Both
 * paths are timed with one stopwatch and report working time against running time to the shared
 * PostProcessingPerformanceMonitoring instance, which the constructor registers with and Dispose
 * unregisters from.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Data;
using ch.AlraBex.Lantaria.Common.Data.Publisher;
using ch.AlraBex.Lantaria.Common.Logging;
using ch.AlraBex.Lantaria.Common.PostProcessing;
using ch.AlraBex.Lantaria.Configuration.BasicMath;
using ch.AlraBex.Lantaria.Configuration.BasicMath.MathProcessor;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data.Archives;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data.PackageIdentities;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data.Publisher;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IHandling;
using ch.AlraBex.Lantaria.Data.BasicMath.MathProcessor;

namespace ch.AlraBex.Lantaria.BasicMath.PostProcessing
{
    /// <summary>
    /// Represents the Basic Math Processing Block Post Processing.
    /// </summary>
    /// <seealso cref="IPostProcessing" />
    internal sealed class BasicMathProcessingBlockPostProcessing : IPostProcessing
    {
        #region Fields

        /// <summary>
        /// Set by SetDataProviderController; PrepareCalculationForArchiving and
        /// OnConfigurationDataChanged read it, so that call must come first.
        /// </summary>
        private IDataProviderController _controller;
        /// <summary>
        /// Replaced on every rebuild; its MathProcessor.Elapsed value supplies the working time
        /// used for the usage percentage.
        /// </summary>
        private IConfigurationSubscriber _subscriber;
        private readonly IPerformanceCounter _performanceCounter;
        /// <summary>
        /// Reused across runs: TriggerPerformanceCounterStart restarts it and
        /// TriggerPerformanceCounterEnd reads its elapsed milliseconds.
        /// </summary>
        private Stopwatch _stopwatchForProcessing;
        /// <summary>
        /// Net count of StartCalculation calls not yet matched by StopCalculation. The subscriber
        /// is subscribed only on the step from 0 to 1 and unsubscribed only on the step from 1 to
        /// 0. Because every rebuild stops before it starts, the count stays at 0 or 1.
        /// </summary>
        private int _numberOfSubscriptions;

        /// <summary>
        /// Obtained once in SetDataProviderController and reused by OnConfigurationDataChanged when
        /// it resubscribes.
        /// </summary>
        private IDataPublisher _realtimeDataPublisher;
        /// <summary>
        /// Handle of the realtime subscription; StopCalculation disconnects it and sets it to null
        /// so it is not disconnected twice.
        /// </summary>
        private ILantariaDataChangedEventSubscriber _lantariaDataChangedEventSubscriber;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BasicMathProcessingBlockPostProcessing"/> class.
        /// </summary>
        internal BasicMathProcessingBlockPostProcessing()
        {
            this._stopwatchForProcessing = new Stopwatch();
            this._numberOfSubscriptions = 0;

            // The same instance name labels this instance's counter and the shared usage counter
            // that the first registration creates.
            string clientApplicationInstanceName = PostProcessingService.Instance.ClientApplicationInstanceName;
            this._performanceCounter = PerformanceMonitoringService.Instance.CreatePerformanceCounterInstance(BasicMathProcessingBlockPostProcessingPerformanceCounterDescription.UsagePerformanceCounterDescription.Name, clientApplicationInstanceName);
            // Registration must come before any UpdateUsageCounter call, because that call throws
            // for an unregistered instance.
            PostProcessingPerformanceMonitoring.Instance.RegisterPostProcessor(this, PerformanceMonitoringService.Instance, clientApplicationInstanceName);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the data provider controller.
        /// </summary>
        /// <param name="controller">The controller.</param>
        public void SetDataProviderController(IDataProviderController controller)
        {
            if (controller == null)
            {
                throw new ArgumentNullException(nameof(controller));
            }

            // Tears down earlier subscriptions before replacing them; on the first call the count
            // is 0, so it returns without doing anything.
            this.StopCalculation();

            // Only scalar entities are kept, see GetInputDataEntity; the list may be empty.
            List<DataEntity> inputDataEntities = this.GetInputDataEntities(controller.DataProvider.PackageIdentity);

            this._controller = controller;
            // The handler attached here makes every configuration change rebuild the subscriptions
            // through OnConfigurationDataChanged.
            this._subscriber = ConfigurationSubscriberProvider.GetSubscriber(inputDataEntities);
            this._subscriber.DataChanged += this.OnConfigurationDataChanged;

            this._realtimeDataPublisher = DataPublisherProvider.GetForRealtimeData();

            LantariaDataEntityIdentifierCollection inputDataEntityIdentifiers = LantariaDataEntityIdentifierCollection.Create(inputDataEntities.Select(entity => entity.Identifier));
            // The criteria limit notifications to the collected input identifiers, and
            // OnInputDataChanged is wrapped with CreateSynchronousDataDelegate.
            this._lantariaDataChangedEventSubscriber = this._realtimeDataPublisher.Subscribe(new DataEntityIdentifierBasedCriteria(inputDataEntityIdentifiers), DataDelegate.CreateSynchronousDataDelegate(this.OnInputDataChanged));

            // Raises the count to 1, which subscribes the new configuration subscriber.
            this.StartCalculation();
        }

        /// <summary>
        /// Prepares the calculation for archiving.
        /// </summary>
        public IArchiveCalculationInformation PrepareCalculationForArchiving()
        {
            // Reads _controller, so SetDataProviderController must have run.
            return new BasicMathProcessingBlockArchiveCalculationInformation(this._controller.GetUsedDataEntities());
        }

        /// <summary>
        /// Refreshes the cached values in archive.
        /// </summary>
        /// <param name="archiveCalculationInformation">The archive calculation information.</param>
        /// <param name="consumedData">The consumed data.</param>
        public void RefreshCachedValuesInArchive(IArchiveCalculationInformation archiveCalculationInformation, IConsumedData consumedData)
        {
            // Information from another post processor type is ignored, and nothing is timed.
            var mathProcessingBlockCalculationInfo = archiveCalculationInformation as BasicMathProcessingBlockArchiveCalculationInformation;
            if (mathProcessingBlockCalculationInfo == null)
            {
                return;
            }

            this.TriggerPerformanceCounterStart();
            // Every calculator sees every consumed element collection together with the whole
            // consumed data; with 3 collections and 2 calculators, PerformProcessing runs 6 times.
            foreach (TimeStampedDataItemCollection dataItems in consumedData.ConsumedElements)
            {
                foreach (var calculatorPair in mathProcessingBlockCalculationInfo.Calculators)
                {
                    calculatorPair.Value.PerformProcessing(dataItems, consumedData);
                }
            }

            // The working time is still read from the current subscriber's math processor, not
            // from the calculators run above.
            this.TriggerPerformanceCounterEnd();
        }

        /// <summary>
        /// Resets the caches.
        /// </summary>
        /// <param name="archiveCalculationInformation">The archive calculation information.</param>
        public void ResetCaches(IArchiveCalculationInformation archiveCalculationInformation)
        {
            BasicMathProcessingBlockArchiveCalculationInformation mathProcessingBlockCalculationInfo = archiveCalculationInformation as BasicMathProcessingBlockArchiveCalculationInformation;
            if (mathProcessingBlockCalculationInfo == null)
            {
                return;
            }

            // Resets each calculator held by this information; information of any other type is
            // ignored.
            foreach (var processor in mathProcessingBlockCalculationInfo.Calculators)
            {
                processor.Value.ResetCalculator();
            }
        }

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        public void Dispose()
        {
            // Unregistering the last post processor makes the monitor zero the shared usage
            // counter and release it.
            PostProcessingPerformanceMonitoring.Instance.UnregisterPostProcessor(this);
            this._performanceCounter.Dispose();

            // With a count of 1 this unsubscribes the configuration subscriber and disconnects the
            // realtime subscription; before SetDataProviderController the count is 0 and nothing
            // happens.
            this.StopCalculation();
        }

        /// <summary>
        /// Walks every config item of the package identity and keeps those that resolve to a scalar
        /// data entity.
        /// </summary>
        private List<DataEntity> GetInputDataEntities(IDataProviderPackageIdentity dataProviderPackageIdentity)
        {
            List<DataEntity> allInputDataEntities = new List<DataEntity>();
            foreach (var item in dataProviderPackageIdentity.ConfigItemIdentities)
            {
                DataEntity dataEntity = this.GetInputDataEntity(item);
                if (dataEntity != null)
                {
                    allInputDataEntities.Add(dataEntity);
                }
            }

            return allInputDataEntities;
        }

        private DataEntity GetInputDataEntity(IConfigItemIdentity configItemIdentity)
        {
            // Items that are not data entities, or are data entities of another kind, yield null,
            // and the caller drops them.
            DataEntity dataEntity = configItemIdentity.GetCorrespondingConfigItem() as DataEntity;
            if (dataEntity != null)
            {
                if (dataEntity is ScalarDataEntity)
                {
                    return dataEntity;
                }
            }

            return null;
        }

        private void StartCalculation()
        {
            // Pre-increment: only the step from 0 to 1 subscribes, so repeated starts do not
            // subscribe twice.
            if (++this._numberOfSubscriptions == 1)
            {
                this._subscriber.Subscribe();
            }
        }

        private void StopCalculation()
        {
            // Keeps the count from going negative when a stop arrives without a matching start.
            if (this._numberOfSubscriptions <= 0)
            {
                return;
            }

            if (--this._numberOfSubscriptions == 0)
            {
                this._subscriber.Unsubscribe();
            }

            // The realtime subscription is dropped on every counted stop, not only when the count
            // reaches zero.
            if (this._lantariaDataChangedEventSubscriber != null)
            {
                this._lantariaDataChangedEventSubscriber.Disconnect();
                this._lantariaDataChangedEventSubscriber = null;
            }
        }

        private void TriggerPerformanceCounterStart()
        {
            this._stopwatchForProcessing.Restart();
        }

        private void TriggerPerformanceCounterEnd()
        {
            // Example: a running time of 200 ms with a working time of 50 gives 50*100/200 = 25.
            long runningTimeMs = this._stopwatchForProcessing.ElapsedMilliseconds;
            long workingTimeMs = this._subscriber.MathProcessor.Elapsed;

            // A running time of zero gives 0 instead of a division by zero; integer division
            // truncates, so working 2 of 3 ms gives 66.
            this._performanceCounter.RawValue = (int)runningTimeMs == 0 ? 0 : (int)(workingTimeMs * 100 / runningTimeMs);
            // The monitor stores this percentage for this instance and keeps the shared counter at
            // the highest stored value.
            PostProcessingPerformanceMonitoring.Instance.UpdateUsageCounter(this, workingTimeMs, runningTimeMs);
        }
        #endregion

        #region EventHandling

        #region EventSubscriptions

        private void OnConfigurationDataChanged(object sender, EventArgs e)
        {
            this.StopCalculation();

            // Recomputes the input set so the new subscriber and the realtime criteria match the
            // current configuration.
            List<DataEntity> inputDataEntities = this.GetInputDataEntities(this._controller.DataProvider.PackageIdentity);

            // The new subscriber gets OnConfigurationDataChanged attached here, so later
            // configuration changes are raised as well.
            this._subscriber = ConfigurationSubscriberProvider.GetSubscriber(inputDataEntities);
            this._subscriber.DataChanged += this.OnConfigurationDataChanged;

            LantariaDataEntityIdentifierCollection inputDataEntityIdentifiers = LantariaDataEntityIdentifierCollection.Create(inputDataEntities.Select(entity => entity.Identifier));
            // Reuses the realtime publisher from SetDataProviderController with the newly built
            // identifier criteria.
            this._lantariaDataChangedEventSubscriber = this._realtimeDataPublisher.Subscribe(new DataEntityIdentifierBasedCriteria(inputDataEntityIdentifiers), DataDelegate.CreateSynchronousDataDelegate(this.OnInputDataChanged));

            this.StartCalculation();
        }

        private void OnInputDataChanged(object endpointReference, IDataItemCollection dataItemCollection)
        {
            this.TriggerPerformanceCounterStart();
            // The timed span covers only the subscriber's handling of this one change.
            this._subscriber.NotifyDataChanged(dataItemCollection);
            this.TriggerPerformanceCounterEnd();
        }
        #endregion

        #endregion
    }
}
