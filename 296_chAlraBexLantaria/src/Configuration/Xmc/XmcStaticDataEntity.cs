/*
 * An abstract configuration entity for static data. It adds an optional fixed-limit alarm, an
 * auto-naming flag and a full display range to the base data entity. The fixed-limit alarm is
 * handled as an owned child: SpecificAlarms and GetChildren report it, CopyFrom clones it,
 * RenewIds gives it new ids, RemoveReference clears it, and ValidateNode range-checks it.
 * Subclasses supply the scalar components and both display range bounds through abstract members.
 * The static constructor builds the persistence definition once, chaining the two persisted
 * properties onto the base entity's definition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Validation.Xmc;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    public abstract class XmcStaticDataEntity : XmcDataEntity, IXmcStaticDataEntity
    {
        protected const string USER_ID_PREFIX = "VAR";
        public static readonly PersistedElementDefinition<XmcStaticDataEntity> PersistanceDefinition;

        /// <summary>
        /// Only this parameterless constructor adds the alarm state entity. An instance built
        /// through the Guid constructor gets no state entity from this class.
        /// </summary>
        protected XmcStaticDataEntity()
        {
            CreateStateEntities();
        }

        protected XmcStaticDataEntity(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// The initializer is what actually sets true. The DefaultValue attribute only advertises
        /// that default to component-model consumers.
        /// </summary>
        [DefaultValue(true)]
        public bool IsAutoNamingEnabled { get; set; } = true;

        public abstract IEnumerable<IScalarComponent> ScalarComponents { get; }

        protected override ConfigurationNodeType NodeType
        {
            get { return XmcConfigurationNodeTypeProvider.XmcStaticDataEntity; }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public override XmcMeasurementMode MeasurementMode
        {
            get { return XmcMeasurementMode.Principal; }
        }

        public XmcFixedLimitAlarm FixedLimitsAlarm
        {
            get => GetValue<XmcFixedLimitAlarm>();
            set => SetValue(value);
        }

        public override IEnumerable<IAlarm> SpecificAlarms
        {
            get
            {
                // Without a fixed-limit alarm the base alarms are returned. With one, the result
                // holds only that alarm and replaces the base list instead of adding to it.
                if (FixedLimitsAlarm == null)
                {
                    return base.SpecificAlarms;
                }

                return new List<IAlarm>(1) { FixedLimitsAlarm };
            }
        }

        /// <summary>
        /// A null maximum yields only a warning. The full-display-range rule is raised at
        /// activation-error level.
        /// </summary>
        [NotNullValidation(ValidationResultLevel.Warning)]
        [global::ch.AlraBex.Lantaria.Configuration.Validation.Xmc.FullDisplayRangeValidation("DC0C2A71-7B5B-4817-A697-1FC1D72DC90B", Level = ValidationResultLevel.ActivationError)]
        public PhysicalValue MaxFullDisplayValue
        {
            get { return GetMaxFullDisplayValue(); }
        }

        [NotNullValidation(ValidationResultLevel.Warning)]
        public PhysicalValue MinFullDisplayValue
        {
            get { return GetMinFullDisplayValue(); }
        }

        protected abstract PhysicalValue GetMaxFullDisplayValue();
        protected abstract PhysicalValue GetMinFullDisplayValue();

        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            // The alarm is cleared only when the removed node is this entity's own fixed-limit
            // alarm. The entity is then recorded once in modifiedObjects so the caller sees it
            // changed. The base call still runs in every case to drop any other references.
            if (objToRemove is XmcFixedLimitAlarm && FixedLimitsAlarm != null && FixedLimitsAlarm == objToRemove)
            {
                FixedLimitsAlarm = null;

                if (!modifiedObjects.Contains(this))
                {
                    modifiedObjects.Add(this);
                }
            }

            base.RemoveReference(objToRemove, modifiedObjects);
        }

        public override void RenewIds()
        {
            // The alarm is an owned child, so it receives new ids together with this entity.
            base.RenewIds();
            FixedLimitsAlarm?.RenewIds();
        }

        public IEnumerable<ILantariaEntity> GetAlarmSourceEntities()
        {
            // The entity itself is the only alarm source it reports.
            return new List<ILantariaEntity>(1) { this };
        }

        public IEnumerable<IAlarm> GetSourceAlarms()
        {
            return Alarms;
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            // The base copies its state first. When the source is not an XmcStaticDataEntity,
            // nothing further is copied.
            base.CopyFrom(sourceNode, cloneManager);

            var source = sourceNode as XmcStaticDataEntity;
            if (source != null)
            {
                if (source.FixedLimitsAlarm != null)
                {
                    // The clone manager supplies the clone that corresponds to the source alarm.
                    // When the source has no alarm, this entity's current alarm is left unchanged.
                    FixedLimitsAlarm = cloneManager.GetClone<XmcFixedLimitAlarm>(source.FixedLimitsAlarm);
                }

                IsAutoNamingEnabled = source.IsAutoNamingEnabled;
            }
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);

            // The Contains check keeps the alarm from being listed twice if the base already added
            // it.
            if (FixedLimitsAlarm != null && !children.Contains(FixedLimitsAlarm))
            {
                children.Add(FixedLimitsAlarm);
            }
        }

        protected override void GetChildren(List<IConfigurationNode> children, ConfigurationView view)
        {
            base.GetChildren(children, view);

            // In view-filtered listings the alarm appears only in the Hardware and Machinery
            // views.
            if (view.Equals(ConfigurationView.Hardware) || view.Equals(ConfigurationView.Machinery))
            {
                if (FixedLimitsAlarm != null && !children.Contains(FixedLimitsAlarm))
                {
                    children.Add(FixedLimitsAlarm);
                }
            }
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            if (FixedLimitsAlarm != null)
            {
                // The range check runs only for an enabled alarm whose unit has a units group. It
                // applies only when that group is Angle.
                if (FixedLimitsAlarm.LimitsUnit != null && FixedLimitsAlarm.LimitsUnit.UnitsGroup != null && !FixedLimitsAlarm.IsDisabled)
                {
                    if (FixedLimitsAlarm.LimitsUnit.UnitsGroup.Equals(SystemUnitsProvider.UnitsGroups.Angle))
                    {
                        // Both bounds come from the mathematical angle convention, converted into
                        // the alarm's own unit so they compare with the limits directly.
                        var minValue = new PhysicalValue(SystemUnitsProvider.AngleConventions.Mathematical.MinimumValue.ConvertValueTo(FixedLimitsAlarm.LimitsUnit), FixedLimitsAlarm.LimitsUnit);

                        var max = new PhysicalValue(SystemUnitsProvider.AngleConventions.Mathematical.MaximumValue.ConvertValueTo(FixedLimitsAlarm.LimitsUnit), FixedLimitsAlarm.LimitsUnit);

                        //validates fixed limit alarm value - min
                        this.ValidateProperty(
                            e => new PhysicalValue(FixedLimitsAlarm.Limits.Min(), FixedLimitsAlarm.LimitsUnit),
                            ValidationResultLevel.Warning,
                            XmcValidationResultMessageProvider.FixedLimitsAlarmOutOfMinimumRange,
                            nameof(FixedLimitsAlarm),
                            new ComparisonValidator<XmcStaticDataEntity, PhysicalValue>(ComparisonOperator.GreaterOrEquals, minValue),
                            results);

                        //validates fixed limit alarm value - max
                        this.ValidateProperty(
                            e => new PhysicalValue(e.FixedLimitsAlarm.Limits.Max(), FixedLimitsAlarm.LimitsUnit),
                            ValidationResultLevel.Warning,
                            XmcValidationResultMessageProvider.FixedLimitsAlarmOutOfMaximumRange,
                            nameof(FixedLimitsAlarm),
                            new ComparisonValidator<XmcStaticDataEntity, PhysicalValue>(ComparisonOperator.LessOrEqual, max),
                            results);
                    }
                }
            }

            //validates max full display value
            this.ValidateProperty(e => e.MaxFullDisplayValue, ValidationResultLevel.Warning, nameof(MaxFullDisplayValue), Singleton<NotNullValidator<XmcStaticDataEntity, PhysicalValue>>.Instance, results);

            //validates min full display value
            this.ValidateProperty(e => e.MinFullDisplayValue, ValidationResultLevel.Warning, nameof(MinFullDisplayValue), Singleton<NotNullValidator<XmcStaticDataEntity, PhysicalValue>>.Instance, results);

            // The strict Greater comparison means equal bounds also give the
            // InvalidFullDisplayRange warning. For example, a minimum of 0 and a maximum of 0 are
            // reported.
            this.ValidateProperty(
                e => e.MaxFullDisplayValue,
                ValidationResultLevel.Warning,
                XmcValidationResultMessageProvider.InvalidFullDisplayRange,
                nameof(MaxFullDisplayValue),
                new ComparisonWithValidator<XmcStaticDataEntity, PhysicalValue>(ComparisonOperator.Greater, e => e.MinFullDisplayValue, nameof(MinFullDisplayValue)),
                results);
        }

        private void CreateStateEntities()
        {
            // Registers the alarm state entity.
            StateEntities.Add(new LantariaAlarmStateEntity());
        }

        static XmcStaticDataEntity()
        {
            // Fixed identifier strings name the element and each persisted property.
            var identifier = "2FC67450-291C-47B1-A636-0EF781A7604A";

            IPropertyDefinition<XmcStaticDataEntity>[] properties =
            {
                new ObjectDefinition<XmcStaticDataEntity, XmcFixedLimitAlarm>("1B84D963-8462-44dd-B9AD-F460C424517B", n => n.FixedLimitsAlarm, (n, v) => n.FixedLimitsAlarm = v, true),
                new ObjectDefinition<XmcStaticDataEntity, bool>("21D599DA-766D-421c-AA42-F6AF38A502A2", n => n.IsAutoNamingEnabled, (n, v) => n.IsAutoNamingEnabled = v, true),
            };

            // The base entity's definition is passed as the parent, so the inherited properties
            // are persisted along with these two.
            PersistanceDefinition = new PersistedElementDefinition<XmcStaticDataEntity>(identifier, properties, XmcDataEntity.PersistanceDefinition);
        }
    }
}
