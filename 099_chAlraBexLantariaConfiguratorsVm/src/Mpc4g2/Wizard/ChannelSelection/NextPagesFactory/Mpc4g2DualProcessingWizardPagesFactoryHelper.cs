using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.Channel;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.ChannelSelection.NextPagesFactory;

public static class Mpc4g2DualProcessingWizardPagesFactoryHelper
{
    public static void InitializeChannelSlots<TChannel>(NewChannelInformation<TChannel> newChannelInformation, DualChannelProperties dualChannelProperties)
        where TChannel : class, IConfigurationNode, ISlotElement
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
                throw new InvalidOperationException("Expected 2 children of dual channel");
            }
            dualChannelProperties.ChannelItemX.Slot = children[0];
            dualChannelProperties.ChannelItemY.Slot = children[1];
        }
    }
}
