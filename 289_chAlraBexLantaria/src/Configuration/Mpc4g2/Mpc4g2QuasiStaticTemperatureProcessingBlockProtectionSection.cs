/*
 * Defines the protection section for temperature processing blocks, which persists under the
 * element name "TemperaturePB" with no properties of its own. Initialize runs only from the
 * parameterless constructor. It gives the section a temperature data entity at 0 in Celsius, so
 * the section starts out in the state that the two rules added by GetValidationRules require.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

/// <summary>
/// Describes a alarms block for a Temperature processing block
/// </summary>
public abstract class Mpc4g2QuasiStaticTemperatureProcessingBlockProtectionSection : Mpc4g2QuasiStaticProcessingBlockProtectionSection
{
    /// <summary>
    /// With no property definitions here, serialization relies entirely on the parent definition
    /// given as the third argument.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2QuasiStaticTemperatureProcessingBlockProtectionSection>
        PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2QuasiStaticTemperatureProcessingBlockProtectionSection>("TemperaturePB",
                new IPropertyDefinition<Mpc4g2QuasiStaticTemperatureProcessingBlockProtectionSection>[] { },
                Mpc4g2QuasiStaticProcessingBlockProtectionSection.PersistanceDefinition);

    /// <summary>
    /// Reports the temperature protection node type instead of the one its base class would supply.
    /// </summary>
    protected override Common.Configuration.ConfigurationNodeType NodeType =>
        Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2QuasiStaticTemperatureProcessingBlockProtectionSection;

    /// <inheritdoc />
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    protected Mpc4g2QuasiStaticTemperatureProcessingBlockProtectionSection()
    {
        Initialize();
    }

    /// <summary>
    /// This path skips Initialize, so this class sets no DataEntity for sections created with an
    /// id.
    /// </summary>
    protected Mpc4g2QuasiStaticTemperatureProcessingBlockProtectionSection(System.Guid id)
        : base(id)
    {
    }

    public override ValidationRuleSet GetValidationRules()
    {
        // Inherited rules become the parent of the returned set, so the two checks below are
        // evaluated in addition to them.
        var baseValidation = base.GetValidationRules();
        // Both rules target DataEntity.DomainParameters.PhysicalQuantity at ActivationError level:
        // one rejects a missing quantity, the other any quantity other than Temperature, such as
        // StaticPressure.
        var validations = new List<IValidationRule>()
        {
            new IsNotNullValidationRule<Mpc4g2QuasiStaticTemperatureProcessingBlockProtectionSection,
                    PhysicalQuantity>(Common.Configuration.Validation.ValidationResultLevel.ActivationError,
                    n => n.DataEntity.DomainParameters.PhysicalQuantity),

            new EqualsValidationRule<Mpc4g2QuasiStaticTemperatureProcessingBlockProtectionSection, PhysicalQuantity>(
                Common.Configuration.Validation.ValidationResultLevel.ActivationError, n => n.DataEntity.DomainParameters.PhysicalQuantity,
                n => PhysicalQuantities.Temperature)
        };

        return new ValidationRuleSet(this.GetType(), validations, baseValidation);
    }

    private void Initialize()
    {
        // Example: a new section holds Temperature with a value of 0 in Celsius, meeting both
        // validation rules.
        var domainParameters = new Common.Configuration.DataEntities.DcDomainParameters(PhysicalQuantities.Temperature, new PhysicalValue(0, SystemUnitsProvider.Units.Celsius));
        // The entity is created with IsAutoNaming set to true.
        DataEntity = new Mpc4g2ScalarDomainDataEntity(domainParameters) { IsAutoNaming = true };
    }
}
