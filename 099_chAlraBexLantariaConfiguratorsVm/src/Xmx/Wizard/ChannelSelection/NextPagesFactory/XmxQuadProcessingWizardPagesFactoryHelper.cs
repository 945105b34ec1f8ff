/*
 * Fills the four channel items of a quad channel with concrete single slots. It looks up the quad
 * target slot and asks its owning collection's descriptor for the indexes of the single slots
 * grouped under it. Each index is resolved to an element, and the elements go to A, B, C and D in
 * the order the descriptor returns them.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.Channel;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.ChannelSelection.NextPagesFactory;

public static class XmxQuadProcessingWizardPagesFactoryHelper
{
    public static void InitializeChannelSlots(XmxNewChannelInformation newChannelInformation, QuadChannelProperties quadChannelProperties)
    {
        // If even one item lacks a slot, all four are reassigned. When all four are already set,
        // the method changes nothing.
        if (quadChannelProperties.ChannelItemA.Slot == null || quadChannelProperties.ChannelItemB.Slot == null ||
            quadChannelProperties.ChannelItemC.Slot == null || quadChannelProperties.ChannelItemD.Slot == null)
        {
            var quadChannelSlot = newChannelInformation.TargetSlots[ChannelType.Quad];
            var children = quadChannelSlot.OwningCollection.Descriptor
                .GetIndexesOfSingleSlotsInGroup(quadChannelSlot.Index)
                .Select(i => quadChannelSlot.OwningCollection.GetElementAt(i))
                .ToArray();

            // The count is checked before any assignment, so a wrong count throws and leaves every
            // item as it was.
            if (children.Length != 4)
            {
                throw new InvalidOperationException("Expected 4 children of DualTrack");
            }
            quadChannelProperties.ChannelItemA.Slot = children[0];
            quadChannelProperties.ChannelItemB.Slot = children[1];
            quadChannelProperties.ChannelItemC.Slot = children[2];
            quadChannelProperties.ChannelItemD.Slot = children[3];
        }
    }
}
