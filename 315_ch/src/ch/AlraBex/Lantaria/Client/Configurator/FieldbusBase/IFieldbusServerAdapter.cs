/*
 * Declares the server-side contracts for fieldbus configuration. A shared base carries the name,
 * phase rectifier, default units and address base type. A Modbus server holds one flat bindable
 * list of data mappings. A Profibus server holds bindable slots, and each slot has its own memory
 * map of mappings. Mappings are created from a mappable item and removed or cleared through
 * whichever server or slot owns the list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.FieldbusBase
{
	public interface IFieldbusServerAdapter
	{
		string Name { get; }
        Rectifier PhaseRectifier { get; set; }
		/// <summary>
		/// A HashSet keeps no duplicate preferences under UnitPreference equality.
		/// </summary>
		HashSet<UnitPreference> DefaultUnits { get; }
		AddressBaseType FieldbusAddressBaseType { get; set; }
	}

	public interface IModbusServerAdapter : IFieldbusServerAdapter
	{
		IEnumerable<ModbusMemorySpace> AvailableMemorySpaces { get; }
		BindingList<IFieldbusMappingAdapter> DataMappings { get; }
		int ConfigurationRevision { get; }

		IFieldbusMappingAdapter CreateDataMapping(IFieldbusMappableItem point);
		void RemoveDataMapping(IFieldbusMappingAdapter mappingAdapter);
		void ClearDataMappings();
	}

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
		/// View can only be set, not read back.
		/// </summary>
		ConfigurationView View { set; }
		ConfigurationTreeRootNode ConfigurationTree { get; }

		/// <summary>
		/// Unlike the Modbus server's CreateDataMapping, the slot version also requires an id
		/// provider.
		/// </summary>
		IFieldbusMappingAdapter CreateDataMapping(IFieldbusMappableItem point, IIdProvider idProvider);
		void RemoveDataMapping(IFieldbusMappingAdapter mappingAdapter);
		void ClearDataMappings();
	}

	public interface IProfibusServerAdapter : IFieldbusServerAdapter
	{
		BindingList<IProfibusSlotAdapter> Slots { get; }

		IProfibusSlotAdapter CreateSlot();
		void RemoveSlot(IProfibusSlotAdapter slotAdapter);
		void ClearSlots();
	}
}
