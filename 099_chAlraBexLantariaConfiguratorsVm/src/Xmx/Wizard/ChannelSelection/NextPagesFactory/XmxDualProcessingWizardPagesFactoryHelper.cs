using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.Channel;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Wizard.ChannelSelection.NextPagesFactory;

public static class XmxDualProcessingWizardPagesFactoryHelper
{
    public static void InitializeChannelSlots(XmxNewChannelInformation newChannelInformation, DualChannelProperties dualChannelProperties)
    {
        if (dualChannelProperties.ChannelItemX.Slot == null || dualChannelProperties.ChannelItemY.Slot == null)
        {
            var dualChannelSlot = newChannelInformation.TargetSlots[ChannelType.Dual];
            var children = dualChannelSlot.OwningCollection.Descriptor
                .GetIndexesOfSingleSlotsInGroup(dualChannelSlot.Index)
                .Select(i => dualChannelSlot.OwningCollection.GetElementAt(i))
                .ToArray();

            if (children.Length != 2)
            {
                throw new InvalidOperationException("Expected 2 children of DualChannel");
            }
            dualChannelProperties.ChannelItemX.Slot = children[0];
            dualChannelProperties.ChannelItemY.Slot = children[1];
        }
    }
}
