/*
 * Abstract base for Mpc4g2 channels that own one input channel alongside the inherited processing
 * block. The input channel is persisted as INPUT_CHANNEL, exposed both typed and through
 * ISingleChannel, and reported as a configuration child. Whenever it changes, the channel raises
 * Remove and Add notifications on its children collection so observers see the swap.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    [LocalizedDisplayName(typeof(Localization.Packages.Vm600.Mpc4g2), "Mpc4g2SingleChannel_ClassName")]
    public abstract class Mpc4g2SingleChannel : Mpc4g2Channel, ISingleChannel
    {
        public static readonly PersistedElementDefinition<Mpc4g2SingleChannel> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2SingleChannel>("MPC4G2_SINGLE_CHANNEL",
                new IPropertyDefinition<Mpc4g2SingleChannel>[]
                {
                    new ObjectDefinition<Mpc4g2SingleChannel, IMpc4g2InputChannel>("INPUT_CHANNEL",
                        module => module.InputChannel, 
                        (channel, inputChannel) => channel.InputChannel = inputChannel, true)
                },
                Mpc4g2Channel.PersistanceDefinition, null);

        /// <summary>
        /// Stored through GetValue/SetValue; the change handler below reacts when the property name
        /// equals nameof(InputChannel).
        /// </summary>
        public IMpc4g2InputChannel InputChannel
        {
            get => GetValue<IMpc4g2InputChannel>();
            set => SetValue(value);
        }

        /// <summary>
        /// The setter casts, so assigning an IInputChannel that is not an IMpc4g2InputChannel
        /// throws InvalidCastException; null passes through.
        /// </summary>
        IInputChannel ISingleChannel.InputChannel
        {
            get => InputChannel;
            set => InputChannel = (IMpc4g2InputChannel)value;
        }

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2SingleChannel;

        protected Mpc4g2SingleChannel() { }

        protected Mpc4g2SingleChannel(Guid id) : base(id) { }

        /// <summary>
        /// Returns false if no input channel is set yet.
        /// </summary>
        public override bool IsUsingInputChannel(Mpc4g2InputChannel inputChannel)
        {
            // Equality is decided by the stored channel's Equals, not by reference.
            return InputChannel != null && InputChannel.Equals(inputChannel);
        }

        /// <summary>
        /// Null members are skipped, so the list gains zero to two entries, input channel first,
        /// then processing block.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            if (InputChannel != null) { children.Add(InputChannel); }

            if (ProcessingBlock != null) { children.Add(ProcessingBlock); }
        }

        protected override void HandleAfterNewValueSet<TV>(string propertyName, TV previousValue, TV newValue)
        {
            // Base handling runs first, before any children notification.
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            if (propertyName == nameof(InputChannel))
            {
                // Replacing A with B raises Remove(A) then Add(B); setting null raises only
                // Remove, and setting from null only Add.
                if (previousValue != null)
                {
                    NotifyChildrenCollectionChanged(new NotifyCollectionChangedEventArgs(
                        System.Collections.Specialized.NotifyCollectionChangedAction.Remove, previousValue));
                }

                if (newValue != null)
                {
                    // Runs only when a new channel is attached, ahead of its Add notification.
                    HandleParentChainChanged();
                    NotifyChildrenCollectionChanged(new NotifyCollectionChangedEventArgs(
                        System.Collections.Specialized.NotifyCollectionChangedAction.Add, newValue));
                }
            }
        }
    }
}
