/*
 * Bundles a dual channel with the single channels found in its X and Y slots, so the three can be
 * persisted and copied together. The persistence definition stores each channel as a nested object
 * and rebuilds an instance through the Guid constructor, then fills the channels through the
 * private setters. RenewIds passes id renewal down to every channel present.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public class Mpc4g2DualChannelCopyInfo : ICopyableObject
{
    /// <summary>
    /// The factory passes only the stored id, so the channels stay null until the three setters
    /// have run.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2DualChannelCopyInfo> PersistanceDefinition =
        new(
            "Mpc4g2ChannelTemplate",
            new IPropertyDefinition<Mpc4g2DualChannelCopyInfo>[]
            {
                new ObjectDefinition<Mpc4g2DualChannelCopyInfo, Mpc4g2DualChannel>(nameof(DualChannel),
                    i => i.DualChannel,
                    (i, channel) => i.DualChannel = channel
                ),
                new ObjectDefinition<Mpc4g2DualChannelCopyInfo, Mpc4g2SingleChannel>(nameof(SingleChannel1),
                    i => i.SingleChannel1,
                    (i, channel) => i.SingleChannel1 = channel
                ),
                new ObjectDefinition<Mpc4g2DualChannelCopyInfo, Mpc4g2SingleChannel>(nameof(SingleChannel2),
                    i => i.SingleChannel2,
                    (i, channel) => i.SingleChannel2 = channel
                )
            },
            i => new Mpc4g2DualChannelCopyInfo(i)
        );

    public Guid Id { get; }
    public IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Reads through DualChannel, so it throws while DualChannel is still null.
    /// </summary>
    public string Name => DualChannel.Name;
    public Mpc4g2DualChannel DualChannel { get; private set; }
    public Mpc4g2SingleChannel SingleChannel1 { get; private set; }
    public Mpc4g2SingleChannel SingleChannel2 { get; private set; }

    public Mpc4g2DualChannelCopyInfo(Guid id)
    {
        Id = id;
    }

    /// <summary>
    /// Each new copy info gets a fresh Guid of its own.
    /// </summary>
    public Mpc4g2DualChannelCopyInfo(Mpc4g2DualChannel dualChannel) : this(Guid.NewGuid())
    {
        DualChannel = dualChannel ?? throw new ArgumentNullException(nameof(dualChannel));
        // The cast throws if a slot holds another object type, while an empty slot gives null.
        SingleChannel1 = (Mpc4g2SingleChannel)DualChannel.XSingleChannelSlot.Object;
        SingleChannel2 = (Mpc4g2SingleChannel)DualChannel.YSingleChannelSlot.Object;
    }

    public void RenewIds()
    {
        DualChannel.RenewIds();
        // The single channels may be null when a slot was empty, hence the null-conditional calls.
        SingleChannel1?.RenewIds();
        SingleChannel2?.RenewIds();
    }
}
