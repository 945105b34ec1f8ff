/*
 * Forms the abstract base for demodulation data entities that carry alarms. The entity is its own
 * only alarm source, its alarms come from the inherited Alarms collection, and a newly created
 * instance gets an alarm state entity. Its preferred rectifier is fixed to the measured one, and
 * the default display range is derived from the parent demodulation provider's maximum. The
 * persistence definition adds no properties and chains to DemodulationDataEntity's.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Demodulation.Configuration
{
	public abstract class DemodulationStaticDataEntity : DemodulationDataEntity, IDemodulationStaticDataEntity
	{
		public static readonly PersistedElementDefinition<DemodulationStaticDataEntity> PersistanceDefinition;

		protected override ConfigurationNodeType NodeType => DemodulationConfigurationNodeTypeProvider.DemodulationStaticDataEntity;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override Rectifier PreferredRectifier => MeasuredDataRectifier;

		public override PhysicalValue DefaultMinFullDisplayValue
		{
			get
			{
				if (!(DefaultMaxFullDisplayValue != null))
				{
					return null;
				}
				return new PhysicalValue(0f, DefaultMaxFullDisplayValue.Unit, true);
			}
		}

		public override PhysicalValue DefaultMaxFullDisplayValue
		{
			get
			{
				PhysicalValue maxFullDisplayValue = DemodulationProvider?.MaxFullDisplayValue;
				// With no measured rectifier, the provider's maximum is returned unchanged, and
				// this may be null.
				if (MeasuredDataRectifier == null)
				{
					return maxFullDisplayValue;
				}
				// Otherwise the provider's maximum is converted from MeasuredDataRectifier to
				// PreferredRectifier and rounded to significant digits. Because PreferredRectifier
				// returns MeasuredDataRectifier here, both ends of the conversion are the same
				// rectifier unless a subclass overrides it.
				if (!(maxFullDisplayValue == null))
				{
					return new PhysicalValue(MeasuredDataRectifier.ConvertTo(PreferredRectifier, maxFullDisplayValue.Value), maxFullDisplayValue.Unit, true).RoundSignificantDigits();
				}
				return null;
			}
		}

		protected DemodulationStaticDataEntity()
		{
			CreateStateEntities();
		}

		/// <summary>
		/// Only the parameterless constructor adds the alarm state entity; this constructor leaves
		/// the state entities as the base creates them.
		/// </summary>
		internal DemodulationStaticDataEntity(Guid id)
			: base(id)
		{
		}

		public IEnumerable<ILantariaEntity> GetAlarmSourceEntities()
		{
			return new List<ILantariaEntity> { this };
		}

		public IEnumerable<IAlarm> GetSourceAlarms()
		{
			return Alarms;
		}

		public abstract IEnumerable<IScalarComponent> ScalarComponents { get; }

		private void CreateStateEntities()
		{
			base.StateEntities.Add(new LantariaAlarmStateEntity());
		}

		static DemodulationStaticDataEntity()
		{
			PersistanceDefinition = new PersistedElementDefinition<DemodulationStaticDataEntity>(StringTable.Get(258643), new IPropertyDefinition<DemodulationStaticDataEntity>[0], DemodulationDataEntity.PersistanceDefinition);
		}
	}
}
