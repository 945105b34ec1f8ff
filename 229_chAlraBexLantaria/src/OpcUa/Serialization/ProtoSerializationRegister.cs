using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.OpcUa.Data;

namespace ch.AlraBex.Lantaria.OpcUa.Serialization;

public static class ProtoSerializationRegister
{
	public static void RegisterSubTypes()
	{
		var tagIdCount = 20100;
		var runtimeTypeModel = ProtoBuf.Meta.RuntimeTypeModel.Default;
		runtimeTypeModel[typeof(Common.Configuration.DataEntities.DataEntity)].AddSubType(tagIdCount++, typeof(OpcUaDataEntity));
		runtimeTypeModel[typeof(HardwareDevice)].AddSubType(tagIdCount++, typeof(OpcUaDevice));
		runtimeTypeModel[typeof(ProcessingBlock)].AddSubType(tagIdCount++, typeof(OpcUaProcessingBlock));
		runtimeTypeModel[typeof(LantariaDataItem)].AddSubType(tagIdCount++, typeof(OpcUaDataItem));
	}
}
