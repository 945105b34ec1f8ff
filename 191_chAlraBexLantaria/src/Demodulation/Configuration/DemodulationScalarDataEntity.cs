/*
 * Defines the abstract scalar form of a demodulation static data entity: each instance, whichever
 * constructor runs, gets one scalar component bound to itself, and ScalarComponents exposes it.
 * The static constructor builds a persistence definition that adds no properties and chains to the
 * static data entity's definition, so every persisted field comes from the base.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Demodulation.Configuration.ScalarComponents;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Demodulation.Configuration
{
	public abstract class DemodulationScalarDataEntity : DemodulationStaticDataEntity, IDemodulationScalarDataEntity
	{
		public static readonly PersistedElementDefinition<DemodulationScalarDataEntity> PersistanceDefinition;

		protected override ConfigurationNodeType NodeType => DemodulationConfigurationNodeTypeProvider.DemodulationScalarDataEntity;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override DataType DataType => DataType.Scalar;

		public override IEnumerable<IScalarComponent> ScalarComponents => _scalarComponents;

		private IEnumerable<IScalarComponent> _scalarComponents;

		protected DemodulationScalarDataEntity()
		{
			Initialize();
		}

		protected DemodulationScalarDataEntity(Guid id)
			: base(id)
		{
			Initialize();
		}

		private void Initialize()
		{
			// Both constructors call this, so ScalarComponents is never null after construction,
			// and the array holds exactly one component whose owner is this entity.
			_scalarComponents = new DemodulationScalarComponent[1] { new DemodulationScalarComponent(this) };
		}

		static DemodulationScalarDataEntity()
		{
			PersistanceDefinition = new PersistedElementDefinition<DemodulationScalarDataEntity>(StringTable.Get(258877), new IPropertyDefinition<DemodulationScalarDataEntity>[0], DemodulationStaticDataEntity.PersistanceDefinition);
		}
	}
}
