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

/// <summary>
/// Protection section for the axial-position shaft-end block; its domain parameters must carry the
/// position quantity and a gap value.
/// </summary>
public abstract class Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection : Mpc4g2QuasiStaticProcessingBlockProtectionSection
{
    #region Fields

    /// <summary>
    /// Declares no properties of its own, so persistence relies entirely on the inherited
    /// quasi-static protection section definition passed as parent.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection>("Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSectionId", new IPropertyDefinition<Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection>[0], (IPersistedElementDefinition)Mpc4g2QuasiStaticProcessingBlockProtectionSection.PersistanceDefinition, (IEnumerable<string>)null);

    #endregion

    #region Properties

    protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection;

    public override IElementDefinition ElementDefinition => Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection.PersistanceDefinition;

    #endregion

    #region Constructors

    /// <summary>
    /// Only the parameterless constructor sets default domain parameters; the Guid constructor
    /// leaves the data entity to the base, presumably to be filled when loading.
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

    /// <summary>
    /// The rules cast DomainParameters to DcDomainParameters, so any other parameter type on this
    /// section makes evaluation throw instead of reporting an error.
    /// </summary>
    public override ValidationRuleSet GetValidationRules()
    {
        List<IValidationRule> list = new List<IValidationRule>();
        list.Add((IValidationRule)new IsNotNullValidationRule<Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection, PhysicalQuantity>(ch.AlraBex.Lantaria.Common.Configuration.Validation.ValidationResultLevel.ActivationError, (Expression<Func<Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection, PhysicalQuantity>>)(item => ((DcDomainParameters)item.DataEntity.DomainParameters).PhysicalQuantity), (Func<Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection, string>)null, (Func<Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection, bool>)null, (Expression<Func<Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection, object>>)null));
        list.Add((IValidationRule)new IsNotNullValidationRule<Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection, PhysicalValue>(ch.AlraBex.Lantaria.Common.Configuration.Validation.ValidationResultLevel.ActivationError, (Expression<Func<Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection, PhysicalValue>>)(item => ((DcDomainParameters)item.DataEntity.DomainParameters).Gap), (Func<Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection, string>)null, (Func<Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection, bool>)null, (Expression<Func<Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection, object>>)null));
        // Besides being present, the quantity must equal Position; all three rules are errors, not
        // warnings.
        list.Add((IValidationRule)new EqualsValidationRule<Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection, PhysicalQuantity>(ch.AlraBex.Lantaria.Common.Configuration.Validation.ValidationResultLevel.ActivationError, (Expression<Func<Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection, PhysicalQuantity>>)(item => ((DcDomainParameters)item.DataEntity.DomainParameters).PhysicalQuantity), (Expression<Func<Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection, PhysicalQuantity>>)(item => PhysicalQuantities.Position), (Func<Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection, string>)null, (Func<Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection, bool>)null, (Expression<Func<Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection, object>>)null));

        // Own rules are combined with the base rule set as parent, so inherited checks still
        // apply.
        var validationRuleSet = base.GetValidationRules();
        return new ValidationRuleSet(this.GetType(), (IEnumerable<IValidationRule>)list, validationRuleSet);
    }

    private void Initialize()
    {
        // Defaults: Position quantity and a zero gap in the gap quantity's default unit, which
        // satisfies all three rules above.
        DcDomainParameters domainConfiguration = new DcDomainParameters((PhysicalQuantity)PhysicalQuantities.Position, new PhysicalValue(0.0f, PhysicalQuantities.Gap.DefaultUnit, true));
        // Auto-naming is on so a freshly created section gets its name generated rather than
        // requiring user input.
        this.DataEntity = new Mpc4g2ScalarDomainDataEntity((IDomainParameters)domainConfiguration) { IsAutoNaming = true };
    }

    #endregion
}
