/*
 * Defines the protection section for a shaft axial position (shaft end) block whose data entity
 * holds DC domain parameters, and the checks those parameters must pass before activation. A
 * section created without an id builds its own default data entity, while the id constructor does
 * not call Initialize and leaves the data entity to the base type. Validation reads the physical
 * quantity and gap from that entity and chains its rules onto those of the base protection
 * section.
 */
namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

using System;
using System.Collections.Generic;
using System.Linq.Expressions;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

public abstract class Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection : Mpc4g2QuasiStaticProcessingBlockProtectionSection
{
    #region Fields

    /// <summary>
    /// Adds no persisted properties of its own, because the property array is empty, and chains to
    /// the quasi-static base section's definition.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection>("Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSectionId", new IPropertyDefinition<Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection>[0], Mpc4g2QuasiStaticProcessingBlockProtectionSection.PersistanceDefinition, null);

    #endregion

    #region Properties

    protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection;

    public override IElementDefinition ElementDefinition => Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection.PersistanceDefinition;

    #endregion

    #region Constructors

    /// <summary>
    /// Used when a section is created new, so that it starts with a default data entity; the id
    /// constructor below skips this step.
    /// </summary>
    protected Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection()
    {
        this.Initialize();
    }

    protected Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection(Guid id)
        : base(id)
    { }

    #endregion

    #region Methods

    public override ValidationRuleSet GetValidationRules()
    {
        // All three rules report at ActivationError level. Each selector casts DomainParameters to
        // DcDomainParameters, so a data entity with another parameter type throws
        // InvalidCastException when a selector runs.
        List<IValidationRule> list = new List<IValidationRule>();
        list.Add(new IsNotNullValidationRule<Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection, PhysicalQuantity>(ch.AlraBex.Lantaria.Common.Configuration.Validation.ValidationResultLevel.ActivationError, item => ((DcDomainParameters)item.DataEntity.DomainParameters).PhysicalQuantity, null, null, null));
        list.Add(new IsNotNullValidationRule<Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection, PhysicalValue>(ch.AlraBex.Lantaria.Common.Configuration.Validation.ValidationResultLevel.ActivationError, item => ((DcDomainParameters)item.DataEntity.DomainParameters).Gap, null, null, null));
        list.Add(new EqualsValidationRule<Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection, PhysicalQuantity>(ch.AlraBex.Lantaria.Common.Configuration.Validation.ValidationResultLevel.ActivationError, item => ((DcDomainParameters)item.DataEntity.DomainParameters).PhysicalQuantity, item => PhysicalQuantities.Position, null, null, null));

        var validationRuleSet = base.GetValidationRules();
        // GetType gives the runtime type, so the set is keyed by the concrete derived section, and
        // the base rules are passed in as the parent set.
        return new ValidationRuleSet(this.GetType(), list, validationRuleSet);
    }

    private void Initialize()
    {
        // These defaults pass the rules above. The quantity is Position, which satisfies both the
        // not-null check and the Equals check. The gap is a non-null 0.0 in the Gap quantity's
        // default unit, which satisfies the not-null gap check.
        DcDomainParameters domainConfiguration = new DcDomainParameters(PhysicalQuantities.Position, new PhysicalValue(0.0f, PhysicalQuantities.Gap.DefaultUnit, true));
        this.DataEntity = new Mpc4g2ScalarDomainDataEntity(domainConfiguration) { IsAutoNaming = true };
    }

    #endregion
}
