/*
 * Declares a fieldbus mapping adapter: the common mapping members plus register placement
 * (address, memory space, destination bit, bits per address location), data type and byte order
 * with their read-only and editability flags, byte size, short unit and rectifier names, optional
 * decode offset and factor, optional fieldbus and engineering value ranges, and a method listing
 * the supported data types.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
    public interface IFieldbusMappingAdapter : Adapters.ICommunicationInterfaceMappingAdapter
    {
        uint Address { get; set; }

        Guid Id { get; }

        ModbusMemorySpace MemorySpace { get; set; }

        DigitalDataType DataType { get; set; }

        bool IsDataTypeReadOnly { get; }

        ByteOrder ByteOrder { get; set; }

        int ByteSize { get; }

        string UnitShortName { get; }

        string RectifierShortName { get; }

        bool ByteOrderEditable { get; }

        byte DestinationBitNumber { get; set; }

        byte BitsPerAddressLocation { get; }

        float? DecodeOffset { get; }

        float? DecodeFactor { get; }

        decimal? MinFieldbusValue { get; set; }

        decimal? MaxFieldbusValue { get; set; }

        float? MinEngValue { get; set; }

        float? MaxEngValue { get; set; }

        List<DigitalDataType> SupportedDataTypes();
    }
}
