using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Sections
{
    public abstract class Mpc4g2StaticDataEntityMonitoringConfigurationSection :
        Mpc4g2MonitoringConfigurationSection,
        IMpc4g2StaticDataEntityOwner,
        IStaticDataEntityOwner
    {
        public new static readonly PersistedElementDefinition<Mpc4g2StaticDataEntityMonitoringConfigurationSection> PersistanceDefinition;

        private LantariaObservableCollection<IDataEntity> _staticDataEntities = new LantariaObservableCollection<IDataEntity>();

        public LantariaObservableCollection<IDataEntity> StaticDataEntities
        {
            get { return _staticDataEntities; }
            set
            {
                _staticDataEntities = value ?? new LantariaObservableCollection<IDataEntity>();
                RaisePropertyChanged(nameof(StaticDataEntities));
            }
        }

        public abstract PhysicalValue GetMaxFullDisplayValue(IDataEntity dataEntity, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true);

        public abstract PhysicalValue GetMinFullDisplayValue(IDataEntity dataEntity, Rectifier rectifier, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true);

        public bool IsAlarmLatchingSupported
        {
            get { return true; }
        }

        public bool IsAlarmAdaptiveMonitoringSupported
        {
            get { return true; }
        }

        public virtual PhysicalQuantity PhysicalQuantity
        {
            get { return InputChannel?.PhysicalQuantity; }
        }

        public virtual PhysicalValue HighPassCutOffFrequency
        {
            get { return null; }
        }

        public override IEnumerable<IMpc4g2StaticDataEntity> Mpc4g2StaticDataEntities
        {
            get { return StaticDataEntities?.OfType<IMpc4g2StaticDataEntity>(); }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        static Mpc4g2StaticDataEntityMonitoringConfigurationSection()
        {
            const string mpc4g2StaticDataEntityMonitoringSection = @"VM600_MPC4_StaticDataEntityMonitoringSection";

            ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2StaticDataEntityMonitoringConfigurationSection>[] propertiesDefinition =
            {
                new CollectionDefinition<Mpc4g2StaticDataEntityMonitoringConfigurationSection, IDataEntity>(nameof(StaticDataEntities), section => section.StaticDataEntities, (section, dataEntity) => section.StaticDataEntities.Add(dataEntity), (section, dataEntity) => section.StaticDataEntities.Remove(dataEntity))
            };

            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StaticDataEntityMonitoringConfigurationSection>(mpc4g2StaticDataEntityMonitoringSection, propertiesDefinition, Mpc4g2MonitoringConfigurationSection.PersistanceDefinition);
        }

        protected Mpc4g2StaticDataEntityMonitoringConfigurationSection()
        {
        }

        protected Mpc4g2StaticDataEntityMonitoringConfigurationSection(Guid id)
            : base(id)
        {
        }
    }
}
