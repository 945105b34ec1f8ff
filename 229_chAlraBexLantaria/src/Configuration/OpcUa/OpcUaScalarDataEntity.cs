/*
 * Defines an OPC UA data entity for a single scalar value with a scale factor and an offset, built
 * on the static data entity base. Both values are read and written through GetValue and SetValue
 * under their property names, and the persistence lambdas, validation and copying all go through
 * those properties. Persistence, validation and copying each chain to the base class's definition,
 * rules or copy, so inherited state is handled there and only the two floats are added here.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.OpcUa;

namespace ch.AlraBex.Lantaria.Configuration.OpcUa
{
    public sealed class OpcUaScalarDataEntity : OpcUaStaticDataEntity, IScalarDataEntity
    {
        /// <summary>
        /// The factory calls the Guid constructor, which does not apply the parameterless
        /// constructor's defaults, so a loaded entity takes its ScaleFactor and Offset from the
        /// stored properties; passing the base definition keeps inherited properties persisted as
        /// well.
        /// </summary>
        public static readonly PersistedElementDefinition<OpcUaScalarDataEntity> PersistanceDefinition =
            new PersistedElementDefinition<OpcUaScalarDataEntity>("OpcUaScalarDataDefinition", new IPropertyDefinition<OpcUaScalarDataEntity>[]
                {
                    new ObjectDefinition<OpcUaScalarDataEntity, float>(nameof(ScaleFactor), e => e.ScaleFactor, (e, v) =>
                        {e.ScaleFactor = v;}, true),

                    new ObjectDefinition<OpcUaScalarDataEntity, float>(nameof(Offset), e => e.Offset, (e, v) =>
                        {e.Offset = v;}, true)
                },
                id => new OpcUaScalarDataEntity(id), OpcUaStaticDataEntity.PersistanceDefinition, null);

        #region IConfigurationNode

        protected override ConfigurationNodeType NodeType
        {
            get { return OpcUaConfigurationNodeTypeProvider.OpcUaScalarDataEntity; }
        }

        #endregion

        #region IElementDescriptor

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        #endregion

        #region IScalarDataEntity

        /// <summary>
        /// Declares a warning-level comparison of ScaleFactor against 0 with LogicalOperation.More,
        /// separate from the not-equal-to-zero rule built in GetValidationRules.
        /// </summary>
        [ComparisonValidation(0F, LogicalOperation.More, "73C0A6B0-5370-406A-9231-E9E17739E0D3", ValidationResultLevel.Warning)]
        [LocalizedDisplayName(typeof(Localization.Packages.Common.Measurements), "ScaleFactor")]
        public float ScaleFactor
        {
            get { return GetValue<float>(nameof(ScaleFactor)); }
            set { SetValue<float>(value, nameof(ScaleFactor)); }
        }

        [LocalizedDisplayName(typeof(Localization.Packages.Common.Measurements), "Offset")]
        public float Offset
        {
            get { return GetValue<float>(nameof(Offset)); }
            set { SetValue<float>(value, nameof(Offset)); }
        }

        public override DataType DataType
        {
            get { return DataType.Scalar; }
        }

        public override IEnumerable<IScalarComponent> ScalarComponents
        {
            // A fresh one-element array is returned on each read, containing only the inherited
            // AmplitudeScalarComponent.
            get { return new[] { AmplitudeScalarComponent }; }
        }

        #endregion

        public OpcUaScalarDataEntity()
        {
            // Unit is set first because the two display limits below are built in that unit,
            // giving a display range of 0 to 1.
            Unit = PhysicalQuantity.DefaultUnit;
            MaxFullDisplayValue = new PhysicalValue(1f, Unit, true);
            MinFullDisplayValue = new PhysicalValue(0f, Unit, true);
            ScaleFactor = 1f;
            Offset = 0f;
        }

        public OpcUaScalarDataEntity(Guid id)
            : base(id)
        {
        }

        public override Common.Configuration.ValidationFramework.Rules.ValidationRuleSet GetValidationRules()
        {
            var baseRuleSet = base.GetValidationRules();

            // Warns when ScaleFactor equals the constant 0f, for example a ScaleFactor of 0 yields
            // the ScaleFactorDifferentFromZero message at warning level.
            var rules = new List<IValidationRule>()
            {
                new ValueComparisonValidationRule<OpcUaScalarDataEntity>(ValidationResultLevel.Warning, e => e.ScaleFactor,
                                                                     e => 0f, ValueComparisonType.NotEquals,
                                                                     _ => Localization.Packages.Common.Measurements.ScaleFactorDifferentFromZero,
                                                                     null, null)
            };

            // Passing the base rule set chains the inherited rules behind this one.
            return new ValidationRuleSet(this.GetType(), rules, baseRuleSet);
        }

        protected override void CopyFrom(Common.Configuration.ConfigurationNode sourceNode, Common.Configuration.CloneManager.ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            // If the source is another node type, only the base copy applies and ScaleFactor and
            // Offset keep their current values.
            var vectorDataEntity = sourceNode as OpcUaScalarDataEntity;
            if (vectorDataEntity != null)
            {
                ScaleFactor = vectorDataEntity.ScaleFactor;
                Offset = vectorDataEntity.Offset;
            }
        }
    }
}
