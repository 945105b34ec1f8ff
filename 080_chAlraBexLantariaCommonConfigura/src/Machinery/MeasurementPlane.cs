/*
 * MeasurementPlane is an abstract MachineryConfigurationNode with no state of its own. It adds
 * only constructors that pass through to the base class and a persistence definition with an empty
 * property list, chained to MachineryConfigurationNode's definition.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
	[ProtoContract(AsReferenceDefault=true)]
	public abstract class MeasurementPlane : MachineryConfigurationNode
	{
		public static readonly PersistedElementDefinition<MeasurementPlane> PersistanceDefinition;
		public override IElementDefinition ElementDefinition
		{
			get
			{
				return MeasurementPlane.PersistanceDefinition;
			}
		}

		protected MeasurementPlane()
		{
		}

		protected MeasurementPlane(IIdProvider idProvider) : base(idProvider)
		{
		}

		protected MeasurementPlane(Guid id) : base(id)
		{
		}

		/// <summary>
		/// Unlike the concrete types, no factory lambda is passed, so this level's definition never
		/// creates instances itself.
		/// </summary>
		static MeasurementPlane()
		{
			MeasurementPlane.PersistanceDefinition = new PersistedElementDefinition<MeasurementPlane>("MeasurementPlane_174AF9A7-9F5A-47B8-BF33-9CCDFC88A970", new IPropertyDefinition<MeasurementPlane>[0], MachineryConfigurationNode.PersistanceDefinition, null);
		}
	}
}
