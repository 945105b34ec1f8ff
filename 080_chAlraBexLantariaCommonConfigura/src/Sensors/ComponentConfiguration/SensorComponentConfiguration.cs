/*
 * Abstract base for sensor configuration components, each exposing a persistence definition and a
 * bound chain. ElementDefinition returns the static definition, named
 * "SensorComponentConfiguration" with no property definitions, unless a subclass overrides it.
 * SensorChain goes through the inherited GetValue and SetValue.
 */
using System;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors.ComponentConfiguration
{
	/// <summary>
	/// Base Class for all the Components of a Sensorconfiguration 
	/// </summary>
	public abstract class SensorComponentConfiguration : Bindable, IDefinedObject, IDefinitionCapableObject
	{
		public static readonly PersistedElementDefinition<SensorComponentConfiguration> PersistanceDefinition =
				new PersistedElementDefinition<SensorComponentConfiguration>(
						"SensorComponentConfiguration",
						new IPropertyDefinition<SensorComponentConfiguration>[0]);

		public abstract event EventHandler AllSensorComponentsChanged;

		public ComposedSensorChain SensorChain
		{
			// Both accessors key the value by nameof(SensorChain), so the getter reads what the
			// setter stored.
			get { return GetValue<ComposedSensorChain>(nameof(SensorChain)); }
			set { SetValue<ComposedSensorChain>(value, nameof(SensorChain)); }
		}

		public abstract SensorComponentConfiguration Copy();

		public virtual IElementDefinition ElementDefinition
		{
			get
			{
				return PersistanceDefinition;
			}
		}
	}
}
