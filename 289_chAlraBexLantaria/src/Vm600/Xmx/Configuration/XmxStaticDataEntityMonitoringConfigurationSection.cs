using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public abstract class XmxStaticDataEntityMonitoringConfigurationSection : XmxMonitoringConfigurationSection, IXmxStaticDataEntityOwner, IStaticDataEntityOwner
	{
		public new static readonly PersistedElementDefinition<XmxStaticDataEntityMonitoringConfigurationSection> PersistanceDefinition = new PersistedElementDefinition<XmxStaticDataEntityMonitoringConfigurationSection>(nameof(XmxStaticDataEntityMonitoringConfigurationSection), new IPropertyDefinition<XmxStaticDataEntityMonitoringConfigurationSection>[]
		{
			new CollectionDefinition<XmxStaticDataEntityMonitoringConfigurationSection, IDataEntity>(nameof(StaticDataEntities), section => section.StaticDataEntities, (section, dataEntity) => section.StaticDataEntities.Add(dataEntity), (section, dataEntity) => section.StaticDataEntities.Remove(dataEntity))
		}, XmxMonitoringConfigurationSection.PersistanceDefinition);

		private LantariaObservableCollection<IDataEntity> _staticDataEntities = new LantariaObservableCollection<IDataEntity>();

		protected XmxStaticDataEntityMonitoringConfigurationSection()
		{
		}

		protected XmxStaticDataEntityMonitoringConfigurationSection(Guid id)
			: base(id)
		{
		}

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public LantariaObservableCollection<IDataEntity> StaticDataEntities
		{
			get => _staticDataEntities;
			set
			{
				_staticDataEntities = value ?? new LantariaObservableCollection<IDataEntity>();
				RaisePropertyChanged(nameof(StaticDataEntities));
			}
		}

		public IEnumerable<IXmxStaticDataEntity> XmxStaticDataEntities => StaticDataEntities.OfType<IXmxStaticDataEntity>();

		public bool IsAlarmLatchingSupported => true;

		public bool IsAlarmAdaptiveMonitoringSupported => true;

		public virtual PhysicalValue HighPassCutOffFrequency => null;

		public abstract PhysicalValue GetMaxFullDisplayValue(IDataEntity dataEntity, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true);

		public abstract PhysicalValue GetMinFullDisplayValue(IDataEntity dataEntity, Rectifier rectifier, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true);

		public abstract PhysicalQuantity GetDefaultPhysicalQuantity(ScalarComponentDimension dimension, IXmxStaticDataEntity dataEntity);

		public abstract void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities) where T : class, IDataEntity;

		public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
		{
			foreach (TEntity entity in StaticDataEntities.OfType<TEntity>())
			{
				entities[entity.Id] = entity;
			}
		}

		protected override void GetChildren(List<IConfigurationNode> children)
		{
			children.AddRange(StaticDataEntities.OfType<IConfigurationNode>());
		}
	}
}
