/*
 * Defines the protection section for quasi-static custom processing blocks, whose physical
 * quantity follows the input channel. Neither constructor creates a data entity.
 * HandleParentChainChanged creates one on demand, and later calls realign it with the channel's
 * quantity. Validation adds one not-null check on the quantity to the inherited rules.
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

public abstract class Mpc4g2QuasiStaticCustomProcessingBlockProtectionSection : Mpc4g2QuasiStaticProcessingBlockProtectionSection
{
    public static readonly PersistedElementDefinition<Mpc4g2QuasiStaticCustomProcessingBlockProtectionSection> PersistanceDefinition;

    protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2QuasiStaticCustomProcessingBlockProtectionSection;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    protected Mpc4g2QuasiStaticCustomProcessingBlockProtectionSection()
    {
    }

    protected Mpc4g2QuasiStaticCustomProcessingBlockProtectionSection(Guid id)
        : base(id)
    {
    }

    /// <summary>
    /// Unlike the position section, this set does not pin the quantity to a fixed value and does
    /// not check the gap. The cast to DcDomainParameters throws if the entity holds another
    /// parameter type.
    /// </summary>
    public override ValidationRuleSet GetValidationRules()
    {
        ValidationRuleSet validationRules = base.GetValidationRules();
        List<IValidationRule> list = new List<IValidationRule>();
        list.Add(new IsNotNullValidationRule<Mpc4g2QuasiStaticCustomProcessingBlockProtectionSection, PhysicalQuantity>(ValidationResultLevel.ActivationError, section => ((DcDomainParameters)section.DataEntity.DomainParameters).PhysicalQuantity, null, null, null));
        return new ValidationRuleSet(GetType(), list, validationRules);
    }

    /// <summary>
    /// Does nothing more than the base call when there is no input channel or the channel has no
    /// quantity, so the data entity can stay null.
    /// </summary>
    public override void HandleParentChainChanged()
    {
        base.HandleParentChainChanged();
        if (InputChannel?.PhysicalQuantity != null)
        {
            // Built before either branch, so the new entity and any replacement both start with a
            // zero value in the channel's default unit.
            DcDomainParameters dcDomainParameters = new DcDomainParameters(InputChannel.PhysicalQuantity, new PhysicalValue(0f, InputChannel.PhysicalQuantity.DefaultUnit, true));
            // Creates the entity lazily, because the constructors never set one.
            if (base.DataEntity == null)
            {
                Mpc4g2ScalarDomainDataEntity mpc4g2ScalarDomainDataEntity = new Mpc4g2ScalarDomainDataEntity(dcDomainParameters)
                {
                    IsAutoNaming = true
                };
                base.DataEntity = mpc4g2ScalarDomainDataEntity;
            }
            // A freshly created entity already matches and is left as is. For example, if the
            // channel changes from Position to Pressure, the parameters are replaced and any
            // configured gap resets to zero.
            if (!DataEntity.DomainParameters.PhysicalQuantity.Equals(InputChannel.PhysicalQuantity))
            {
                DataEntity.DomainParameters = dcDomainParameters;
            }
        }
    }

    /// <summary>
    /// No properties of its own; the definition inherits those of the quasi-static protection
    /// section's definition.
    /// </summary>
    static Mpc4g2QuasiStaticCustomProcessingBlockProtectionSection()
    {
        PersistanceDefinition = new PersistedElementDefinition<Mpc4g2QuasiStaticCustomProcessingBlockProtectionSection>(EmbeddedStrings.GetString(50244), new IPropertyDefinition<Mpc4g2QuasiStaticCustomProcessingBlockProtectionSection>[0], Mpc4g2QuasiStaticProcessingBlockProtectionSection.PersistanceDefinition, null);
    }
}
