/*
 * Declares one Profinet slot: its owning server and slot object, number, enabled flag, a read-only
 * system-defined flag, type, format and length, plus a bindable memory map of fieldbus mappings
 * created from mappable items, removed one at a time or cleared.
 */
using System.ComponentModel;

using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
    public interface IProfinetSlotAdapter
    {
        IProfinetServerAdapter ProfinetServer { get; }
        IProfinetSlot ProfinetSlot { get; }

        int SlotNumber { get; set; }

        bool IsEnabled { get; set; }

        bool IsSystemDefined { get; }

        XmsiProfinetSlotType SlotType { get; set; }

        XmsiProfinetSlotFormat SlotFormat { get; set; }

        int SlotLength { get; set; }

        BindingList<IFieldbusMappingAdapter> MemoryMap { get; }

        /// <summary>
        /// View is write-only here; the slot's configuration tree is read through
        /// ConfigurationTree.
        /// </summary>
        Lantaria.Common.Configuration.ConfigurationView View { set; }

        ConfigurationTreeRootNode ConfigurationTree { get; }

        IFieldbusMappingAdapter CreateDataMapping(ICommunicationInterfaceMappableItem point);

        void RemoveDataMapping(IFieldbusMappingAdapter mappingAdapter);

        void ClearDataMappings();

    }
}
