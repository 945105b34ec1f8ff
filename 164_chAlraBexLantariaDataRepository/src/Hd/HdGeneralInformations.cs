/*
 * Holds two repository-wide values, a time zone and a configuration Guid, and describes how they
 * are persisted. The static constructor builds one shared definition that maps each property name
 * to getter and setter lambdas. ElementDefinition returns that definition unless a subclass
 * overrides it, and only subclasses can create instances.
 */
using System;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public abstract class HdGeneralInformations : IDefinedObject, IDefinitionCapableObject
	{
		public static PersistedElementDefinition<HdGeneralInformations> PersistanceDefinition;

		#region reflection / persistance methods

		static HdGeneralInformations()
		{
			string definitionName = "GeneralInformationsDefinition";
			// The array length must match the number of definitions filled in below, so change
			// both together when adding a property.
			var propertyDefinitions = new IPropertyDefinition<HdGeneralInformations>[2];

			propertyDefinitions[0] = new ObjectDefinition<HdGeneralInformations, TimeZoneInfo>("TimeZone", m => m.TimeZone, (m, v) => m.TimeZone = v, true);
			propertyDefinitions[1] = new ObjectDefinition<HdGeneralInformations, Guid>("ConfigurationIdentifier", m => m.ConfigurationIdentifier, (m, v) => m.ConfigurationIdentifier = v, true);
			PersistanceDefinition = new PersistedElementDefinition<HdGeneralInformations>(definitionName, propertyDefinitions);
		}

		public virtual IElementDefinition ElementDefinition => PersistanceDefinition;

		#endregion

		#region contructors

		protected HdGeneralInformations()
		{
		}

		#endregion contructors

		#region properties

		public TimeZoneInfo TimeZone { get; set; }

		public Guid ConfigurationIdentifier { get; set; }

		#endregion
	}
}
