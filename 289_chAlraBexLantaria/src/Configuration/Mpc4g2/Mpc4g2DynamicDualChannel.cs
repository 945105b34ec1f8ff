/*
 * Pairs two Mpc4g2 channels in X and Y slots as a dynamic dual channel. It persists nothing beyond
 * the dual-channel definition and adds warning-level validation on top of the inherited rules. The
 * checks require both slots and their objects to exist, then require both channels to share the
 * same high-pass analog filter.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    [LocalizedDisplayName(typeof(Localization.Packages.Vm600.Mpc4g2), "Mpc4g2DynamicDualChannel_Name")]
    public class Mpc4g2DynamicDualChannel : Mpc4g2DualChannel
    {
        public static readonly PersistedElementDefinition<Mpc4g2DynamicDualChannel> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2DynamicDualChannel>(
                "MPC4G2_DYNAMIC_DUAL_CHANNEL",
                new IPropertyDefinition<Mpc4g2DynamicDualChannel>[] { },
                id => new Mpc4g2DynamicDualChannel(id), Mpc4g2DualChannel.PersistanceDefinition, null);

        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DynamicDualChannel;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public Mpc4g2DynamicDualChannel() { }

        internal Mpc4g2DynamicDualChannel(Guid id) : base(id) { }

        /// <summary>
        /// All added rules are warnings, so they report problems without being errors; they are
        /// merged with the base set rather than replacing it.
        /// </summary>
        public override ValidationRuleSet GetValidationRules()
        {
            var baseRuleSet = base.GetValidationRules();
            // The rules are ordered from coarse to fine: slot present, slot object present, then
            // filter equality. Each later rule's condition lambda restricts it to cases the
            // earlier checks passed, so an empty slot gives a warning instead of a null
            // dereference.
            var rules = new List<IValidationRule>
            {
                new IsNotNullValidationRule<Mpc4g2DynamicDualChannel, Slot<Mpc4g2Channel>>(ValidationResultLevel.Warning, dc => dc.XSingleChannelSlot),
                new IsNotNullValidationRule<Mpc4g2DynamicDualChannel, Slot<Mpc4g2Channel>>(ValidationResultLevel.Warning, dc => dc.YSingleChannelSlot),
                new IsNotNullValidationRule<Mpc4g2DynamicDualChannel, Mpc4g2Channel>(ValidationResultLevel.Warning, dc => dc.XSingleChannelSlot.Object, null, dc => dc.XSingleChannelSlot != null),
                new IsNotNullValidationRule<Mpc4g2DynamicDualChannel, Mpc4g2Channel>(ValidationResultLevel.Warning, dc => dc.YSingleChannelSlot.Object, null, dc => dc.YSingleChannelSlot != null),
                new EqualsValidationRule<Mpc4g2DynamicDualChannel, PhysicalValue>(ValidationResultLevel.Warning,
                    dc => ((IMpc4g2DynamicInputChannel)dc.XSingleChannelSlot.Object.ProcessingBlock.InputChannel).HighPassAnalogFilter,
                    dc => ((IMpc4g2DynamicInputChannel)dc.YSingleChannelSlot.Object.ProcessingBlock.InputChannel).HighPassAnalogFilter,
                    _ => Localization.Packages.Vm600.Base.ProcessingsMustHaveSameHighPassAnalogFilterValidation,
                    dc => dc.XSingleChannelSlot?.Object != null && dc.YSingleChannelSlot?.Object != null)
            };

            // The base rule set is passed along, so inherited dual-channel rules still run for
            // this type.
            return new ValidationRuleSet(GetType(), rules, baseRuleSet);
        }
    }
}
