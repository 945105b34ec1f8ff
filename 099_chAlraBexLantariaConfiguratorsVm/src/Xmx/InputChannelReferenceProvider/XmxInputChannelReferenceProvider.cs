/*
 * Collects the input channels that may feed a given slot on an XMX device. The device's own
 * auxiliary or dynamic channels are picked by the slot's node type. When the device sits in a
 * VM600 rack, dynamic channels from the other devices in that rack are added if their bus
 * connection shares lines with a data connection this slot could use. The destination slot's own
 * channel is removed last.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.InputChannelReference;
using ch.AlraBex.Lantaria.Vm600.Bus;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Bus;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.InputChannelReferenceProvider;

public class XmxInputChannelReferenceProvider : IDeviceInputChannelReferenceProvider
{
   public bool IsApplicable(IDevice device, Lantaria.Common.Configuration.Sensors.SensorFamily sensorFamily)
   {
      return device is XmxDevice;
   }

   public IEnumerable<IInputChannel> GetCompatibleInputChannels(IDevice device, ISlot destinationSlot)
   {
      var result = new List<IInputChannel>();

      // A slot of any other node type gets none of the device's own channels, but the rack's
      // channels are still checked below.
      if (destinationSlot.Descriptor.NodeType.Is(XmxConfigurationNodeTypeProvider.XmxAuxiliaryChannel))
      {
         result.AddRange(device.GetInputChannels<IXmxAuxiliaryInputChannel>());
      }
      else if (destinationSlot.Descriptor.NodeType.Is(XmxConfigurationNodeTypeProvider.XmxDynamicChannel))
      {
         result.AddRange(device.GetInputChannels<IXmxDynamicInputChannel>());
      }

      var rack = device.FindClosestParentOfType<Vm600Rack>(global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView.Hardware);
      if (rack is not null)
      {
         // The slot index is read as an XMX input id to find the bus endpoint it is wired to.
         var connectedSlot = XmxBusHelper.GetInputOutputIdentifier((XmxInputId)destinationSlot.Index);
         var possibleDataConnections = Vm600BusAgent.GetPossibleDataConnections(rack.SystemBusUsage, false, device, connectedSlot);

         var injectedChannels = rack.Devices
            .Except(new[] { device })
            .SelectMany(d => d.GetInputChannels<IVm600DynamicInputChannel>())
            .Select(inputChannel =>
            {
               // A channel with no connection on its rack's system bus returns false here and is
               // dropped by the filter that follows.
               var result = Vm600BusAgent.TryGetConnection(inputChannel.Device.Rack.SystemBusUsage, inputChannel, out var connectionUsage);
               return (inputChannel, connectionUsage, result);
            })
            .Where(t => t.result && possibleDataConnections.Any(pdc => t.connectionUsage.UseSameLinesAs(pdc)))
            .Select(t => t.inputChannel);

         result.AddRange(injectedChannels);
      }
      // Keeps a slot from being offered as its own source; this filter runs lazily when the result
      // is enumerated.
      return result.Where(ic => !Equals(destinationSlot, ic.Channel.Slot));
   }

   public int Priority { get; } = 5;
}
