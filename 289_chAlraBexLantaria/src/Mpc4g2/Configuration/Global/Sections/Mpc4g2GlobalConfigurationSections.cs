/*
 * Declares three abstract configuration section bases for the Mpc4g2 device: a monitoring section,
 * a protection section, and a protection section that holds static data entities. Each class
 * builds one static PersistedElementDefinition with its own type name and an empty property list,
 * chained to a parent definition, and returns it from ElementDefinition, so the persisted
 * properties come from the parent definitions and from subclasses. The abstract members leave
 * physical quantity defaults, entity collection and link lookup to concrete sections. The static
 * data entity class adds fixed answers for alarm and integration capabilities.
 */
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
    /// <summary>
    /// Base for monitoring sections; subclasses supply the abstract lookups and, when they persist
    /// properties of their own, a definition chained to this one.
    /// </summary>
    public abstract class Mpc4g2MonitoringConfigurationSection :
        Mpc4g2ConfigurationSection,
    IMpc4g2MonitoringConfigurationSection
    {
        #region Class Members

        public static readonly PersistedElementDefinition<Mpc4g2MonitoringConfigurationSection> PersistanceDefinition;

        /// <summary>
        /// Subclasses choose the physical quantity for a given scalar dimension of a static data
        /// entity.
        /// </summary>
        public abstract PhysicalQuantity GetDefaultPhysicalQuantity(ScalarComponentDimension dimension, IMpc4g2StaticDataEntity dataEntity);

        /// <summary>
        /// Implementations add their data entities to the dictionary passed in; the constraint
        /// limits TEntity to reference types implementing IDataEntity.
        /// </summary>
        public abstract void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
            where TEntity : class, IDataEntity;

        /// <summary>
        /// Implementations fill entities with the data entities reached through the given link.
        /// </summary>
        public abstract void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities)
            where T : class, IDataEntity;

        #endregion

        #region Properties

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        #endregion

        #region Class Constructors

        static Mpc4g2MonitoringConfigurationSection()
        {	
			// Persisted type name for this abstract level.
			const string mpc4g2MonitoringSection = @"VM600_MPC4_MonitoringSection";

            #region Initialization of the Persistance Definition

            #region Properties Definition


            // No persisted properties at this level; the empty array is only passed on to the
            // definition constructor.
            ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2MonitoringConfigurationSection>[] propertiesDefinition = 
            {
            };

            #endregion

            #region Definition

            // The parent is Mpc4g2ConfigurationSection.PersistanceDefinition, the same parent the
            // protection section uses, so both branches share the base section's persisted
            // properties.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2MonitoringConfigurationSection>(mpc4g2MonitoringSection, propertiesDefinition, Mpc4g2ConfigurationSection.PersistanceDefinition);

            #endregion

            #endregion
        }

        #endregion

        #region Instance Constructor / Destructor

        protected Mpc4g2MonitoringConfigurationSection()
        {
        }

        /// <summary>
        /// Internal, so only code in this assembly can build a section around an existing id;
        /// subclasses in other assemblies must use the protected parameterless overload.
        /// </summary>
        internal Mpc4g2MonitoringConfigurationSection(Guid id)
            : base(id)
        {
        }

        #endregion
    }

    /// <summary>
    /// Protection counterpart of the monitoring section, with the same abstract lookups and its own
    /// persisted type name.
    /// </summary>
    public abstract class Mpc4g2ProtectionConfigurationSection :
        Mpc4g2ConfigurationSection,
        IMpc4g2ProtectionConfigurationSection
    {
        #region Class Members

        public static readonly PersistedElementDefinition<Mpc4g2ProtectionConfigurationSection> PersistanceDefinition;

        public abstract PhysicalQuantity GetDefaultPhysicalQuantity(ScalarComponentDimension dimension, IMpc4g2StaticDataEntity dataEntity);

        public abstract void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
            where TEntity : class, IDataEntity;

        public abstract void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities)
            where T : class, IDataEntity;

        #endregion

        #region Properties

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        #endregion

        #region Class Constructors

        static Mpc4g2ProtectionConfigurationSection()
        {
            const string mpc4g2ProtectionSection = @"VM600_MPC4_ProtectionSection";

            #region Initialization of the Persistance Definition

            #region Properties Definition


            ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2ProtectionConfigurationSection>[] propertiesDefinition =
            {
            };

            #endregion

            #region Definition

            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2ProtectionConfigurationSection>(mpc4g2ProtectionSection, propertiesDefinition, Mpc4g2ConfigurationSection.PersistanceDefinition);

            #endregion

            #endregion
        }

        #endregion

        #region Instance Constructor / Destructor

        protected Mpc4g2ProtectionConfigurationSection()
        {
        }

        internal Mpc4g2ProtectionConfigurationSection(Guid id)
            : base(id)
        {
        }

        #endregion
    }

    /// <summary>
    /// Adds a settable static data entity collection and display range queries on top of the
    /// protection section; its definition chains to the protection section's definition rather than
    /// to the base section's.
    /// </summary>
    public abstract class Mpc4g2StaticDataEntityProtectionConfigurationSection :
        Mpc4g2ProtectionConfigurationSection,
        IStaticDataEntityOwner
    {
        #region Class Members

        public static readonly PersistedElementDefinition<Mpc4g2StaticDataEntityProtectionConfigurationSection> PersistanceDefinition;

        /// <summary>
        /// Subclasses decide where the collection is stored; Mpc4g2StaticDataEntities reads through
        /// this property.
        /// </summary>
        public abstract LantariaObservableCollection<IDataEntity> StaticDataEntities { get; set; }

        public abstract PhysicalValue GetMaxFullDisplayValue(IDataEntity dataEntity, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true);

        /// <summary>
        /// Unlike the maximum, the minimum also depends on a Rectifier argument; both optional
        /// flags default to true.
        /// </summary>
        public abstract PhysicalValue GetMinFullDisplayValue(IDataEntity dataEntity, Rectifier rectifier, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true);

        #endregion

        #region Properties

        /// <summary>
        /// Fixed at zero for every section of this type.
        /// </summary>
        public int IntegrationCount
        {
            get { return 0; }
        }

        /// <summary>
        /// Alarm latching and adaptive monitoring are both reported as supported by every section
        /// of this type.
        /// </summary>
        public bool IsAlarmLatchingSupported
        {
            get { return true; }
        }

        public bool IsAlarmAdaptiveMonitoringSupported
        {
            get { return true; }
        }

        /// <summary>
        /// Null when InputChannel is null; virtual so subclasses can report a different quantity.
        /// </summary>
        public virtual PhysicalQuantity PhysicalQuantity
        {
            get { return InputChannel?.PhysicalQuantity; }
        }

        /// <summary>
        /// Null unless a subclass overrides it.
        /// </summary>
        public virtual PhysicalValue HighPassCutOffFrequency
        {
            get { return null; }
        }

        /// <summary>
        /// Null when StaticDataEntities is null; otherwise a lazy filter, so changes to the
        /// collection show up on the next enumeration.
        /// </summary>
        public override IEnumerable<IMpc4g2StaticDataEntity> Mpc4g2StaticDataEntities
        {
            get { return StaticDataEntities?.OfType<IMpc4g2StaticDataEntity>(); }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        #endregion

        #region Class Constructors

        static Mpc4g2StaticDataEntityProtectionConfigurationSection()
        {
            const string mpc4g2StaticDataEntityProtectionSection = @"VM600_MPC4_StaticDataEntityProtectionSection";

            #region Initialization of the Persistance Definition

            #region Properties Definition


            ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2StaticDataEntityProtectionConfigurationSection>[] propertiesDefinition =
            {
            };

            #endregion

            #region Definition

            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StaticDataEntityProtectionConfigurationSection>(mpc4g2StaticDataEntityProtectionSection, propertiesDefinition, Mpc4g2ProtectionConfigurationSection.PersistanceDefinition);

            #endregion

            #endregion
        }

        #endregion

        #region Instance Constructor / Destructor

        protected Mpc4g2StaticDataEntityProtectionConfigurationSection()
        {
        }

        /// <summary>
        /// Protected here, unlike the internal id constructors of the two sections above.
        /// </summary>
        protected Mpc4g2StaticDataEntityProtectionConfigurationSection(Guid id)
            : base(id)
        {
        }

        #endregion
    }
}
