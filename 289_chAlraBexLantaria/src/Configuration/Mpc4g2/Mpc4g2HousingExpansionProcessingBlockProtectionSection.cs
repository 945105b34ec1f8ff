/*
 * Declares the abstract protection section of a housing expansion block. When built with no
 * arguments, it gets a scalar data entity in the Expansion quantity, starting at zero. When built
 * with an id, it leaves the data entity to the base class. Validation adds two activation-error
 * rules to the inherited ones. The owning block's physical quantity must be set and must equal
 * Expansion.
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

public abstract class Mpc4g2HousingExpansionProcessingBlockProtectionSection : Mpc4g2QuasiStaticProcessingBlockProtectionSection
{
    public static readonly PersistedElementDefinition<Mpc4g2HousingExpansionProcessingBlockProtectionSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2HousingExpansionProcessingBlockProtectionSection>("Mpc4g2HousingExpansionProcessingBlockProtectionSection", new IPropertyDefinition<Mpc4g2HousingExpansionProcessingBlockProtectionSection>[0], Mpc4g2QuasiStaticProcessingBlockProtectionSection.PersistanceDefinition, null);

    protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2HousingExpansionProcessingBlockProtectionSection;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    protected Mpc4g2HousingExpansionProcessingBlockProtectionSection()
    {
        // Only this constructor creates the data entity; the Guid overload does not call
        // Initialize.
        Initialize();
    }

    protected Mpc4g2HousingExpansionProcessingBlockProtectionSection(Guid id)
        : base(id)
    {
    }

    public override ValidationRuleSet GetValidationRules()
    {
        // The inherited rules are passed as the parent set below, so they still apply alongside
        // the two added here.
        ValidationRuleSet validationRules = base.GetValidationRules();
        // Both lambdas cast ProcessingBlock to Mpc4g2HousingExpansionProcessingBlock, which throws
        // InvalidCastException for any other block type. The equality rule's last lambda limits it
        // to a non-null quantity. A missing quantity therefore yields only the not-null error, not
        // two errors.
        List<IValidationRule> rules = new List<IValidationRule>
        {
            new IsNotNullValidationRule<Mpc4g2HousingExpansionProcessingBlockProtectionSection, PhysicalQuantity>(ValidationResultLevel.ActivationError, (Mpc4g2HousingExpansionProcessingBlockProtectionSection pb) => ((Mpc4g2HousingExpansionProcessingBlock)pb.ProcessingBlock).PhysicalQuantity),
            new EqualsValidationRule<Mpc4g2HousingExpansionProcessingBlockProtectionSection, PhysicalQuantity>(ValidationResultLevel.ActivationError, (Mpc4g2HousingExpansionProcessingBlockProtectionSection pb) => ((Mpc4g2HousingExpansionProcessingBlock)pb.ProcessingBlock).PhysicalQuantity, (Mpc4g2HousingExpansionProcessingBlockProtectionSection pb) => PhysicalQuantities.Expansion, null, (Mpc4g2HousingExpansionProcessingBlockProtectionSection pb) => ((Mpc4g2HousingExpansionProcessingBlock)pb.ProcessingBlock).PhysicalQuantity != null)
        };
        // GetType() keys the rule set to the runtime subclass rather than this abstract type.
        return new ValidationRuleSet(GetType(), rules, validationRules);
    }

    private void Initialize()
    {
        // The starting value is 0 in the Expansion quantity's default unit.
        DcDomainParameters domainParameters = new DcDomainParameters(PhysicalQuantities.Expansion, new PhysicalValue(0f, PhysicalQuantities.Expansion.DefaultUnit, true));
        // The new data entity has auto-naming switched on.
        base.DataEntity = new Mpc4g2ScalarDomainDataEntity(domainParameters)
        {
            IsAutoNaming = true
        };
    }
}
