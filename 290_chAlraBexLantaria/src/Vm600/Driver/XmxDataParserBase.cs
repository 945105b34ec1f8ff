using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xnp.Xmx.PacketDescription;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Driver;

internal abstract class XmxDataParserBase : XmxConfigIdValidator
{
	private const string TIMESTAMP_S = "TimestampS";
	private const string TIMESTAMP_NS = "TimestampNs";

	private ValueElement _timestampSElement;
	private ValueElement _timestampNsElement;

	public override void Initialize(string packetDescription)
	{
		base.Initialize(packetDescription);
		_timestampSElement = Parser.GetSingleValueElement(TIMESTAMP_S);
		_timestampNsElement = Parser.GetSingleValueElement(TIMESTAMP_NS);
	}

	protected DateTime GetTimestamp(XnpSectionCollection sectionCollection)
	{
		uint seconds = BitConverter.ToUInt32(sectionCollection[_timestampSElement.Section].Data, _timestampSElement.DataSizeOffset);
		uint nanoseconds = BitConverter.ToUInt32(sectionCollection[_timestampNsElement.Section].Data, _timestampNsElement.DataSizeOffset);
		return DateTimeExtensions.Create(seconds, nanoseconds);
	}

	public static float GetAmplitudeConversionOffset(IDataEntity dataEntity)
	{
		if (dataEntity.ProcessingBlock is not XmxDynamicProcessingBlock dynamicProcessingBlock)
		{
			return 0f;
		}
		return GetAmplitudeConversionOffset(dynamicProcessingBlock);
	}

	public static float GetAmplitudeConversionOffset(XmxDynamicProcessingBlock dynamicProcessingBlock)
	{
		if (dynamicProcessingBlock.InputChannel == null)
		{
			return 0f;
		}
		dynamicProcessingBlock.InputChannel.SensitivityPhysicalUnit.GetConversionToReferenceParameters(out var _, out var offset);
		return offset;
	}
}
