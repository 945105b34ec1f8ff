/*
 * Declares the contracts for mapping configurable items onto fieldbus registers. There are three
 * kinds of contract: an item that can be mapped, an adapter describing one mapped register, and
 * factories that build Modbus or Profibus adapters. An adapter covers memory space, address, data
 * type, byte order, value ranges, unit and rectifier. A factory builds an adapter either from a
 * new item plus an id provider, or from an existing register. Each factory has CanUse checks for
 * both kinds of input, so a caller can test a factory before calling the matching CreateAdapter.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.FieldbusBase
{
	/// <summary>
	/// Equality lets two mappable items be compared as the same source, independent of reference
	/// identity.
	/// </summary>
	public interface IFieldbusMappableItem : IEquatable<IFieldbusMappableItem>
	{
		string TypeDescription { get; }

		string Name { get; }
	}

	public interface IFieldbusMappingAdapter
	{
		Guid Id { get; }

		double SortId { get; set; }

		string ConfigurationNodeName { get; }

		ModbusMemorySpace MemorySpace { get; set; }

		DigitalDataType DataType { get; set; }

		bool IsDataTypeReadOnly { get; }

		ByteOrder ByteOrder { get; set; }

		int ByteSize { get; }

		uint Address { get; set; }

		decimal? MinFieldbusValue { get; set; }

		decimal? MaxFieldbusValue { get; set; }

		float? MinEngValue { get; set; }

		float? MaxEngValue { get; set; }

		/// <summary>
		/// Offset and factor can only be read here, while the min/max fieldbus and engineering
		/// ranges above have setters.
		/// </summary>
		float? DecodeOffset { get; }

		float? DecodeFactor { get; }

		Unit Unit { get; set; }

		string UnitShortName { get; }

		string UnitName { get; }

		Rectifier PreferredRectifier { get; }

		Rectifier Rectifier { get; set; }

		string RectifierShortName { get; }

		string RectifierName { get; }

		ConfigurationView View { get; set; }

		PhysicalQuantity PhysicalQuantity { get; }

		bool UseDefaultValue { get; }

		bool MinimumMaximumRangeEditable { get; }

		bool ByteOrderEditable { get; }

		bool RectifierEditable { get; }

		bool UnitEditable { get; }

		/// <summary>
		/// The bit number is a byte, and BitsPerAddressLocation gives the width of one address
		/// location for that bit position.
		/// </summary>
		byte DestinationBitNumber { get; set; }

		byte BitsPerAddressLocation { get; }

		IFieldbusMappableItem FieldbusMappableItem { get; set; }

		Unit DefaultUnit { get; }

		List<DigitalDataType> SupportedDataTypes();

	}

	public interface IModbusMappingAdapterFactory{
		bool CanUse(IFieldbusMappableItem item);

		bool CanUse(ModbusFieldbusRegister register);

		/// <summary>
		/// The id provider is passed only when creating from a new item, and the register overload
		/// takes none.
		/// </summary>
		IModbusMappingAdapter CreateAdapter(IModbusServerAdapter server, IFieldbusMappableItem item, IIdProvider idProvider);

		IModbusMappingAdapter CreateAdapter(IModbusServerAdapter server, ModbusFieldbusRegister register);
	}

	public interface IModbusMappingAdapter : IFieldbusMappingAdapter{
		object ConfigurationObject { get; }
	}

	public interface IProfibusMappingAdapterFactory{
		bool CanUse(IFieldbusMappableItem item);

		bool CanUse(ProfibusFieldbusRegister register);

		IProfibusMappingAdapter CreateAdapter(IProfibusSlotAdapter server, IFieldbusMappableItem item, IIdProvider idProvider);

		IProfibusMappingAdapter CreateAdapter(IProfibusSlotAdapter server, ProfibusFieldbusRegister register);
	}

	/// <summary>
	/// Like the Modbus adapter, it exposes an untyped ConfigurationObject; it also exposes the slot
	/// it belongs to.
	/// </summary>
	public interface IProfibusMappingAdapter : IFieldbusMappingAdapter
	{
		object ConfigurationObject { get; }

		IProfibusSlotAdapter Slot { get; }
	}
}
