/*
 * Holds one DurationCounterInfo per counter Id; the dictionary is created with the instance and
 * has no setter, so it is never replaced.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DurationCounters.PostProcessing
{
	public sealed partial class DurationCountersPersistedInfo
	{
		#region Properties


		public Dictionary<Guid, DurationCounterInfo> CounterInfoDictionary {
			get;
		} = new Dictionary<Guid, DurationCounterInfo>();

		#endregion Properties

		#region Constructors


		public DurationCountersPersistedInfo() {
		}
		#endregion Constructors
	}
}
