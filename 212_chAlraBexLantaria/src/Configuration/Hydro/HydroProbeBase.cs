using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Configuration.Hydro.Properties;

namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    /// <summary>
    /// Base class for hydro machinery probe
    /// </summary>
    public abstract class HydroProbeBase : ConfigurationNode, ISlotElement, IHydroProbeBase, IPoleGapGroupOwner, IHydroDataEntityParent
    {
        #region Fields

        /// <summary>
        /// The static element definition.
        /// </summary>
        public static readonly PersistedElementDefinition<HydroProbeBase> PersistanceDefinition;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the waveform data entity.
        /// </summary>
        public abstract IWaveformDataEntity Waveform { get; }

        /// <summary>
        /// Gets the sensor location which is the angle of sensor vector[0, 2].
        /// </summary>
        /// <value>The sensor vector.</value>
        public abstract AngleValue SensorLocation { get; }

        /// <summary>
        /// Removes the reference to the dataEntity of the hydroProbe.
        /// </summary>
        /// <param name="dateEntity">The dateEntity to be removed.</param>
        public abstract void RemoveReference(HydroPoleGapGroupPoleDataEntity dateEntity);

        /// <summary>
        /// Gets the hydro shape data entity.
        /// </summary>
        public abstract HydroShapeDataEntity HydroShapeDataEntity { get; }

        /// <summary>Gets the type of the inner node.</summary>
        public abstract ConfigurationNodeType InnerNodeType { get; }

        /// <summary>Gets the point count.</summary>
        public abstract int PointCount { get; }

        /// <summary>Gets the sources entities.</summary>
        public abstract IEnumerable<ILantariaEntity> SourcesEntities { get; }

        /// <summary>
        /// Gets the processing block.
        /// </summary>
        public abstract HydroProcessingBlockBase GetProcessingBlock();
        #endregion

        #region Contructors
        /// <summary>
        /// Initializes the static element definition.
        /// </summary>
        static HydroProbeBase()
        {
            // The names passed here must equal the string keys used by the property accessors
            // below. The definition chains to ConfigurationNode.PersistanceDefinition so that
            // base-node properties are persisted as well.
            PersistanceDefinition = new PersistedElementDefinition<HydroProbeBase>(
                nameof(HydroProbeBase),
                new IPropertyDefinition<HydroProbeBase>[]
                {
                    new CollectionDefinition<HydroProbeBase, HydroDataEntity>(
                        nameof(HydroDataEntities),
                        n => n.HydroDataEntities,
                        (n, v) => n.HydroDataEntities.Add(v),
                        (n, v) => n.HydroDataEntities.Remove(v),
                        true),
                    new ObjectDefinition<HydroProbeBase, HydroPoleGapGroup>(
                        nameof(PoleGapGroup),
                        n => n.PoleGapGroup,
                        (n, v) => n.PoleGapGroup = v,
                        true)
                },
                ConfigurationNode.PersistanceDefinition,
                null);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HydroProbeBase" /> class.
        /// </summary>
        /// <param name="poleCount">The pole count.</param> 
        protected HydroProbeBase(int poleCount)
        {
            HydroDataEntities = new ItemCollection<HydroDataEntity>();
            // The group is sized from the given pole count and named with the localized probe
            // pole-gap label.
            PoleGapGroup = new HydroPoleGapGroup(
               poleCount, Properties.Resources.ProbePoleGap);
            // Only probes built with a pole count start with auto naming on. The Guid constructor
            // leaves IsAutoNaming as it is.
            IsAutoNaming = true;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="HydroProbeBase"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        protected HydroProbeBase(Guid id)
            : base(id)
        {
            // This constructor leaves PoleGapGroup unassigned, unlike the pole-count constructor,
            // so the PoleGapGroup readers below check for null.
            HydroDataEntities = new ItemCollection<HydroDataEntity>();
        }
        #endregion

        #region LantariaPropertyOverride methods

        /// <summary>Gets the element definition.</summary>
        /// <value>
        /// The element definition.
        /// </value>
        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        #endregion

        #region HydroAdapter implementation

        /// <summary>
        /// gets Speed reference of hydro
        /// </summary>
        /// <returns></returns>
        public IScalarDataEntity GetSpeedReference()
        {
            // Returns null when the probe has no waveform, so no speed reference is looked up.
            return Waveform != null ?
                HydroAdapter.GetSpeedReference(this.Waveform) : null;
        }

        /// <summary>
        /// gets Sampling settings of Hydro waveform
        /// </summary>
        /// <returns></returns>
        public ISamplingSettings GetSamplingSettings()
        {
            // The null-conditional only guards a null Waveform. A non-null Waveform that is not an
            // IDynamicDataEntity makes the cast throw InvalidCastException.
            return ((IDynamicDataEntity)Waveform)?.Sampling;
        }

        /// <summary>
        /// gets sampling duration of Hydro
        /// </summary>
        /// <returns></returns>
        public PhysicalValue GetSamplingDuration()
        {
            // Null when there is no waveform.
            return Waveform?.SamplingDuration;
        }
        #endregion

        #region IConfigurationContainer Methods implementation

        /// <summary>
        /// Puts all entities in composition in dictionary. If there isn't any, leaves dictionary untouched
        /// </summary>
        /// <param name="entities"></param>
        public void GetEntities<T>(Dictionary<Guid, T> entities)
            where T : class, IDataEntity
        {
            #region HydroDataEntities
            if (HydroDataEntities != null)
            {
                // Filters to entities assignable to T, so entities of other types are skipped
                // rather than rejected.
                var hydroEntities = (from o in HydroDataEntities
                                     where o is T
                                     select o).Cast<T>();
                // Dictionary.Add throws ArgumentException if the caller's dictionary already holds
                // an entity with the same Id, so callers must pass a dictionary without these Ids.
                // An empty or null collection adds nothing.
                foreach (T entity in hydroEntities)
                    entities.Add(entity.Id, entity);
            }
            #endregion

            #region PoleGapGroup
            if ((PoleGapGroup != null) && (PoleGapGroup.HydroDataEntities != null))
            {
                var hydroEntities = PoleGapGroup.HydroDataEntities.OfType<T>();
                // The same duplicate-Id rule applies across both regions. A pole entity whose Id
                // matches a probe entity added above, or one already in the dictionary, makes Add
                // throw.
                foreach (T entity in hydroEntities)
                    entities.Add(entity.Id, entity);
            }
            #endregion
        }

        /// <summary>
        /// Gets the probe entities.
        /// </summary> 
        /// <returns></returns>
        public IEnumerable<HydroDataEntity> GetProbeEntities()
        {
            return HydroDataEntities;
        }
        #endregion

        #region LantariaPropertyOverride methods

        /// <summary>Gets the validation rules.</summary>
        /// <returns>A set of rules.</returns>
        public override ValidationRuleSet GetValidationRules()
        {
            // Single() throws unless SourcesEntities holds exactly one HydroShapeDataEntity. With
            // zero or two or more, rule evaluation fails instead of reporting a validation error.
            return new ValidationRuleSet(
                GetType(),
               new List<IValidationRule>
                {
                    new SourceEntitiesValidationRule<IHydroProbeBase, IEnumerable<ILantariaEntity>>(
                ValidationResultLevel.ActivationError,
                n => new IWaveformDataEntity[]
                     {
                         n.SourcesEntities.OfType<HydroShapeDataEntity>()
                             .Single().TypedSourceDataEntity
                     })
                },
                base.GetValidationRules());
        }

        /// <summary>Adds the probe's data entities and the pole gap entities to the children.</summary>
        /// <param name="children">The children list to fill.</param>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            // The probe's own entities are listed before the pole-gap entities, so children keep
            // that order.
            if (HydroDataEntities != null)
            {
                foreach (HydroDataEntity entity in HydroDataEntities)
                    children.Add(entity);
            }

            if (PoleGapGroup?.HydroDataEntities != null)
            {
                // The loop variable casts each item to HydroPoleGapGroupPoleDataEntity. An item of
                // another type would throw InvalidCastException.
                foreach (HydroPoleGapGroupPoleDataEntity poleEntity in PoleGapGroup.HydroDataEntities)
                    children.Add(poleEntity);
            }
        }
        #endregion

        #region IHydroProbeBase Members
        /// <summary>
        /// gets and sets the pole gaps associated with the probe
        /// </summary>
        public HydroPoleGapGroup PoleGapGroup
        {
            get
            {
                // The key must stay equal to nameof(PoleGapGroup) in the static persistence
                // definition, or the persisted value and the property will disagree.
                return GetValue<HydroPoleGapGroup>("PoleGapGroup");
            }
            set { SetValue(value, "PoleGapGroup"); }
        }

        /// <summary>gets and sets the hydro data entities members of the probe</summary>
        public ItemCollection<HydroDataEntity> HydroDataEntities
        {
            // The key must stay equal to nameof(HydroDataEntities) in the static persistence
            // definition.
            get { return GetValue<ItemCollection<HydroDataEntity>>("HydroDataEntities"); }
            set { SetValue(value, "HydroDataEntities"); }
        }

        #region IProbeBase Members
        //  Implementation of IProbeBase.Point
        public IPoint Point => (Waveform as IDataEntity)?.Point;

        /// <summary>Gets the sensor slot of the probe</summary>
        [DependsOnProperty("Parent")]
        public ISlot Slot
        {
            get
            {
                // The storage key is "SlotEntity", not the property name. It is not listed in this
                // class's persistence definition.
                return GetValue<ISlot>("SlotEntity");
            }
        }

        #endregion
        #endregion
    }
}
