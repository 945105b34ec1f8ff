/*
 * Declares one Profibus slot: its owning server and slot object, number, enabled flag, type,
 * format, length, destination address and safety flag, plus a bindable memory map of fieldbus
 * mappings created from mappable items, removed one at a time or cleared.
 */
using System.ComponentModel;

using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
    public interface IProfibusSlotAdapter
    {
        IProfibusServerAdapter ProfibusServer { get; }
        IProfibusSlot ProfibusSlot { get; }

        int SlotNumber { get; set; }

        bool IsEnabled { get; set; }

        XmsiProfibusSlotType SlotType { get; set; }

        XmsiProfibusSlotFormat SlotFormat { get; set; }

        int SlotLength { get; set; }

        ushort DestinationAddress { get; set; }

        bool IsProfiSafe { get; set; }

        BindingList<IFieldbusMappingAdapter> MemoryMap { get; }

        /// <summary>
        /// View has only a setter, so a configuration view can be passed in but not read back; the
        /// tree is read through ConfigurationTree.
        /// </summary>
        Lantaria.Common.Configuration.ConfigurationView View { set; }

        ConfigurationTreeRootNode ConfigurationTree { get; }

        IFieldbusMappingAdapter CreateDataMapping(ICommunicationInterfaceMappableItem point);

        void RemoveDataMapping(IFieldbusMappingAdapter mappingAdapter);

        void ClearDataMappings();

    }
}
