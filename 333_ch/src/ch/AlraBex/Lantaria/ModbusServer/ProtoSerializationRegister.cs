using ch.AlraBex.Lantaria.Common.Configuration;
using ProtoBuf.Meta;

namespace ch.AlraBex.Lantaria.ModbusServer
{
	public static class ProtoSerializationRegister
	{
		public static void RegisterSubTypes()
		{
			int subtypeIndex = 90000;

			RuntimeTypeModel.Default[typeof(ConfigurationNodeBase)].AddSubType(subtypeIndex++, typeof(ConfigurationNode));
			RuntimeTypeModel.Default[typeof(ConfigurationNode)].AddSubType(subtypeIndex++, typeof(ModbusServer));
			RuntimeTypeModel.Default[typeof(ConfigurationNode)].AddSubType(subtypeIndex++, typeof(DataMapping));
			RuntimeTypeModel.Default[typeof(ConfigurationNode)].AddSubType(subtypeIndex++, typeof(ModbusInterface));
			RuntimeTypeModel.Default[typeof(ModbusInterface)].AddSubType(subtypeIndex++, typeof(NetworkInterface));
			RuntimeTypeModel.Default[typeof(ModbusInterface)].AddSubType(subtypeIndex++, typeof(SerialInterface));
		}
	}
}
