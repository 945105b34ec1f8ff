/*
 * Describes a static DMS data entity whose measurement context comes from its owning extraction.
 * The owner is resolved from the parent and queried with the subclass's primary output number for
 * quantity, rectifiers, point, processing block and default full-display range. Optional custom
 * min/max display values are stored, persisted, cloned and validated alongside that context. The
 * entity also reports itself as its own alarm source and builds validity-flag boolean entities for
 * subclasses. In the hardware view it hangs under the owner and lists its specific alarms as
 * children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    public abstract class DmsXtranStaticDataEntity : DmsXtranDataEntity, IDmsStaticDataEntity,
                                                     IDmsAmplitudeExtractedDataOwnerDataEntity
    {
        /// <summary>
        /// Raw stored custom maximum; persistence and CopyFrom use this field directly, while
        /// readers go through CustomMaxFullDisplayValue.
        /// </summary>
        private PhysicalValue _customMaxFullDisplayValue;

        private PhysicalValue _customMinFullDisplayValue;

        /// <summary>
        /// Adds the custom-range flag and both raw custom bounds to the inherited
        /// DmsXtranDataEntity definition, so saved values skip the getter logic.
        /// </summary>
        public static readonly PersistedElementDefinition<DmsXtranStaticDataEntity>
            PersistanceDefinition = new PersistedElementDefinition<DmsXtranStaticDataEntity>(
                "<element-name>",
                new IPropertyDefinition<DmsXtranStaticDataEntity>[]
                {
                    new ObjectDefinition<DmsXtranStaticDataEntity, bool>(
                        "<use-custom-full-display-values>",
                        dataEntity => dataEntity.UseCustomFullDisplayValues,
                        (dataEntity, useCustomFullDisplayValues) =>
                            dataEntity.UseCustomFullDisplayValues = useCustomFullDisplayValues,
                        true),
                    new ObjectDefinition<DmsXtranStaticDataEntity, PhysicalValue>(
                        "<custom-min-full-display-value>",
                        dataEntity => dataEntity._customMinFullDisplayValue,
                        (dataEntity, customMinFullDisplayValue) =>
                            dataEntity._customMinFullDisplayValue = customMinFullDisplayValue,
                        true),
                    new ObjectDefinition<DmsXtranStaticDataEntity, PhysicalValue>(
                        "<custom-max-full-display-value>",
                        dataEntity => dataEntity._customMaxFullDisplayValue,
                        (dataEntity, customMaxFullDisplayValue) =>
                            dataEntity._customMaxFullDisplayValue = customMaxFullDisplayValue,
                        true)
                },
                DmsXtranDataEntity.PersistanceDefinition,
                null);

        /// <summary>
        /// Output index on the owner that selects quantity, rectifiers and default display bounds.
        /// </summary>
        protected abstract int PrimaryOutputNumber { get; }

        /// <summary>
        /// Resolved from the parent, so it is null until the entity is attached under an owner.
        /// </summary>
        [DependsOnProperty(nameof(Parent))]
        public IDmsXtranDataEntityOwner EntityOwner => GetValue<IDmsXtranDataEntityOwner>();

        /// <summary>
        /// Null whenever there is no owner, which also makes both default display bounds null.
        /// </summary>
        public override PhysicalQuantity PhysicalQuantity => EntityOwner?.GetPhysicalQuantity(PrimaryOutputNumber);

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override Rectifier MeasuredDataRectifier => EntityOwner?.GetMeasuredDataRectifier(PrimaryOutputNumber);

        public override Rectifier PreferredRectifier => EntityOwner?.GetPreferredDataRectifier(PrimaryOutputNumber);

        public override IPoint Point => EntityOwner?.GetPoint();

        public abstract int[] UsedOutputNumbers { get; }

        public abstract IEnumerable<IDmsScalarComponent> ScalarComponents { get; }

        public abstract IDmsScalarComponent AmplitudeScalarComponent { get; }

        /// <summary>
        /// With the flag off the default wins; with it on, a null custom value still falls back,
        /// e.g. flag true and no custom max gives DefaultMaxFullDisplayValue.
        /// </summary>
        public virtual PhysicalValue MaxFullDisplayValue => !UseCustomFullDisplayValues
                                                                ? DefaultMaxFullDisplayValue
                                                                : CustomMaxFullDisplayValue ?? DefaultMaxFullDisplayValue;

        public virtual PhysicalValue MinFullDisplayValue => !UseCustomFullDisplayValues
                                                                ? DefaultMinFullDisplayValue
                                                                : CustomMinFullDisplayValue ?? DefaultMinFullDisplayValue;

        public bool UseCustomFullDisplayValues { get; set; }

        /// <summary>
        /// Reading and writing are asymmetric: the setter stores the value as given, while the
        /// getter passes it, the current quantity and a default-returning fallback to
        /// GetMatchingPhysicalValue.
        /// </summary>
        public PhysicalValue CustomMinFullDisplayValue
        {
            get => GetMatchingPhysicalValue(_customMinFullDisplayValue, PhysicalQuantity, q => DefaultMinFullDisplayValue);
            set => _customMinFullDisplayValue = value;
        }

        public PhysicalValue CustomMaxFullDisplayValue
        {
            get => GetMatchingPhysicalValue(_customMaxFullDisplayValue, PhysicalQuantity, q => DefaultMaxFullDisplayValue);
            set => _customMaxFullDisplayValue = value;
        }

        /// <summary>
        /// Null without a quantity even if an owner exists; otherwise the owner's default for the
        /// primary output, or null without an owner.
        /// </summary>
        public virtual PhysicalValue DefaultMinFullDisplayValue => PhysicalQuantity != null
                                                                       ? EntityOwner?.GetDefaultMinFullDisplayValue(
                                                                           PrimaryOutputNumber)
                                                                       : null;

        public virtual PhysicalValue DefaultMaxFullDisplayValue => PhysicalQuantity != null
                                                                       ? EntityOwner?.GetDefaultMaxFullDisplayValue(
                                                                           PrimaryOutputNumber)
                                                                       : null;

        /// <summary>
        /// Exposes the DMS-typed components through the general static entity interface.
        /// </summary>
        IEnumerable<IScalarComponent> IStaticDataEntity.ScalarComponents => ScalarComponents;

        /// <summary>
        /// Only this constructor adds the alarm state entity; the id-based one below does not call
        /// CreateStateEntities.
        /// </summary>
        protected DmsXtranStaticDataEntity()
        {
            CreateStateEntities();
        }

        protected DmsXtranStaticDataEntity(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// When the owning extraction itself is removed, this entity is listed once as modified;
        /// the Contains check keeps it from being added twice.
        /// </summary>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            if (objToRemove is DmsXtranExtraction && (EntityOwner != null) && ReferenceEquals(EntityOwner, objToRemove)
                && !modifiedObjects.Contains(this))
            {
                modifiedObjects.Add(this);
            }

            base.RemoveReference(objToRemove, modifiedObjects);
        }

        /// <summary>
        /// For associated configuration entities the owner's links are used instead of the base
        /// lookup, and only waveform and spectrum entities that are of type T and pass the filter
        /// are kept.
        /// </summary>
        protected override void GetLinkedDataEntities<T>(DataEntityLink link, Predicate<T> filter, List<T> entities)
        {
            // Returning early means the base implementation is not consulted for this link type.
            if (link == DataEntityLink.AssociateConfigurationEntities)
            {
                var linkedEntities = new List<IDataEntity>();
                EntityOwner.GetLinkedDataEntities(link, linkedEntities);

                entities.AddRange(linkedEntities.OfType<DmsXtranWaveformDataEntity>().OfType<T>().Where(e => filter(e)));
                entities.AddRange(linkedEntities.OfType<IDmsSpectrumDataEntity>().OfType<T>().Where(e => filter(e)));

                return;
            }

            base.GetLinkedDataEntities(link, filter, entities);
        }

        /// <summary>
        /// In the hardware view the owner is the parent; every other view defers to the base class.
        /// </summary>
        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            if (view.Equals(ConfigurationView.Hardware))
            {
                return EntityOwner;
            }

            return base.GetParent(view);
        }

        /// <summary>
        /// The entity is its own single alarm source.
        /// </summary>
        public IEnumerable<ILantariaEntity> GetAlarmSourceEntities()
        {
            return new List<ILantariaEntity> { this };
        }

        public IEnumerable<IAlarm> GetSourceAlarms()
        {
            return Alarms;
        }

        /// <summary>
        /// Null when there is no owner or the owner's block is not of type T.
        /// </summary>
        protected override T GetProcessingBlock<T>()
        {
            return EntityOwner?.ProcessingBlock as T;
        }

        /// <summary>
        /// Base state is copied first; the custom values are then copied from the raw fields and
        /// cloned, so a null stays null and the copy shares no instance with the source.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            if (sourceNode is DmsXtranStaticDataEntity dataEntity)
            {
                UseCustomFullDisplayValues = dataEntity.UseCustomFullDisplayValues;
                _customMaxFullDisplayValue = dataEntity._customMaxFullDisplayValue?.Clone();
                _customMinFullDisplayValue = dataEntity._customMinFullDisplayValue?.Clone();
            }
        }

        /// <summary>
        /// Only the owner, when present, is reported; base parents are not added.
        /// </summary>
        protected override void GetParents(List<IConfigurationNode> parents)
        {
            EntityOwner.DoIfNotNull(parents.Add);
        }

        /// <summary>
        /// Beyond base checks, UsedOutputNumbers is run through a ContainsValidator built from -1,
        /// a condition on IsActive and a flag, with failures reported as activation errors.
        /// </summary>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            this.ValidateProperty(de => de.UsedOutputNumbers, ValidationResultLevel.ActivationError,
                                  DmsValidationResultMessageProvider.DataEntityTypeNotValidComparingToExtractionType,
                                  nameof(UsedOutputNumbers),
                                  new ContainsValidator<DmsXtranStaticDataEntity, int>(-1, de => de.IsActive, true),
                                  results);
        }

        /// <summary>
        /// Children exist only in the hardware view, and then only the specific alarms; the base
        /// children are not added.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children, ConfigurationView view)
        {
            if (Equals(view, ConfigurationView.Hardware))
            {
                children.AddRange(SpecificAlarms);
            }
        }

        /// <summary>
        /// False when any link from processing block to measurement block is missing.
        /// </summary>
        protected bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
        {
            var measurementBlock = ProcessingBlock?.Module?.MeasurementBlock;

            return (measurementBlock != null) && measurementBlock.IsUsedOnRealTimeNetwork(scalarComponent);
        }

        /// <summary>
        /// Appends fourteen validity-flag entities and one refresh entity, fifteen in all, to the
        /// list.
        /// </summary>
        protected static void InitializeValidityFlagBooleanEntities(List<IBooleanEntity> booleanEntities,
                                                                     IDmsScalarComponent scalarComponent,
                                                                     params string[] guids)
        {
            if (guids is null)
            {
                throw new ArgumentNullException(nameof(guids));
            }

            // Fewer than fourteen ids fails; any ids past the fourteenth are ignored.
            if (guids.Length < 14)
            {
                throw new ArgumentException(nameof(guids));
            }

            // Position matters: guids[0] identifies SaturationAc, guids[1] SaturationDc, and so on
            // in the order below.
            var i = 0;

            booleanEntities.Add(new ValidityFlagBooleanEntity(scalarComponent, DmsDataFlags.SaturationAc,
                                                              ConfigurationNodeType.ToIdentifier(guids[i++])));
            booleanEntities.Add(new ValidityFlagBooleanEntity(scalarComponent, DmsDataFlags.SaturationDc,
                                                              ConfigurationNodeType.ToIdentifier(guids[i++])));
            booleanEntities.Add(new ValidityFlagBooleanEntity(scalarComponent, DmsDataFlags.Stabilization,
                                                              ConfigurationNodeType.ToIdentifier(guids[i++])));
            booleanEntities.Add(new ValidityFlagBooleanEntity(scalarComponent, DmsDataFlags.SensorNotOk,
                                                              ConfigurationNodeType.ToIdentifier(guids[i++])));
            booleanEntities.Add(new ValidityFlagBooleanEntity(scalarComponent, DmsDataFlags.SensorNotOkAux,
                                                              ConfigurationNodeType.ToIdentifier(guids[i++])));
            booleanEntities.Add(new ValidityFlagBooleanEntity(scalarComponent, DmsDataFlags.CmvNotValid,
                                                              ConfigurationNodeType.ToIdentifier(guids[i++])));
            booleanEntities.Add(new ValidityFlagBooleanEntity(scalarComponent, DmsDataFlags.OutOfSynch,
                                                              ConfigurationNodeType.ToIdentifier(guids[i++])));
            booleanEntities.Add(new ValidityFlagBooleanEntity(scalarComponent, DmsDataFlags.OverSpeed,
                                                              ConfigurationNodeType.ToIdentifier(guids[i++])));
            booleanEntities.Add(new ValidityFlagBooleanEntity(scalarComponent, DmsDataFlags.UnderSpeed,
                                                              ConfigurationNodeType.ToIdentifier(guids[i++])));
            booleanEntities.Add(new ValidityFlagBooleanEntity(scalarComponent, DmsDataFlags.ResamplingFreqOutOfSpec,
                                                              ConfigurationNodeType.ToIdentifier(guids[i++])));
            booleanEntities.Add(new ValidityFlagBooleanEntity(scalarComponent, DmsDataFlags.AdaptiveNotValid,
                                                              ConfigurationNodeType.ToIdentifier(guids[i++])));
            booleanEntities.Add(new ValidityFlagBooleanEntity(scalarComponent, DmsDataFlags.OverAccelaration,
                                                              ConfigurationNodeType.ToIdentifier(guids[i++])));
            booleanEntities.Add(new ValidityFlagBooleanEntity(scalarComponent, DmsDataFlags.OverDeccelaration,
                                                              ConfigurationNodeType.ToIdentifier(guids[i++])));
            // The last flag reads guids[13] without advancing the index.
            booleanEntities.Add(new ValidityFlagBooleanEntity(scalarComponent, DmsDataFlags.TachoNotReceived,
                                                              ConfigurationNodeType.ToIdentifier(guids[i])));

            // The refresh entity is always added after the fourteen flag entities.
            booleanEntities.Add(new DmsScalarComponentRefreshBooleanEntity(scalarComponent));
        }

        protected override void FillMetaData(MetaDataCollection collection)
        {
            base.FillMetaData(collection);

            // Band start and stop metadata apply only when the owner is a frequency-domain
            // extraction.
            if (EntityOwner is DmsXtranFrequencyDomainExtraction)
            {
                collection.Add(DmsMetaData.BandStart);
                collection.Add(DmsMetaData.BandStop);
            }
        }

        private void CreateStateEntities()
        {
            // Gives the entity one alarm state entity.
            StateEntities.Add(new LantariaAlarmStateEntity());
        }
    }
}
