/*
 * Removes a VM600 system bus connection when a channel is taken out of a slot. Only the before-set
 * callback does any work: when a slot's Object is about to change away from a single channel, it
 * walks from the slot to its card and rack, finds that rack's system bus connection for the
 * channel and disconnects it.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;
using ch.AlraBex.Lantaria.Common.Configuration.Hook;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Bus;

namespace ch.AlraBex.Lantaria.Vm600.Configuration
{
  public class Vm600ConfigurationHook : IConfigurationHook
  {
    #region Implementation of IConfigurationHook

    public int Priority => 40000;

    public void OnBeforeValueSet(IDefinedObject source, string propertyName, object previousValue, object newValue)
    {
      if (propertyName == nameof(ISlot.Object) && source is ISlot)
      {
        var channelBeingUnassigned = previousValue as ISingleChannel;
        // Null when the slot held nothing or held something other than a single channel, so
        // filling an empty slot disconnects nothing.
        if (channelBeingUnassigned != null)
        {
          // Any missing link yields null and skips the disconnect: a slot with no owning
          // collection, an owner that is not a VM600 card, or a card with no rack.
          var systemBusUsage = (((ISlot)source).OwningCollection?.Owner as IVm600Card)?.Rack?.SystemBusUsage;
          if (systemBusUsage != null && channelBeingUnassigned.InputChannel is IVm600InputChannelWithInputSignalRouting channelWithInputSignalRouting && 
              Vm600BusAgent.TryGetConnection(systemBusUsage, channelWithInputSignalRouting, out ConnectionUsage connection))
          {
            BusAgent.Disconnect(systemBusUsage, connection);
          }
        }
      }
    }

    public void OnValueSet(IDefinedObject source, string propertyName, object previousValue, object newValue)
    {
    }

    public void OnCollectionItemAdded(IDefinedObject source, string collectionName, params object[] addedItem)
    {
    }

    public void OnCollectionItemsRemoved(IDefinedObject source, string collectionName, object[] removedItems)
    {
    }

    #endregion
  }
}
