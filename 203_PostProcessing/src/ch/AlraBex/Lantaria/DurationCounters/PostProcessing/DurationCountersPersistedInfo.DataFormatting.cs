/*
 * Declares how DurationCountersPersistedInfo is persisted. Its static constructor builds the
 * shared definition once: it describes the single counter dictionary by a getter plus add and
 * remove callbacks keyed by Guid, and a factory that creates an empty instance. ElementDefinition
 * returns that shared definition.
 */
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DurationCounters.PostProcessing {
	public sealed partial class DurationCountersPersistedInfo : IDefinedObject, IDefinitionCapableObject {
		#region Properties


		[Lantaria.UndisplayableOnExport]
		public static readonly PersistedElementDefinition<DurationCountersPersistedInfo> PersistanceDefinition;

		#endregion Properties
		#region IDefinedObject Members

		[Lantaria.UndisplayableOnExport]
		public IElementDefinition ElementDefinition {
			get {
				return DurationCountersPersistedInfo.PersistanceDefinition;
			}
		}
		#endregion IDefinedObject Members

		#region Constructors


		static DurationCountersPersistedInfo() {
			IPropertyDefinition<DurationCountersPersistedInfo>[] definedProperties = new IPropertyDefinition<DurationCountersPersistedInfo>[] {
				new DictionaryDefinition<DurationCountersPersistedInfo, Guid, DurationCounterInfo>("m_counterInfoDictionary", m => m.CounterInfoDictionary, (m,k,v) => m.CounterInfoDictionary.Add(k, v), (n,k) => n.CounterInfoDictionary.Remove(k))
			};
			DurationCountersPersistedInfo.PersistanceDefinition = new PersistedElementDefinition<DurationCountersPersistedInfo>(typeof(DurationCountersPersistedInfo).Name, definedProperties,()=>new DurationCountersPersistedInfo());
		}
		#endregion Constructors

	}
}
