/*
 * Bundles a quad channel with the single and dual channel objects that sit in its eight slots, so
 * the group can be persisted and copied as one element. The persistence definition maps each of
 * the nine references by name through getter and setter lambdas, and rebuilds an instance from an
 * id on load. The quad-channel constructor instead takes a snapshot of the slots at creation time.
 * RenewIds then gives the quad channel and every filled slot object new ids.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

public class XmxQuadChannelCopyInfo : ICopyableObject
{
    /// <summary>
    /// Each entry pairs a stored name with a getter and a private-setter lambda, which is how a
    /// loaded instance gets its references back. The id factory calls the Guid constructor.
    /// </summary>
    public static readonly PersistedElementDefinition<XmxQuadChannelCopyInfo> PersistanceDefinition =
        new("XmxQuadChannelCopyInfo",
            new IPropertyDefinition<XmxQuadChannelCopyInfo>[]
            {
                new ObjectDefinition<XmxQuadChannelCopyInfo, XmxQuadChannel>("QuadChannel", i => i.QuadChannel,
                    (i, channel) => i.QuadChannel = channel, true),
                new ObjectDefinition<XmxQuadChannelCopyInfo, XmxSingleChannel>("SingleChannelA", i => i.SingleChannelA,
                    (i, channel) => i.SingleChannelA = channel, true),
                new ObjectDefinition<XmxQuadChannelCopyInfo, XmxSingleChannel>("SingleChannelB", i => i.SingleChannelB,
                    (i, channel) => i.SingleChannelB = channel, true),
                new ObjectDefinition<XmxQuadChannelCopyInfo, XmxSingleChannel>("SingleChannelC", i => i.SingleChannelC,
                    (i, channel) => i.SingleChannelC = channel, true),
                new ObjectDefinition<XmxQuadChannelCopyInfo, XmxSingleChannel>("SingleChannelD", i => i.SingleChannelD,
                    (i, channel) => i.SingleChannelD = channel, true),
                new ObjectDefinition<XmxQuadChannelCopyInfo, XmxDualChannel>("DualChannelA", i => i.DualChannelA,
                    (i, channel) => i.DualChannelA = channel, true),
                new ObjectDefinition<XmxQuadChannelCopyInfo, XmxDualChannel>("DualChannelB", i => i.DualChannelB,
                    (i, channel) => i.DualChannelB = channel, true),
                new ObjectDefinition<XmxQuadChannelCopyInfo, XmxDualChannel>("DualChannelC", i => i.DualChannelC,
                    (i, channel) => i.DualChannelC = channel, true),
                new ObjectDefinition<XmxQuadChannelCopyInfo, XmxDualChannel>("DualChannelD", i => i.DualChannelD,
                    (i, channel) => i.DualChannelD = channel, true)
            },
            id => new XmxQuadChannelCopyInfo(id),
            null,
            null);

    /// <summary>
    /// Used by the persistence factory, and leaves every reference null until the setters run;
    /// reading Name before QuadChannel is set throws NullReferenceException.
    /// </summary>
    public XmxQuadChannelCopyInfo(Guid id)
    {
        Id = id;
    }

    /// <summary>
    /// Creates a new identity with a fresh Guid and rejects a null quad channel.
    /// </summary>
    public XmxQuadChannelCopyInfo(XmxQuadChannel quadChannel)
        : this(Guid.NewGuid())
    {
        QuadChannel = quadChannel ?? throw new ArgumentNullException(nameof(quadChannel));

        // Explicit casts return null for an empty slot, but throw InvalidCastException if a slot
        // holds an object of another type.
        SingleChannelA = (XmxSingleChannel)QuadChannel.SingleChannelSlotA.Object;
        SingleChannelB = (XmxSingleChannel)QuadChannel.SingleChannelSlotB.Object;
        SingleChannelC = (XmxSingleChannel)QuadChannel.SingleChannelSlotC.Object;
        SingleChannelD = (XmxSingleChannel)QuadChannel.SingleChannelSlotD.Object;
        DualChannelA = (XmxDualChannel)QuadChannel.DualChannelSlotA.Object;
        DualChannelB = (XmxDualChannel)QuadChannel.DualChannelSlotB.Object;
        DualChannelC = (XmxDualChannel)QuadChannel.DualChannelSlotC.Object;
        DualChannelD = (XmxDualChannel)QuadChannel.DualChannelSlotD.Object;
    }

    public Guid Id { get; }

    public ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;
    /// <summary>
    /// Follows the quad channel's name, so the copy always shows the current name rather than a
    /// stored one.
    /// </summary>
    public string Name => QuadChannel.Name;

    public XmxQuadChannel QuadChannel { get; private set; }
    public XmxSingleChannel SingleChannelA { get; private set; }
    public XmxSingleChannel SingleChannelB { get; private set; }
    public XmxSingleChannel SingleChannelC { get; private set; }
    public XmxSingleChannel SingleChannelD { get; private set; }
    public XmxDualChannel DualChannelA { get; private set; }
    public XmxDualChannel DualChannelB { get; private set; }
    public XmxDualChannel DualChannelC { get; private set; }
    public XmxDualChannel DualChannelD { get; private set; }

    /// <summary>
    /// QuadChannel is called without a null check, so it must already be set; the slot objects use
    /// ?. because empty slots leave them null.
    /// </summary>
    public void RenewIds()
    {
        QuadChannel.RenewIds();
        SingleChannelA?.RenewIds();
        SingleChannelB?.RenewIds();
        SingleChannelC?.RenewIds();
        SingleChannelD?.RenewIds();
        DualChannelA?.RenewIds();
        DualChannelB?.RenewIds();
        DualChannelC?.RenewIds();
        DualChannelD?.RenewIds();
    }
}
