/*
 * Connects duration counter configuration to live data controllers and keeps the persisted
 * per-counter state in step with that configuration. The constructor validates its arguments and
 * reconciles PersistedInfo with the current counters. It then asks the consumer getter for a
 * controller per active input entity and indexes each counter, paired with its provider
 * controller, under its input entity's identifier. Finally it marks the consumer controllers as
 * used with a 100 ms required rate. The getters are try-style delegates, so an entity they cannot
 * serve is skipped rather than failing construction. Dispose releases the consumer controllers and
 * empties both lookup tables.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Configuration.DurationCounters;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.DurationCounters.PostProcessing;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.DurationCounters.PostProcessing {
	internal partial class DurationCounterPostProcessor : IDisposable {
		#region Fields

		//NOTE: if the time between two items exceeds this period most likely there is a configuration skipping - need to reset at this moment
		private static readonly TimeSpan _durationCounterTimeout = TimeSpan.FromSeconds(5);
		private static readonly Logger _logger = LoggerProvider.GetLogger("DurationCounterPostProcessor");
		#endregion Fields

		#region Delegates

		/// <summary>
		/// Try-pattern getter: it returns false when no controller is available, and callers here
		/// then ignore the out value.
		/// </summary>
		public delegate bool DataConsumerEntityControllerGetterDelegate(ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDataEntity entity, out IDataConsumerEntityController dataConsumerEntityController);
		public delegate bool DataProviderEntityControllerGetterDelegate(ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataEntityIdentifier entity, out IDataProviderDataEntityController dataProviderDataEntityController);
		#endregion Delegates

		#region Properties

		public DurationCountersPersistedInfo PersistedInfo {
			get; private set;
		}

		public DurationCountersGroup DurationCountersGroup {
			get;
		}

		/// <summary>
		/// The desired update rate of the input data
		/// </summary>
		private readonly TimeSpan _inputDataDesiredRate = TimeSpan.FromMilliseconds(100);
		/// <summary>
		/// Keyed by input entity identifier; a list because the filling loop appends every
		/// controller obtained for an identifier that appears more than once.
		/// </summary>
		public Dictionary<ch.AlraBex.Lantaria.Common.Configuration.Items.ILantariaEntityIdentifier, List<IDataConsumerEntityController>> ConsumedEntityControllers {
			get;
		} = new Dictionary<ch.AlraBex.Lantaria.Common.Configuration.Items.ILantariaEntityIdentifier, List<IDataConsumerEntityController>>();
		/// <summary>
		/// Groups counters by the identifier of their input entity so that all counters fed by one
		/// input are found together. Each counter is stored with the provider controller the getter
		/// returned for the counter's own identifier.
		/// </summary>
		private readonly Dictionary<ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataEntityIdentifier, List<Tuple<DurationCountersScalarDataEntity, IDataProviderDataEntityController>>>
			_counterEntitiesAndControllersByInputEntityIdentifier = new Dictionary<ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataEntityIdentifier, List<Tuple<DurationCountersScalarDataEntity, IDataProviderDataEntityController>>>();

		private readonly DataConsumerEntityControllerGetterDelegate _dataConsumerEntityControllerControllerGetter;
		#endregion Properties

		#region Constructors


		public DurationCounterPostProcessor(DataProviderEntityControllerGetterDelegate dataProviderEntityControllerControllerGetter,
											DataConsumerEntityControllerGetterDelegate dataConsumerEntityControllerControllerGetter,
											DurationCountersGroup durationCountersGroup,
											DurationCountersPersistedInfo durationCountersPersistedInfo) {
			if (dataProviderEntityControllerControllerGetter == null) {
				throw new ArgumentNullException(
					"dataProviderEntityControllerControllerGetter");
			}
			if (dataConsumerEntityControllerControllerGetter == null) {
				throw new ArgumentNullException("dataConsumerEntityControllerControllerGetter");
			}
			if (durationCountersGroup == null) {
				throw new ArgumentNullException("durationCountersGroup");
			}
			if (durationCountersPersistedInfo == null) {
				throw new ArgumentNullException("durationCountersPersistedInfo");
			}
			_dataConsumerEntityControllerControllerGetter = dataConsumerEntityControllerControllerGetter;
			DurationCountersGroup = durationCountersGroup;
			PersistedInfo = durationCountersPersistedInfo;
			// Runs before the controller tables are built so the persisted dictionary holds
			// exactly one DurationCounterInfo per configured counter.
			InitializePersistedInfo();
			CreateConsumerDataEntityControllers();
			var counterEntities = DurationCountersGroup.DurationCounterEntitiesGroups.SelectMany(g => g.DataCounters);
			foreach (var counterEntity in counterEntities) {
				IDataProviderDataEntityController inputController;
				// Counters for which the provider getter returns false are left out of the lookup
				// table.
				if (dataProviderEntityControllerControllerGetter(counterEntity.Identifier, out inputController)) {
					List<Tuple<DurationCountersScalarDataEntity, IDataProviderDataEntityController>> counterEntitiesForInput;
					if (!_counterEntitiesAndControllersByInputEntityIdentifier.TryGetValue(counterEntity.InputEntity.Identifier, out counterEntitiesForInput)) {
						counterEntitiesForInput = new List<Tuple<DurationCountersScalarDataEntity, IDataProviderDataEntityController>>();
						_counterEntitiesAndControllersByInputEntityIdentifier.Add(counterEntity.InputEntity.Identifier, counterEntitiesForInput);
					}
					counterEntitiesForInput.Add(Tuple.Create(counterEntity, inputController));
				}
			}
			// as required updat rate, see #35080
			foreach (var consumerEntityController in ConsumedEntityControllers.Values.SelectMany(v => v).OfType<IDataConsumerDataEntityController>()) {
				consumerEntityController.IsUsed = true;
				consumerEntityController.RequiredUpdateRate = _inputDataDesiredRate;
			}
		}
		#endregion Constructors

		#region Methods


		public void Dispose() {
			// Only consumer controllers are disposed here; the provider controllers in the counter
			// table are removed by the Clear below without a Dispose call.
			this.ConsumedEntityControllers.Values.SelectMany(p => p).ForEach(c => c.Dispose());
			this.ConsumedEntityControllers.Clear();
			this._counterEntitiesAndControllersByInputEntityIdentifier.Clear();
		}


		private void CreateConsumerDataEntityControllers() {
			//Create consumer entity controllers
			foreach (var inputEntity in this.DurationCountersGroup.InputEntities.Where(p => p.IsActive)) {
				IDataConsumerEntityController controller;
				if (this._dataConsumerEntityControllerControllerGetter(inputEntity, out controller)) {
					List<IDataConsumerEntityController> consumers;
					if (!this.ConsumedEntityControllers.TryGetValue(inputEntity.Identifier, out consumers)) {
						consumers = new List<IDataConsumerEntityController>();
						this.ConsumedEntityControllers.Add(inputEntity.Identifier, consumers);
					}
					consumers.Add(controller);
				}
			}
		}


		/// <summary>
		/// Returns the group's threshold in its reference unit. When both rectifiers are set and
		/// equal, or both are null, it does a plain reference-unit conversion. When both are set
		/// but differ, it converts from the group's rectifier to the measured data's. When exactly
		/// one is set, it throws NotSupportedException naming the counter's hardware hierarchy.
		/// </summary>
		private static float CalculateThresholdValue<T>(T item, DurationCountersScalarDataEntity counterEntity) where T : ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaStaticDataItem {
			if (item == null) {
				throw new ArgumentNullException("item");
			}
			if (counterEntity == null) {
				throw new ArgumentNullException("counterEntity");
			}
			ch.AlraBex.Lantaria.Rectifier measuredDatRectifier = item.Configuration.MeasuredDataRectifier;
			ch.AlraBex.Lantaria.Rectifier counterEntityThresholdInputRectifier = counterEntity.DurationCountersEntitiesGroup.Rectifier;
			float thresholdValue;
			if ((measuredDatRectifier != null) && (counterEntityThresholdInputRectifier != null)) {
				if (measuredDatRectifier.Equals(counterEntityThresholdInputRectifier))
					thresholdValue = counterEntity.DurationCountersEntitiesGroup.ThresholdValue.ConvertToReference().Value;
				else
					thresholdValue = counterEntity.DurationCountersEntitiesGroup.ThresholdValue.ConvertTo(counterEntity.DurationCountersEntitiesGroup.ThresholdValue.Unit.ReferenceUnit, counterEntityThresholdInputRectifier, measuredDatRectifier).Value;
			} else if ((measuredDatRectifier == null) && (counterEntityThresholdInputRectifier == null)) {
				thresholdValue = counterEntity.DurationCountersEntitiesGroup.ThresholdValue.ConvertToReference().Value;
			} else {
				IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.IConfigurationNode> hierarchyNodes;
				throw new NotSupportedException("Threshold value conversion to input item " + counterEntity.GetStringHierarchy(ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView.Hardware, false, false, false, out hierarchyNodes));
			}
			return thresholdValue;
		}


		/// <summary>
		/// Reconciles the persisted counter state with the configuration. Example: with persisted
		/// ids {A, B} and configured {B, C}, A is removed, B is kept or reset, and C is added with
		/// zeroed totals.
		/// </summary>
		private void InitializePersistedInfo() {
			if (this.PersistedInfo != null) {
				// Lazy query, evaluated again by each Contains call in the loop below.
				IEnumerable<Guid> ids = this.DurationCountersGroup.DurationCounterEntitiesGroups.SelectMany(g => g.DataCounters).Select(c => c.Id);
				//Removed invalid ones (e.g.: copied instance that has been deleted)
				foreach (var toRemove in this.PersistedInfo.CounterInfoDictionary.Keys.Where(x => !ids.Contains(x)).ToArray()) {
					this.PersistedInfo.CounterInfoDictionary.Remove(toRemove);
				}
				//Process the active instances
				foreach (var counterEntity in this.DurationCountersGroup.DurationCounterEntitiesGroups.SelectMany(g => g.DataCounters)) {
					if (this.PersistedInfo.CounterInfoDictionary.ContainsKey(counterEntity.Id)) {
						// A changed threshold or rectifier resets the entry, discarding its
						// accumulated duration. object.Equals is used for the rectifier because
						// either side may be null.
						if (!counterEntity.ThresholdValue.Equals(this.PersistedInfo.CounterInfoDictionary[counterEntity.Id].ThresholdValue) ||
							 !object.Equals(counterEntity.Rectifier, this.PersistedInfo.CounterInfoDictionary[counterEntity.Id].Rectifier)) {
							this.PersistedInfo.CounterInfoDictionary[counterEntity.Id].Reset(counterEntity.ThresholdValue, counterEntity.Rectifier);
						}
					} else {
						this.PersistedInfo.CounterInfoDictionary.Add(counterEntity.Id, new DurationCounterInfo(counterEntity.ThresholdValue, counterEntity.Rectifier));
					}
				}
			} else {
				// Without earlier persisted state every configured counter starts from a fresh
				// entry.
				this.PersistedInfo = new DurationCountersPersistedInfo();
				foreach (var counterEntity in this.DurationCountersGroup.DurationCounterEntitiesGroups.SelectMany(g => g.DataCounters)) {
					this.PersistedInfo.CounterInfoDictionary.Add(counterEntity.Id, new DurationCounterInfo(counterEntity.ThresholdValue, counterEntity.Rectifier));
				}
			}
		}
		#endregion Methods
	}
}
