/*
 * Registers the Modbus types as protobuf-net subtypes of their base types in the default
 * RuntimeTypeModel, so objects held through a base-type reference serialize with their concrete
 * Modbus type. Subtype field numbers count up from 40000, giving 40000 through 40006 in the listed
 * order.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Data.Modbus;
using ProtoBuf.Meta;

namespace ch.AlraBex.Lantaria.Modbus
{
    public static class ProtoSerializationRegister
    {
        public static void RegisterSubTypes()
        {
            // These numbers are written into serialized data, so reordering or inserting lines
            // changes which type older data maps to. The last line does not increment because no
            // further number is used.
            int count = 40000;

            RuntimeTypeModel.Default[typeof(LantariaDataItem)].AddSubType(count++, typeof(ModbusDataItem));
            RuntimeTypeModel.Default[typeof(DataEntity)].AddSubType(count++, typeof(ModbusDataEntity));
            RuntimeTypeModel.Default[typeof(ProcessingBlock)].AddSubType(count++, typeof(ModbusProcessingBlock));
            RuntimeTypeModel.Default[typeof(ScalarComponent)].AddSubType(count++, typeof(ModbusScalarComponent));
            RuntimeTypeModel.Default[typeof(HardwareDevice)].AddSubType(count++, typeof(ModbusServer));
            RuntimeTypeModel.Default[typeof(ModbusServer)].AddSubType(count++, typeof(SerialModbusServer));
            RuntimeTypeModel.Default[typeof(ModbusServer)].AddSubType(count, typeof(TcpModbusServer));
        }
    }
}
