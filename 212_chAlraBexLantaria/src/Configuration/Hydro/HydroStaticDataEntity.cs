/*
 * Gives a hydro data entity two alarms, a fixed-limits alarm and an amplitude fixed-limits alarm,
 * and carries them through alarm listing, cloning, id renewal, child listing and persistence. An
 * entity built from a measurement type creates both alarms and one alarm state entity. An entity
 * built from an id gets neither; the persistence definition's setters fill the alarms when it is
 * loaded. Subclasses supply the scalar components that split each measured value into numbers.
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
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    public abstract class HydroStaticDataEntity : HydroDataEntity, IAlarmStaticDataEntity
    {
        /// <summary>
        /// Built once in the static constructor with HydroDataEntity's definition as its parent, so
        /// inherited properties are persisted together with the two alarms.
        /// </summary>
        public static readonly PersistedElementDefinition<HydroStaticDataEntity> PersistanceDefinition;

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public abstract IEnumerable<IScalarComponent> ScalarComponents { get; }

        public virtual IFixedLimitsAlarm FixedLimitAlarm
        {
            get { return GetValue<IFixedLimitsAlarm>(); }
            // Only a HydroFixedLimitAlarm is stored; any other value, including null, is ignored
            // and the current alarm stays in place.
            set
            {
                var alarm = value as HydroFixedLimitAlarm;
                if (alarm != null)
                {
                    SetValue(alarm);
                }
            }
        }

        public ServerFixedLimitsAlarm AmplitudeFixedLimitsAlarm
        {
            get { return GetValue<ServerFixedLimitsAlarm>(); }
            set { SetValue(value); }
        }

        IAmplitudeFixedLimitsAlarm IAlarmStaticDataEntity.AmplitudeFixedLimitsAlarm
        {
            get { return AmplitudeFixedLimitsAlarm; }
            // A value that is not a ServerFixedLimitsAlarm turns into null through the cast, so
            // assigning it clears the amplitude alarm.
            set { AmplitudeFixedLimitsAlarm = value as ServerFixedLimitsAlarm; }
        }

        public override IEnumerable<IAlarm> SpecificAlarms
        {
            // Union also drops duplicates, so an alarm that the base list already holds appears
            // once, and the Where removes whichever of the two alarms is unset.
            get { return base.SpecificAlarms.Union(new IFixedLimitsAlarm[] { FixedLimitAlarm }).Union(new ServerFixedLimitsAlarm[] { AmplitudeFixedLimitsAlarm }).Where(n => n != null); }
        }

        protected HydroStaticDataEntity(MeasurementTypeIdentifier measurementTypeIdentifier)
            : base(measurementTypeIdentifier)
        {
            // The alarms are set up before the alarm state entity is added.
            InitializeValues(measurementTypeIdentifier);
            CreateStateEntities();
        }

        /// <summary>
        /// Used when loading by id: no alarms and no state entity are created here, because
        /// persistence supplies them.
        /// </summary>
        protected HydroStaticDataEntity(Guid id)
            : base(id)
        {
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);
            var node = sourceNode as HydroStaticDataEntity;
            if (node != null)
            {
               // Goes through the FixedLimitAlarm setter, so the clone is kept only if it is a
               // HydroFixedLimitAlarm. Otherwise the alarm set by the constructor stays.
               FixedLimitAlarm = cloneManager.GetClone(node.FixedLimitAlarm);
            }
        }

        public override void RenewIds()
        {
            base.RenewIds();
            FixedLimitAlarm.DoIfNotNull(a => a.RenewIds());
        }

        public IEnumerable<ILantariaEntity> GetAlarmSourceEntities()
        {
            // The entity is the single source of its own alarms.
            return new List<ILantariaEntity>(1) { this };
        }

        public IEnumerable<IAlarm> GetSourceAlarms()
        {
            // Returns the inherited Alarms collection rather than SpecificAlarms.
            return Alarms;
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);
            FixedLimitAlarm.DoIfNotNull(children.Add);
            AmplitudeFixedLimitsAlarm.DoIfNotNull(children.Add);
        }

        protected override void GetChildren(List<IConfigurationNode> children, ConfigurationView view)
        {
            base.GetChildren(children, view);

            // Adds the two alarms after the base view children, so the view never
            // filters out the two alarms.
            FixedLimitAlarm.DoIfNotNull(children.Add);
            AmplitudeFixedLimitsAlarm.DoIfNotNull(children.Add);
        }

        private void InitializeValues(MeasurementTypeIdentifier measurementTypeIdentifier)
        {
            UseCustomFullDisplayValues = false;

            FixedLimitAlarm = new HydroFixedLimitAlarm();

            // Looks up the physical quantity for the measurement type id, and its default unit
            // becomes the unit of the amplitude alarm's limits.
            PhysicalQuantity amplitudePhysicalQuantity = DataEntities.PhysicalQuantityProvider.PhysicalQuantityProvider.Instance.GetPhysicalQuantity(measurementTypeIdentifier.MeasurementTypeId);
            // The amplitude alarm starts disabled.
            AmplitudeFixedLimitsAlarm = new ServerFixedLimitsAlarm()
            {
                IsDisabled = true,
                FixedLimitsAlarmsLimitsUnit = amplitudePhysicalQuantity.DefaultUnit
            };
            AmplitudeFixedLimitsAlarm.Update(amplitudePhysicalQuantity);
        }

        private void CreateStateEntities()
        {
            StateEntities.Add(new LantariaAlarmStateEntity());
        }

        static HydroStaticDataEntity()
        {
            const string hydroStaticElementName = "HydroStaticElement";

            var properties = new IPropertyDefinition<HydroStaticDataEntity>[]
                             {
                             new ObjectDefinition<HydroStaticDataEntity, IFixedLimitsAlarm>("FixedLimitAlarm", s => s.FixedLimitAlarm, (d, v) => d.FixedLimitAlarm = v, true),
                             new ObjectDefinition<HydroStaticDataEntity, ServerFixedLimitsAlarm>("AmplitudeFixedLimitsAlarm", s => s.AmplitudeFixedLimitsAlarm, (d, v) => d.AmplitudeFixedLimitsAlarm = v, true),
                             };

            // The persisted element is named HydroStaticElement and lists only the two alarms,
            // while the parent definition adds the inherited properties.
            PersistanceDefinition = new PersistedElementDefinition<HydroStaticDataEntity>(hydroStaticElementName, properties, HydroDataEntity.PersistanceDefinition);
        }
    }
}
