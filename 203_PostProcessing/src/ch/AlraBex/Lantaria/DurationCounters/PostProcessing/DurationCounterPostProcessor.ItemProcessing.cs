using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.DurationCounters;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Data.DurationCounters;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DurationCounters.PostProcessing {
	internal partial class DurationCounterPostProcessor {
		#region Methods


		public IEnumerable<ILantariaDataItem> ProcessItem(ILantariaScalarDataItem item) {
			if (item == null) {
				throw new ArgumentNullException("item");
			}
			var counterItems = new List<ILantariaDataItem>();
			List<Tuple<DurationCountersScalarDataEntity, IDataProviderDataEntityController>> counterEntitiesForInput;
			if (!this._counterEntitiesAndControllersByInputEntityIdentifier.TryGetValue(item.EntityIdentifier, out counterEntitiesForInput)) {
				return counterItems;
			}
			foreach (var counterEntityAndController in counterEntitiesForInput) {
				DurationCountersScalarDataEntity counterEntity = counterEntityAndController.Item1;
				DurationCounterInfo info;
				if (!this.PersistedInfo.CounterInfoDictionary.TryGetValue(counterEntity.Id, out info)) {
					continue;
				}
				if (item.HasMeasurement) {
					if (item.Value > CalculateThresholdValue(item, counterEntity)) {
						info.MarkAboveThreshold(item.TimeStamp, _durationCounterTimeout);
					} else {
						info.MarkBelowThreshold(item.TimeStamp);
					}
				}
				IDataProviderDataEntityController controller = counterEntityAndController.Item2;
				if (controller.IsUsed && controller.MatchRequiredUpdateRate(item.TimeStamp)) {
					info.LastCounterCreationTime = item.TimeStamp;
					counterItems.Add(new DurationCountersScalarDataItem(counterEntity, item.TimeStamp, (float)info.DurationAboveThreshold.TotalSeconds, DataFlags.None));
				}
			}
			return counterItems;
		}
		#endregion Methods
	}
}
