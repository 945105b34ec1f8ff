/*
 * Bundles a dual channel with the two single channels held in its X and Y slots, so they can be
 * copied and persisted as one element. The static definition reads and writes the three references
 * by property name. It rebuilds an instance from its id alone, and the setters fill in the
 * channels afterwards.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    public class XmxDualChannelCopyInfo : ICopyableObject, IRenewIdAble
    {
        public static readonly PersistedElementDefinition<XmxDualChannelCopyInfo> PersistanceDefinition =
            new PersistedElementDefinition<XmxDualChannelCopyInfo>(
                "XmxDualChannelCopyInfo",
                new IPropertyDefinition<XmxDualChannelCopyInfo>[]
                {
                    new ObjectDefinition<XmxDualChannelCopyInfo, XmxDualChannel>(Strings.DualChannelProp,
                        i => i.DualChannel, (i, channel) => i.DualChannel = channel, true),
                    new ObjectDefinition<XmxDualChannelCopyInfo, XmxSingleChannel>(Strings.SingleChannel1Prop,
                        i => i.SingleChannel1, (i, channel) => i.SingleChannel1 = channel, true),
                    new ObjectDefinition<XmxDualChannelCopyInfo, XmxSingleChannel>(Strings.SingleChannel2Prop,
                        i => i.SingleChannel2, (i, channel) => i.SingleChannel2 = channel, true)
                },
                id => new XmxDualChannelCopyInfo(id),
                null,
                null);

        public Guid Id { get; }

        public IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Usable only once DualChannel has been set, which the id-only constructor does not do.
        /// </summary>
        public string Name => DualChannel.Name;

        public XmxDualChannel DualChannel { get; private set; }
        public XmxSingleChannel SingleChannel1 { get; private set; }
        public XmxSingleChannel SingleChannel2 { get; private set; }

        /// <summary>
        /// Used by the persistence factory; all three channels stay null until the definition's
        /// setters assign them.
        /// </summary>
        public XmxDualChannelCopyInfo(Guid id)
        {
            Id = id;
        }

        public XmxDualChannelCopyInfo(XmxDualChannel dualChannel) : this(Guid.NewGuid())
        {
            DualChannel = dualChannel ?? throw new ArgumentNullException(nameof(dualChannel));
            // An empty slot yields null here, which RenewIds tolerates; a slot holding any other
            // type makes the cast throw.
            SingleChannel1 = (XmxSingleChannel) DualChannel.XSingleChannelSlot.Object;
            SingleChannel2 = (XmxSingleChannel) DualChannel.YSingleChannelSlot.Object;
        }

        /// <summary>
        /// Renews only the channels' ids; this object's Id stays fixed after construction.
        /// </summary>
        public void RenewIds()
        {
            DualChannel.RenewIds();
            SingleChannel1?.RenewIds();
            SingleChannel2?.RenewIds();
        }
    }
}
