/*
 * Defines the protection section for position-type processing blocks, which keeps its data entity
 * fixed to the Position quantity. The parameterless constructor builds a default scalar data
 * entity with Position parameters and a zero gap. The Guid constructor skips that step and leaves
 * the data entity to the base class. Validation adds activation-error rules on top of the
 * inherited rule set. The static constructor chains this type's persistence definition to the
 * quasi-static protection section's definition.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract class Mpc4g2PositionProcessingBlockProtectionSection : Mpc4g2QuasiStaticProcessingBlockProtectionSection, IDataEntityDcDomainPhysicalQuantityProvider
{
    public static readonly PersistedElementDefinition<Mpc4g2PositionProcessingBlockProtectionSection> PersistanceDefinition;

    protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2PositionProcessingBlockProtectionSection;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Always Position, whatever the data entity holds; Initialize reads it to seed the default
    /// parameters.
    /// </summary>
    public PhysicalQuantity DcDomainPhysicalQuantity => PhysicalQuantities.Position;

    /// <summary>
    /// Only this overload runs Initialize, so a section built here starts with a Position data
    /// entity and a zero gap.
    /// </summary>
    protected Mpc4g2PositionProcessingBlockProtectionSection()
    {
        Initialize();
    }

    protected Mpc4g2PositionProcessingBlockProtectionSection(Guid id)
        : base(id)
    {
    }

    /// <summary>
    /// Builds this type's rules and links them to the base rule set instead of merging them. The
    /// three rules require a physical quantity, require a gap, and require the quantity to equal
    /// Position, each at ActivationError level. Each selector casts DomainParameters to
    /// DcDomainParameters, so evaluating a rule throws InvalidCastException if the entity holds
    /// another parameter type.
    /// </summary>
    public override ValidationRuleSet GetValidationRules()
    {
        ValidationRuleSet validationRules = base.GetValidationRules();
        List<IValidationRule> list = new List<IValidationRule>();
        list.Add(new IsNotNullValidationRule<Mpc4g2PositionProcessingBlockProtectionSection, PhysicalQuantity>(ValidationResultLevel.ActivationError, section => ((DcDomainParameters)section.DataEntity.DomainParameters).PhysicalQuantity, null, null, null));
        list.Add(new IsNotNullValidationRule<Mpc4g2PositionProcessingBlockProtectionSection, PhysicalValue>(ValidationResultLevel.ActivationError, section => ((DcDomainParameters)section.DataEntity.DomainParameters).Gap, null, null, null));
        list.Add(new EqualsValidationRule<Mpc4g2PositionProcessingBlockProtectionSection, PhysicalQuantity>(ValidationResultLevel.ActivationError, section => ((DcDomainParameters)section.DataEntity.DomainParameters).PhysicalQuantity, section => PhysicalQuantities.Position, null, null, null));
        // GetType() keys the set to the runtime subclass, and the base set passed last keeps the
        // inherited rules reachable.
        return new ValidationRuleSet(GetType(), list, validationRules);
    }

    private void Initialize()
    {
        // Seeds the gap as zero in Position's default unit. For example, if that unit is
        // millimetres, the gap starts at 0 mm.
        DcDomainParameters staticDomainParameters = new DcDomainParameters(DcDomainPhysicalQuantity, new PhysicalValue(0f, DcDomainPhysicalQuantity.DefaultUnit, true));
        // Auto-naming is switched on for the new entity.
        base.DataEntity = new Mpc4g2ScalarDomainDataEntity(staticDomainParameters)
        {
            IsAutoNaming = true
        };
    }

    /// <summary>
    /// The definition declares no properties of its own and inherits those of the parent protection
    /// section's definition.
    /// </summary>
    static Mpc4g2PositionProcessingBlockProtectionSection()
    {
        PersistanceDefinition = new PersistedElementDefinition<Mpc4g2PositionProcessingBlockProtectionSection>(EmbeddedStrings.GetString(51023), new IPropertyDefinition<Mpc4g2PositionProcessingBlockProtectionSection>[0], Mpc4g2QuasiStaticProcessingBlockProtectionSection.PersistanceDefinition, null);
    }
}
