/*
 * Supplies tachometer sources for XMX devices: the device's own tacho channels, plus every tacho
 * channel on other devices in the same VM600 rack that has a connection on its rack's system bus.
 * Unlike the dynamic-channel provider, it does not match bus lines against the destination slot.
 */
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.InputChannelReference;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Vm600.Bus;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.InputChannelReferenceProvider;

public class XmxTachoInputChannelReferenceProvider : IDeviceInputChannelReferenceProvider
{
   #region Methods
   public bool IsApplicable(IDevice device, SensorFamily sensorFamily)
   {
      // Only the tachometer sensor family qualifies; any other family leaves this provider unused
      // for the device.
      return device is XmxDevice && sensorFamily.Equals(SensorFamilies.Tachometers);
   }

   public IEnumerable<IInputChannel> GetCompatibleInputChannels(IDevice device, ISlot destinationSlot)
   {
      var result = new List<IVm600TachoInputChannel>();

      result.AddRange(device.GetInputChannels<XmxTachoInputChannel>());

      var rack = device.FindClosestParentOfType<Vm600Rack>(global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView.Hardware);
      if (rack is not null)
      {
         //on the same rack: get all injectable input channels
         var injectedChannels = rack.Devices
            .Except(new[] { device })
            .SelectMany(d => d.GetInputChannels<IVm600TachoInputChannel>())
            .Where(t => Vm600BusAgent.TryGetConnection(t.Device.Rack.SystemBusUsage, t, out _));

         result.AddRange(injectedChannels);
      }
      // A channel is dropped only when it sits in the destination slot and also belongs to this
      // device, so another device's channel in an equal slot is kept.
      return result.Where(ic => !Equals(destinationSlot, ic.Channel.Slot) || !Equals(ic.Device, device));
   }

   public int Priority { get; } = 20;
   #endregion
}
