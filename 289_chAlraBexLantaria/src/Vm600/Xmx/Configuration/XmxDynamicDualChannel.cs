/*
 * Defines a dual-channel configuration element that pairs an X and a Y single-channel slot, adds
 * no persisted properties of its own, and builds on the XmxDualChannel persistence and validation.
 * The serializer rebuilds instances through the Guid-based constructor. Validation requires both
 * slots and their channels to be present, and both input channels to use the same high-pass analog
 * filter.
 */
namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    using System;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using Common.Configuration.InputChannels;
    using ch.AlraBex.Lantaria.Common.Configuration.Validation;
    using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
    using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using Persistance.Definitions;

    [LocalizedDisplayName(typeof(Xmx), nameof(Xmx.XmxDynamicDualChannel_Name))]
    public class XmxDynamicDualChannel : XmxDualChannel
    {
        /// <summary>
        /// Passes an empty property list, so all persisted data comes from the chained
        /// XmxDualChannel definition. The factory lambda receives the element id and calls the
        /// internal Guid constructor.
        /// </summary>
        public static readonly PersistedElementDefinition<XmxDynamicDualChannel> PersistanceDefinition =
            new PersistedElementDefinition<XmxDynamicDualChannel>(nameof(XmxDynamicDualChannel),
                                                                  new IPropertyDefinition<XmxDynamicDualChannel>[0],
                                                                  dc => new XmxDynamicDualChannel(dc),
                                                                  XmxDualChannel.PersistanceDefinition,
                                                                  null);

        /// <inheritdoc />    
        protected override ConfigurationNodeType NodeType
        {
            // Reports the node type specific to this class, so the node is distinguished from
            // other dual-channel types.
            get { return XmxConfigurationNodeTypeProvider.XmxDynamicDualChannel; }
        }

        /// <inheritdoc />
        public override IElementDefinition ElementDefinition
        {
            // Returns the static definition, so every instance serializes through the same shared
            // descriptor.
            get { return PersistanceDefinition; }
        }    

        /// <summary>
        /// Standard constructor used by the serializer.
        /// </summary>
        public XmxDynamicDualChannel()
        { }

        /// <summary>
        /// Initializes a new instance with a defined id.
        /// </summary>
        /// <param name="id">The identifier of the newly created <see cref="XmxDynamicDualChannel"/>.</param>
        internal XmxDynamicDualChannel(Guid id) : base(id)
        { }

        public override ValidationRuleSet GetValidationRules()
        {
            // Fetched first so the inherited rules can be chained into the set returned below.
            var inheritedRuleSet = base.GetValidationRules();

            // All rules are activation errors. The slot checks come first, and the channel checks
            // run only when their slot is non-null, so a missing slot gives one error rather than
            // a null dereference. The filter comparison runs only when both channels exist,
            // because its selectors walk X and Y down to the input channel.
            var rules = new IValidationRule[]
                        {
                            new IsNotNullValidationRule<XmxDynamicDualChannel, Common.Configuration.Slots.Slot<XmxChannel>>(
                                ValidationResultLevel.ActivationError,
                                dc => dc.XSingleChannelSlot),
                            new IsNotNullValidationRule<XmxDynamicDualChannel, Common.Configuration.Slots.Slot<XmxChannel>>(
                                ValidationResultLevel.ActivationError,
                                dc => dc.YSingleChannelSlot),
                            new IsNotNullValidationRule<XmxDynamicDualChannel, XmxChannel>(
                                ValidationResultLevel.ActivationError,
                                dc => dc.XSingleChannelSlot.Object,
                                dc => dc.XSingleChannelSlot != null),
                            new IsNotNullValidationRule<XmxDynamicDualChannel, XmxChannel>(
                                ValidationResultLevel.ActivationError,
                                dc => dc.YSingleChannelSlot.Object,
                                dc => dc.YSingleChannelSlot != null),
                            new EqualsValidationRule<XmxDynamicDualChannel, PhysicalValue>(
                                ValidationResultLevel.ActivationError,
                                dc => ((IXmxDynamicInputChannel)dc.XSingleChannelSlot.Object.ProcessingBlock.
                                    InputChannel).HighPassAnalogFilter,
                                dc => ((IXmxDynamicInputChannel)dc.YSingleChannelSlot.Object.ProcessingBlock.
                                    InputChannel).HighPassAnalogFilter,
                                _ => Localization.Packages.Vm600.Base.ProcessingsMustHaveSameHighPassAnalogFilterValidation,
                                dc => dc.XSingleChannelSlot?.Object!=null && dc.YSingleChannelSlot?.Object!=null)
                        };
            // Chains the inherited rule set, so the base class checks still apply to this type.
            return new ValidationRuleSet(GetType(), rules, inheritedRuleSet);
        }
    }
}
