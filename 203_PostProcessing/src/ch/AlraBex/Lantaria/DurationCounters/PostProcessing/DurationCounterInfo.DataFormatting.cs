/*
 * Declares how a DurationCounterInfo is persisted. A static constructor builds one shared
 * PersistedElementDefinition for the type. It lists five properties, each as a name plus getter
 * and setter lambdas, and a factory that calls the parameterless constructor, which resets the
 * instance. ElementDefinition hands that shared definition to the persistence layer. The
 * m_counting flag is declared here but is not among the listed properties, so an instance created
 * through the factory starts with it false.
 */
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;

namespace ch.AlraBex.Lantaria.DurationCounters.PostProcessing {
	public sealed partial class DurationCounterInfo : IDefinedObject, IDefinitionCapableObject {
		/// <summary>
		/// Set by both Mark methods; while it is false, MarkAboveThreshold only records the
		/// timestamp and adds no duration.
		/// </summary>
		private bool m_counting;
		#region Properties


		[Lantaria.UndisplayableOnExport]
		public static readonly PersistedElementDefinition<DurationCounterInfo> PersistenceDefinition;

		#endregion Properties
		#region IDefinedObject Members

		[Lantaria.UndisplayableOnExport]
		public IElementDefinition ElementDefinition {
			get {
				return DurationCounterInfo.PersistenceDefinition;
			}
		}
		#endregion IDefinedObject Members

		#region Constructors

		static DurationCounterInfo() {
			IPropertyDefinition<DurationCounterInfo>[] properties = new IPropertyDefinition<DurationCounterInfo>[] {
				new ObjectDefinition<DurationCounterInfo, DateTime?>("m_lastItemTimestamp", n => n.LastItemTimestamp, (n,v) => n.LastItemTimestamp = v, true),
				new ObjectDefinition<DurationCounterInfo, DateTime?>("m_lastCounterCreationTime", n => n.LastCounterCreationTime, (n,v) => n.LastCounterCreationTime = v, true),
				new ObjectDefinition<DurationCounterInfo, TimeSpan>("m_durationAboveThreshold", n => n.DurationAboveThreshold, (n,v) => n.DurationAboveThreshold = v, true),
				new ObjectDefinition<DurationCounterInfo, PhysicalValue>("m_thresholdValue", n => n.ThresholdValue, (n,v) => n.ThresholdValue = v, true),
				new ObjectDefinition<DurationCounterInfo, Lantaria.Rectifier>("m_rectifier", n => n.Rectifier, (n,v) => n.Rectifier = v, true)
			};
			DurationCounterInfo.PersistenceDefinition = new PersistedElementDefinition<DurationCounterInfo>(typeof(DurationCounterInfo).Name, properties,
				() => new DurationCounterInfo());
		}
		#endregion Constructors
	}
}
