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
///     Describes the mpc4G2 shaft axial position collar alarm protection/safety parameters.
/// </summary>
public abstract class Mpc4g2ShaftAxialPositionCollarProcessingBlockProtectionSection
  : Mpc4g2QuasiStaticProcessingBlockProtectionSection
{
  /// <summary>
  ///     The persistance definition mainly specifying the data "table" definition for this config item.
  /// </summary>
  public static readonly PersistedElementDefinition<Mpc4g2ShaftAxialPositionCollarProcessingBlockProtectionSection>
    PersistanceDefinition;

  /// <inheritdoc />
  protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider
                                                        .Mpc4g2ShaftAxialPositionCollarProcessingBlockProtectionSection;

  /// <inheritdoc />
  public override IElementDefinition ElementDefinition => PersistanceDefinition;

  /// <summary>
  ///     Initializes a new instance of the
  ///     <see cref="Mpc4g2ShaftAxialPositionCollarProcessingBlockProtectionSection" />
  ///     class.
  /// </summary>
  protected Mpc4g2ShaftAxialPositionCollarProcessingBlockProtectionSection()
  {
    // Only new sections get default domain parameters here; the id constructor skips this and
    // relies on the base or on loading.
    this.Initialize();
  }

  /// <summary>
  ///     Initializes a new instance of the
  ///     <see cref="Mpc4g2ShaftAxialPositionCollarProcessingBlockProtectionSection" />
  ///     class.
  /// </summary>
  /// <param name="id">The unique id.</param>
  protected Mpc4g2ShaftAxialPositionCollarProcessingBlockProtectionSection(Guid id)
    : base(id)
  {
  }

  /// <summary>
  ///     Specifies the validation rules that shall be applied to check whether the content is meaningful.
  /// </summary>
  /// <returns>A <see cref="ValidationRuleSet" /> of validation rules that shall be applied.</returns>
  public override ValidationRuleSet GetValidationRules()
  {
    // Inherited rules go in as the base rule set, so these three checks are applied on top of
    // them.
    var baseRules = base.GetValidationRules();
    // Each rule casts DomainParameters to DcDomainParameters; a different parameter type causes a
    // cast failure during validation, not a rule error.
    var rules = new List<IValidationRule>
    {
      new IsNotNullValidationRule<Mpc4g2ShaftAxialPositionCollarProcessingBlockProtectionSection, PhysicalQuantity>(
        level: ValidationResultLevel.ActivationError,
        valueGetter: x =>
          ((DcDomainParameters)x.DataEntity.DomainParameters).PhysicalQuantity),
      new IsNotNullValidationRule<Mpc4g2ShaftAxialPositionCollarProcessingBlockProtectionSection, PhysicalValue>(
        level: ValidationResultLevel.ActivationError,
        valueGetter: x =>
          ((DcDomainParameters)x.DataEntity.DomainParameters).Gap),
      new EqualsValidationRule<Mpc4g2ShaftAxialPositionCollarProcessingBlockProtectionSection, PhysicalQuantity>(
        level: ValidationResultLevel.ActivationError,
        valueGetter: x =>
          ((DcDomainParameters)x.DataEntity.DomainParameters).PhysicalQuantity,
        valueGetterReference: x => PhysicalQuantities.Position)
    };
    // Keying by GetType ties the resulting set to the concrete derived type.
    return new ValidationRuleSet(this.GetType(), rules: rules, parentValidationRuleSet: baseRules);
  }

  /// <summary>
  ///     Initializes this instance.
  /// </summary>
  private void Initialize()
  {
    // These defaults pass validation at once: Position as the quantity, and a zero gap in the Gap
    // default unit.
    var domainParams = new DcDomainParameters(
      PhysicalQuantities.Position,
      new PhysicalValue(0.0f, PhysicalQuantities.Gap.DefaultUnit, true));

    // Auto naming gives the new section a generated name.
    this.DataEntity = new Mpc4g2ScalarDomainDataEntity(domainParams)
    {
      IsAutoNaming = true
    };
  }

  /// <summary>
  /// This type is stored under the RotorAxialPositionCollarAlarmSection guid, which differs from
  /// the name of the class; existing data depends on it, so it must not be renamed to match.
  /// </summary>
  static Mpc4g2ShaftAxialPositionCollarProcessingBlockProtectionSection()
  {
    // No own property definitions are given; stored fields all come from the base protection
    // section definition.
    PersistanceDefinition =
      new PersistedElementDefinition<Mpc4g2ShaftAxialPositionCollarProcessingBlockProtectionSection>(
        guid: Guids.Mpc4g2RotorAxialPositionCollarAlarmSection,
        propertyDefinitions: new IPropertyDefinition<Mpc4g2ShaftAxialPositionCollarProcessingBlockProtectionSection>[]
        {
        },
        baseElements: Mpc4g2QuasiStaticProcessingBlockProtectionSection.PersistanceDefinition);
  }
}
