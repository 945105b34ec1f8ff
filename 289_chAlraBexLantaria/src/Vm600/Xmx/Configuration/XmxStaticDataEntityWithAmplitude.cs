/*
 * Adds an amplitude scalar component and an amplitude fixed-limits alarm to an Xmx static data
 * entity, and persists both on top of the base entity's persisted properties. The parameterless
 * constructor builds the component, a fresh alarm and an alarm state entity. The id constructor
 * sets none of them. The alarm is exposed through the alarm interface, SpecificAlarms and
 * TryGetAlarm, and is kept in step when the parent chain changes or ids are renewed.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    public abstract class XmxStaticDataEntityWithAmplitude : XmxStaticDataEntity, IAlarmStaticDataEntity
    {
        /// <summary>
        /// Declares two object properties, each with a getter lambda, a setter lambda and a true
        /// flag, and chains them to XmxStaticDataEntity.PersistanceDefinition as the parent
        /// definition.
        /// </summary>
        public static readonly PersistedElementDefinition<XmxStaticDataEntityWithAmplitude> PersistanceDefinition =
            new PersistedElementDefinition<XmxStaticDataEntityWithAmplitude>(nameof(XmxStaticDataEntityWithAmplitude), new IPropertyDefinition<XmxStaticDataEntityWithAmplitude>[]
            {
                new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmxStaticDataEntityWithAmplitude, XmxAmplitudeFixedLimitsAlarm>(nameof(AmplitudeFixedLimitsAlarm), dataEntity => dataEntity.AmplitudeFixedLimitsAlarm, (dataEntity, fixedLimitsAlarm) => dataEntity.AmplitudeFixedLimitsAlarm = fixedLimitsAlarm, true),
                new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmxStaticDataEntityWithAmplitude, XmxScalarComponent>(nameof(AmplitudeScalarComponent), entity => entity.AmplitudeScalarComponent, (entity, scalarComponent) => entity.AmplitudeScalarComponent = scalarComponent, true)
            },XmxStaticDataEntity.PersistanceDefinition,null);

        protected override ScalarComponentDimension PrimaryScalarComponentDimension
        {
            // The primary dimension is whatever the amplitude component carries, which is
            // Amplitude when InitializeScalarComponents built it.
            get { return AmplitudeScalarComponent.Dimension; }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public XmxAmplitudeFixedLimitsAlarm AmplitudeFixedLimitsAlarm
        {
            get { return GetValue<XmxAmplitudeFixedLimitsAlarm>(); }
            set { SetValue(value); }
        }

        IAmplitudeFixedLimitsAlarm IAlarmStaticDataEntity.AmplitudeFixedLimitsAlarm
        {
            get { return AmplitudeFixedLimitsAlarm; }
            // Because of the as cast, an interface value that is not an
            // XmxAmplitudeFixedLimitsAlarm is stored as null.
            set { AmplitudeFixedLimitsAlarm = value as XmxAmplitudeFixedLimitsAlarm; }
        }
        public XmxScalarComponent AmplitudeScalarComponent
        {
            get { return GetValue<XmxScalarComponent>(); }
            protected set { SetValue(value); }
        }

        public override IEnumerable<IAlarm> SpecificAlarms
        {
            get
            {
                // Without an alarm the base alarms are used; with one, only the amplitude alarm is
                // returned and the base alarms are not added to it.
                if (AmplitudeFixedLimitsAlarm == null)
                {
                    return base.SpecificAlarms;
                }

                return new[] { AmplitudeFixedLimitsAlarm };
            }
        }

        /// <summary>
        /// Only this constructor creates the component, alarm and state entity; the id constructor
        /// leaves all three unset.
        /// </summary>
        protected XmxStaticDataEntityWithAmplitude()
        {
            InitializeScalarComponents();
            AmplitudeFixedLimitsAlarm = new XmxAmplitudeFixedLimitsAlarm();

            CreateStateEntities();
        }

        protected XmxStaticDataEntityWithAmplitude(Guid id)
            : base(id)
        {
        }

        public bool TryGetAlarm(ScalarComponentDimension dimension, out XmxFixedLimitsAlarm alarm)
        {
            switch (dimension)
            {
                // Only Amplitude maps to an alarm, and the result is true only when that alarm is
                // set; a null alarm returns false with alarm null.
                case ScalarComponentDimension.Amplitude:
                    alarm = AmplitudeFixedLimitsAlarm;
                    return alarm != null;
                default:
                    alarm = null;
                    return false;
            }
        }

        public override void HandleParentChainChanged()
        {
            // The alarm is updated with the current PhysicalQuantity before the base handles the
            // change, and this step is skipped when there is no alarm.
            AmplitudeFixedLimitsAlarm?.Update(PhysicalQuantity);
            base.HandleParentChainChanged();
        }

        public override void RenewIds()
        {
            base.RenewIds();
            // Alarm ids are renewed after the entity's own ids.
            AmplitudeFixedLimitsAlarm?.RenewIds();
        }

        private void CreateStateEntities()
        {
            StateEntities.Add(new LantariaAlarmStateEntity());
        }

        private void InitializeScalarComponents()
        {
            // Built with a first argument of 0 and the Amplitude dimension, which
            // PrimaryScalarComponentDimension then reports.
            AmplitudeScalarComponent = new XmxScalarComponent(0, ScalarComponentDimension.Amplitude);
        }
    }
}
