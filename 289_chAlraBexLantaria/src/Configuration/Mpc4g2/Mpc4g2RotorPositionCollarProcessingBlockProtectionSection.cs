namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

/// <summary>
///     Describes the mpc4G2 rotor position collar alarm protection/safety parameters.
/// </summary>
public abstract class Mpc4g2RotorPositionCollarProcessingBlockProtectionSection
  : Mpc4g2QuasiStaticProcessingBlockProtectionSection
{
  /// <summary>
  ///     The persistance definition mainly specifying the data "table" definition for this config item.
  /// </summary>
  public static readonly PersistedElementDefinition<Mpc4g2RotorPositionCollarProcessingBlockProtectionSection>
    PersistanceDefinition;

  /// <inheritdoc />
  protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider
                                                        .Mpc4g2RotorPositionCollarProcessingBlockProtectionSection;

  /// <inheritdoc />
  public override IElementDefinition ElementDefinition => PersistanceDefinition;

  /// <summary>
  ///     Initializes a new instance of the <see cref="Mpc4g2RotorPositionCollarProcessingBlockProtectionSection" /> class.
  /// </summary>
  protected Mpc4g2RotorPositionCollarProcessingBlockProtectionSection()
  {
    // Only the parameterless constructor seeds a data entity; the id constructor leaves DataEntity
    // to the base class or to whatever later loads it.
    this.Initialize();
  }

  /// <summary>
  ///     Initializes a new instance of the <see cref="Mpc4g2RotorPositionCollarProcessingBlockProtectionSection" /> class.
  /// </summary>
  /// <param name="id">The unique id.</param>
  protected Mpc4g2RotorPositionCollarProcessingBlockProtectionSection(Guid id)
    : base(id)
  {
  }

  /// <summary>
  ///     Specifies the validation rules that shall be applied to check whether the content is meaningful.
  /// </summary>
  /// <returns>A <see cref="ValidationRuleSet" /> of validation rules that shall be applied.</returns>
  public override ValidationRuleSet GetValidationRules()
  {
    // Base rules are passed to the rule set separately, so the rules below add to the inherited
    // checks rather than replacing them.
    var baseRules = base.GetValidationRules();
    // All three rules cast DomainParameters to DcDomainParameters, so a data entity holding
    // another parameter type fails the cast during validation.
    var rules = new List<IValidationRule>
    {
      new IsNotNullValidationRule<Mpc4g2RotorPositionCollarProcessingBlockProtectionSection, PhysicalQuantity>(
        level: ValidationResultLevel.ActivationError,
        valueGetter: x =>
          ((DcDomainParameters)x.DataEntity.DomainParameters).PhysicalQuantity),
      new IsNotNullValidationRule<Mpc4g2RotorPositionCollarProcessingBlockProtectionSection, PhysicalValue>(
        level: ValidationResultLevel.ActivationError,
        valueGetter: x =>
          ((DcDomainParameters)x.DataEntity.DomainParameters).Gap),
      new EqualsValidationRule<Mpc4g2RotorPositionCollarProcessingBlockProtectionSection, PhysicalQuantity>(
        level: ValidationResultLevel.ActivationError,
        valueGetter: x =>
          ((DcDomainParameters)x.DataEntity.DomainParameters).PhysicalQuantity,
        valueGetterReference: x => PhysicalQuantities.Position)
    };
    // The concrete runtime type keys the rule set, so each derived class gets its own set built on
    // these rules.
    return new ValidationRuleSet(this.GetType(), rules: rules, parentValidationRuleSet: baseRules);
  }

  /// <summary>
  ///     Initializes this instance.
  /// </summary>
  private void Initialize()
  {
    // Defaults satisfy all three rules: quantity is Position and the gap is 0.0 in the Gap
    // quantity's default unit, never null.
    var domainParams = new DcDomainParameters(
      PhysicalQuantities.Position,
      new PhysicalValue(0.0f, PhysicalQuantities.Gap.DefaultUnit, true));

    // Auto naming is on, so a new section starts with a generated name rather than an empty one.
    this.DataEntity = new Mpc4g2ScalarDomainDataEntity(domainParams)
    {
      IsAutoNaming = true
    };
  }

  /// <summary>
  /// The element definition declares no own properties, so everything persisted comes from the
  /// quasi-static base definition.
  /// </summary>
  static Mpc4g2RotorPositionCollarProcessingBlockProtectionSection()
  {
    // The guid identifies this element type in storage; changing it detaches existing stored
    // sections from this class.
    PersistanceDefinition =
      new PersistedElementDefinition<Mpc4g2RotorPositionCollarProcessingBlockProtectionSection>(
        guid: Guids.Mpc4g2RotorPositionCollarAlarmSection,
        propertyDefinitions: new IPropertyDefinition<Mpc4g2RotorPositionCollarProcessingBlockProtectionSection>[]
        {
        },
        baseElements: Mpc4g2QuasiStaticProcessingBlockProtectionSection.PersistanceDefinition);
  }
}
