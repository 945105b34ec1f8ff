using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.PostProcessing;
using ch.AlraBex.Lantaria.Configuration.DurationCounters;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.DurationCounters.PostProcessing {
	public class DurationCountersProcessingBlockPostProcessing : Common.PostProcessing.PostProcessing {
		#region Fields

		private static readonly Logger _logger = LoggerProvider.GetLogger("DurationCountersProcessingBlockPostProcessing");
		private readonly IPerformanceMonitoringService _performanceMonitoringService;
		private readonly string _clientApplicationInstanceName;
		private readonly Dictionary<DurationCountersGroup, DurationCountersPersistedInfo> _persistedInfo;
		private readonly List<DurationCounterPostProcessor> _postProcessors = new List<DurationCounterPostProcessor>();
		#endregion Fields

		#region Properties

		public DurationCountersProcessingBlock DurationCountersProcessingBlock {
			get;
		}

		public IReadOnlyDictionary<DurationCountersGroup, DurationCountersPersistedInfo> PersistedInfo {
			get {
				lock (_persistedInfo) {
					return new Dictionary<DurationCountersGroup, DurationCountersPersistedInfo>(_persistedInfo);
				}
			}
		}

		public override TimeSpan MinimumUpdateRate {
			get;
		}

		protected override DataCreationFlag ConsumedDataType {
			get;
		} = DataCreationFlag.StandardRateData;

		public override DataHandlerIdentifier Identifier {
			get;
		} = new DataHandlerIdentifier(new Guid("6b0d4f63-2c8e-4f51-9a57-8e3c2d7f1a94"));

		public override string Name {
			get;
		} = "DurationCountersPostProcessing";
		#endregion Properties

		#region Constructors


		public DurationCountersProcessingBlockPostProcessing(DurationCountersProcessingBlock processingBlock,
															IDictionary<DurationCountersGroup, DurationCountersPersistedInfo> persistedInfo,
															IPerformanceMonitoringService performanceMonitoringService,
															string clientApplicationInstanceName,
															IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService)
			: base(processingBlock, alarmEvaluatorFactoryService) {
			DurationCountersProcessingBlock = processingBlock ?? throw new ArgumentNullException("processingBlock");
			_persistedInfo = new Dictionary<DurationCountersGroup, DurationCountersPersistedInfo>(persistedInfo ?? throw new ArgumentNullException("persistedInfo"));
			_performanceMonitoringService = performanceMonitoringService ?? throw new ArgumentNullException("performanceMonitoringService");
			_clientApplicationInstanceName = clientApplicationInstanceName;
			MinimumUpdateRate = processingBlock.UpdateRate;
		}
		#endregion Constructors

		#region Methods


		protected override void OnStart(IDataProviderEntityControllersProvider dataProviderEntityControllersProvider) {
			foreach (var durationCountersGroup in DurationCountersProcessingBlock.DurationCountersGroups.Where(g => g.IsActive)) {
				DurationCountersPersistedInfo persistedInfo;
				lock (_persistedInfo) {
					_persistedInfo.TryGetValue(durationCountersGroup, out persistedInfo);
				}
				var postProcessor = new DurationCounterPostProcessor(dataProviderEntityControllersProvider.TryGetEntityController, TryGetConsumerEntityController, durationCountersGroup, persistedInfo ?? new DurationCountersPersistedInfo());
				lock (_persistedInfo) {
					_persistedInfo[durationCountersGroup] = postProcessor.PersistedInfo;
				}
				lock (_postProcessors) {
					_postProcessors.Add(postProcessor);
				}
			}
		}

		protected override void OnStop() {
			lock (_postProcessors) {
				foreach (var postProcessor in _postProcessors) {
					postProcessor.Dispose();
				}
				_postProcessors.Clear();
			}
		}

		protected override void OnDispose() {
			OnStop();
		}

		protected override void ProcessData(IConsumedData inputData) {
			var counterItems = new List<ILantariaDataItem>();
			lock (_postProcessors) {
				foreach (var item in inputData.Data.OfType<ILantariaScalarDataItem>()) {
					foreach (var postProcessor in _postProcessors) {
						try {
							counterItems.AddRange(postProcessor.ProcessItem(item));
						} catch (Exception ex) {
							_logger.Error(ex, "Duration counters of group {0} failed.", postProcessor.DurationCountersGroup.Name);
						}
					}
				}
			}
			foreach (var group in counterItems.GroupBy(i => i.TimeStamp).OrderBy(g => g.Key)) {
				var consumedData = new ConsumedData(group.Key, Identifier, DataCreationFlag.StandardRateData);
				consumedData.AddItems(group);
				ProvideData(consumedData);
			}
		}

		private bool TryGetConsumerEntityController(IDataEntity entity, out IDataConsumerEntityController dataConsumerEntityController) {
			var dataProvider = DataConsumerEntityControllers?.RegisteredDataProviders.FirstOrDefault(p => p != this && p.ProvidedEntities.ContainsKey(entity.Identifier));
			if (dataProvider == null) {
				dataConsumerEntityController = null;
				return false;
			}
			dataConsumerEntityController = DataConsumerEntityControllers.GetController(dataProvider, entity.Identifier, ConsumedDataType);
			return dataConsumerEntityController != null;
		}
		#endregion Methods
	}
}
