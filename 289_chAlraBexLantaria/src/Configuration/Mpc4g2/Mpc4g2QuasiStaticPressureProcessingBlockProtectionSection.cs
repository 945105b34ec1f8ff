/*
 * Defines the protection section for static-pressure processing blocks. It persists under the
 * element name "PressurePB" and adds no properties to its parent definition. A section built
 * without an id gets a static-pressure data entity from Initialize. GetValidationRules layers two
 * quantity checks over the inherited rules, so a fresh section passes them.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

/// <summary>
/// Describes a alarms block for a pressure processing block
/// </summary>
public abstract class Mpc4g2QuasiStaticPressureProcessingBlockProtectionSection : Mpc4g2QuasiStaticProcessingBlockProtectionSection
{
    /// <summary>
    /// The empty property array means nothing is serialized at this level; all persisted values
    /// come from the parent definition passed as the third argument.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2QuasiStaticPressureProcessingBlockProtectionSection>
        PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2QuasiStaticPressureProcessingBlockProtectionSection>("PressurePB",
                new IPropertyDefinition<Mpc4g2QuasiStaticPressureProcessingBlockProtectionSection>[] { },
                Mpc4g2QuasiStaticProcessingBlockProtectionSection.PersistanceDefinition);

    protected override Common.Configuration.ConfigurationNodeType NodeType =>
        Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2QuasiStaticPressureProcessingBlockProtectionSection;

    /// <inheritdoc />
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    protected Mpc4g2QuasiStaticPressureProcessingBlockProtectionSection()
    {
        Initialize();
    }

    /// <summary>
    /// Unlike the parameterless constructor, this one does not call Initialize, so this class
    /// assigns no DataEntity when a section is created with an id.
    /// </summary>
    protected Mpc4g2QuasiStaticPressureProcessingBlockProtectionSection(System.Guid id)
        : base(id)
    {
    }

    public override ValidationRuleSet GetValidationRules()
    {
        // The inherited rules are fetched first and handed to the new set as its parent, so the
        // rules below extend them rather than replace them.
        var baseValidation = base.GetValidationRules();
        // Both rules read DataEntity.DomainParameters.PhysicalQuantity at ActivationError level:
        // the first needs a value, the second needs it to equal StaticPressure, so a temperature
        // quantity fails the second rule.
        var validations = new List<IValidationRule>()
        {
            new IsNotNullValidationRule<Mpc4g2QuasiStaticPressureProcessingBlockProtectionSection,
                    PhysicalQuantity>(Common.Configuration.Validation.ValidationResultLevel.ActivationError,
                    n => n.DataEntity.DomainParameters.PhysicalQuantity),

            new EqualsValidationRule<Mpc4g2QuasiStaticPressureProcessingBlockProtectionSection, PhysicalQuantity>(
                Common.Configuration.Validation.ValidationResultLevel.ActivationError, n => n.DataEntity.DomainParameters.PhysicalQuantity,
                n => PhysicalQuantities.StaticPressure)
        };

        return new ValidationRuleSet(this.GetType(), validations, baseValidation);
    }

    private void Initialize()
    {
        // Example: a new section starts as StaticPressure with a value of 0 in bar, which
        // satisfies both rules returned by GetValidationRules.
        var domainParameters = new Common.Configuration.DataEntities.DcDomainParameters(PhysicalQuantities.StaticPressure, new PhysicalValue(0, SystemUnitsProvider.Units.Bar));
        DataEntity = new Mpc4g2ScalarDomainDataEntity(domainParameters) { IsAutoNaming = true };
    }
}
