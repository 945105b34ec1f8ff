using ch.AlraBex.Lantaria.Xnp;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Melnotec.Mpc4g2.MainService.SetRawDowloadCounter
{
	public class SetRawDowloadCounterResponseMessage : XnpMessage
	{
		public const ushort COMMAND_RESPONSE_ID = 4097;

		public SetRawDowloadCounterResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			HasMoreFragment = hasMoreFragment;
			StatusId = statusId;
			Sections = sectionCollection;
			CommandResponseId = COMMAND_RESPONSE_ID;
		}

		public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			return new SetRawDowloadCounterResponseMessage(hasMoreFragment, statusId, sectionCollection);
		}
	}
}

namespace ch.AlraBex.Lantaria.Melnotec.Mpc4g2.MainService.SetXmlDowloadCounter
{
	public class SetXmlDowloadCounterResponseMessage : XnpMessage
	{
		public const ushort COMMAND_RESPONSE_ID = 4099;

		public SetXmlDowloadCounterResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			HasMoreFragment = hasMoreFragment;
			StatusId = statusId;
			Sections = sectionCollection;
			CommandResponseId = COMMAND_RESPONSE_ID;
		}

		public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			return new SetXmlDowloadCounterResponseMessage(hasMoreFragment, statusId, sectionCollection);
		}
	}
}

namespace ch.AlraBex.Lantaria.Melnotec.Mpc4g2.MainService.GetDataCounter
{
	public class GetDataCounterResponseMessage : XnpMessage
	{
		public const ushort COMMAND_RESPONSE_ID = 16385;

		public GetDataCounterResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			HasMoreFragment = hasMoreFragment;
			StatusId = statusId;
			Sections = sectionCollection;
			CommandResponseId = COMMAND_RESPONSE_ID;
		}

		public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			return new GetDataCounterResponseMessage(hasMoreFragment, statusId, sectionCollection);
		}
	}
}

namespace ch.AlraBex.Lantaria.Melnotec.Mpc4g2.MainService.ReloadConfiguration
{
	public class ReloadConfigurationResponseMessage : XnpMessage
	{
		public const ushort COMMAND_RESPONSE_ID = 12289;

		public ReloadConfigurationResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			HasMoreFragment = hasMoreFragment;
			StatusId = statusId;
			Sections = sectionCollection;
			CommandResponseId = COMMAND_RESPONSE_ID;
		}

		public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			return new ReloadConfigurationResponseMessage(hasMoreFragment, statusId, sectionCollection);
		}
	}
}

namespace ch.AlraBex.Lantaria.Melnotec.Mpc4g2.MainService.RestoreFactoryConfiguration
{
	public class RestoreFactoryConfigurationResponseMessage : XnpMessage
	{
		public const ushort COMMAND_RESPONSE_ID = 12290;

		public RestoreFactoryConfigurationResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			HasMoreFragment = hasMoreFragment;
			StatusId = statusId;
			Sections = sectionCollection;
			CommandResponseId = COMMAND_RESPONSE_ID;
		}

		public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			return new RestoreFactoryConfigurationResponseMessage(hasMoreFragment, statusId, sectionCollection);
		}
	}
}

namespace ch.AlraBex.Lantaria.Melnotec.Mpc4g2.MainService.ExpertModeRequest
{
	public class ExpertModeRequestResponseMessage : XnpMessage
	{
		public const ushort COMMAND_RESPONSE_ID = 12293;

		public ExpertModeRequestResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			HasMoreFragment = hasMoreFragment;
			StatusId = statusId;
			Sections = sectionCollection;
			CommandResponseId = COMMAND_RESPONSE_ID;
		}

		public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			return new ExpertModeRequestResponseMessage(hasMoreFragment, statusId, sectionCollection);
		}
	}
}

namespace ch.AlraBex.Lantaria.Melnotec.Mpc4g2.MainService.SetEsaDescription
{
	public class SetEsaDescriptionResponseMessage : XnpMessage
	{
		public const ushort COMMAND_RESPONSE_ID = 12291;

		public SetEsaDescriptionResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			HasMoreFragment = hasMoreFragment;
			StatusId = statusId;
			Sections = sectionCollection;
			CommandResponseId = COMMAND_RESPONSE_ID;
		}

		public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			return new SetEsaDescriptionResponseMessage(hasMoreFragment, statusId, sectionCollection);
		}
	}
}

namespace ch.AlraBex.Lantaria.Melnotec.Mpc4g2.MainService.DataIndexing.GetDataIndexingInfo
{
	public class GetDataIndexingInfoResponseMessage : XnpMessage
	{
		public const ushort COMMAND_RESPONSE_ID = 12544;

		public GetDataIndexingInfoResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			HasMoreFragment = hasMoreFragment;
			StatusId = statusId;
			Sections = sectionCollection;
			CommandResponseId = COMMAND_RESPONSE_ID;
		}

		public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			return new GetDataIndexingInfoResponseMessage(hasMoreFragment, statusId, sectionCollection);
		}
	}
}

namespace ch.AlraBex.Lantaria.Melnotec.Mpc4g2.MainService.DataIndexing.GetDataByIndex
{
	public class GetDataByIndexResponseMessage : XnpMessage
	{
		public const ushort COMMAND_RESPONSE_ID = 12545;

		public GetDataByIndexResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			HasMoreFragment = hasMoreFragment;
			StatusId = statusId;
			Sections = sectionCollection;
			CommandResponseId = COMMAND_RESPONSE_ID;
		}

		public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			return new GetDataByIndexResponseMessage(hasMoreFragment, statusId, sectionCollection);
		}
	}
}

namespace ch.AlraBex.Lantaria.Melnotec.Mpc4g2.MainService.DataIndexing.SetScenarioIndexFilter
{
	public class SetScenarioIndexFilterResponseMessage : XnpMessage
	{
		public const ushort COMMAND_RESPONSE_ID = 12546;

		public SetScenarioIndexFilterResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			HasMoreFragment = hasMoreFragment;
			StatusId = statusId;
			Sections = sectionCollection;
			CommandResponseId = COMMAND_RESPONSE_ID;
		}

		public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			return new SetScenarioIndexFilterResponseMessage(hasMoreFragment, statusId, sectionCollection);
		}
	}
}

namespace ch.AlraBex.Lantaria.Melnotec.Mpc4g2.MainService.GetDeviceStatus
{
	public class GetDeviceStatusResponseMessage : XnpMessage
	{
		public const ushort COMMAND_RESPONSE_ID = 20482;

		public GetDeviceStatusResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			HasMoreFragment = hasMoreFragment;
			StatusId = statusId;
			Sections = sectionCollection;
			CommandResponseId = COMMAND_RESPONSE_ID;
		}

		public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			return new GetDeviceStatusResponseMessage(hasMoreFragment, statusId, sectionCollection);
		}
	}
}

namespace ch.AlraBex.Lantaria.Melnotec.Mpc4g2.MainService.GetDataValues
{
	public class GetDataValuesResponseMessage : XnpMessage
	{
		public const ushort COMMAND_RESPONSE_ID = 20483;

		public GetDataValuesResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			HasMoreFragment = hasMoreFragment;
			StatusId = statusId;
			Sections = sectionCollection;
			CommandResponseId = COMMAND_RESPONSE_ID;
		}

		public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			return new GetDataValuesResponseMessage(hasMoreFragment, statusId, sectionCollection);
		}
	}
}

namespace ch.AlraBex.Lantaria.Melnotec.Mpc4g2.ProtectionService.GetAlarmGenerics
{
	public class GetAlarmGenericsResponseMessage : XnpMessage
	{
		public const ushort COMMAND_RESPONSE_ID = 28673;

		public GetAlarmGenericsResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			HasMoreFragment = hasMoreFragment;
			StatusId = statusId;
			Sections = sectionCollection;
			CommandResponseId = COMMAND_RESPONSE_ID;
		}

		public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			return new GetAlarmGenericsResponseMessage(hasMoreFragment, statusId, sectionCollection);
		}
	}
}

namespace ch.AlraBex.Lantaria.Melnotec.Mpc4g2.ProtectionService.GetAlarmStatus
{
	public class GetAlarmStatusResponseMessage : XnpMessage
	{
		public const ushort COMMAND_RESPONSE_ID = 28674;

		public GetAlarmStatusResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			HasMoreFragment = hasMoreFragment;
			StatusId = statusId;
			Sections = sectionCollection;
			CommandResponseId = COMMAND_RESPONSE_ID;
		}

		public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			return new GetAlarmStatusResponseMessage(hasMoreFragment, statusId, sectionCollection);
		}
	}
}

namespace ch.AlraBex.Lantaria.Melnotec.Mpc4g2.DigitalFilterService.GetDigitalFilterStatus
{
	public class GetDigitalFilterStatusResponseMessage : XnpMessage
	{
		public const ushort COMMAND_RESPONSE_ID = 24577;

		public GetDigitalFilterStatusResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			HasMoreFragment = hasMoreFragment;
			StatusId = statusId;
			Sections = sectionCollection;
			CommandResponseId = COMMAND_RESPONSE_ID;
		}

		public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			return new GetDigitalFilterStatusResponseMessage(hasMoreFragment, statusId, sectionCollection);
		}
	}
}

namespace ch.AlraBex.Lantaria.Melnotec.Mpc4g2.ExpansionControlService.GetMpcCloudLastMessage
{
	public class GetMpcCloudLastMessageResponseMessage : XnpMessage
	{
		public const ushort COMMAND_RESPONSE_ID = 24578;

		public GetMpcCloudLastMessageResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			HasMoreFragment = hasMoreFragment;
			StatusId = statusId;
			Sections = sectionCollection;
			CommandResponseId = COMMAND_RESPONSE_ID;
		}

		public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			return new GetMpcCloudLastMessageResponseMessage(hasMoreFragment, statusId, sectionCollection);
		}
	}
}

namespace ch.AlraBex.Lantaria.Melnotec.Mpc4g2.PairService.GetPairStatus
{
	public class GetPairStatusResponseMessage : XnpMessage
	{
		public const ushort COMMAND_RESPONSE_ID = 32770;

		public GetPairStatusResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			HasMoreFragment = hasMoreFragment;
			StatusId = statusId;
			Sections = sectionCollection;
			CommandResponseId = COMMAND_RESPONSE_ID;
		}

		public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			return new GetPairStatusResponseMessage(hasMoreFragment, statusId, sectionCollection);
		}
	}
}

namespace ch.AlraBex.Lantaria.Melnotec.Mpc4g2.ExpansionControlService.GetIoctThresholdValues
{
	public class GetIoctThresholdValuesResponseMessage : XnpMessage
	{
		public const ushort COMMAND_RESPONSE_ID = 24579;

		public GetIoctThresholdValuesResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			HasMoreFragment = hasMoreFragment;
			StatusId = statusId;
			Sections = sectionCollection;
			CommandResponseId = COMMAND_RESPONSE_ID;
		}

		public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			return new GetIoctThresholdValuesResponseMessage(hasMoreFragment, statusId, sectionCollection);
		}
	}
}

namespace ch.AlraBex.Lantaria.Melnotec.Mpc4g2.FdsgService.SetFdsgAdvancedOptions
{
	public class SetFdsgAdvancedOptionsResponseMessage : XnpMessage
	{
		public const ushort COMMAND_RESPONSE_ID = 24580;

		public SetFdsgAdvancedOptionsResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			HasMoreFragment = hasMoreFragment;
			StatusId = statusId;
			Sections = sectionCollection;
			CommandResponseId = COMMAND_RESPONSE_ID;
		}

		public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			return new SetFdsgAdvancedOptionsResponseMessage(hasMoreFragment, statusId, sectionCollection);
		}
	}
}

namespace ch.AlraBex.Lantaria.Melnotec.Mpc4g2.FdsgService.SetFdsgStaircaseStartFrequency
{
	public class SetFdsgStaircaseStartFrequencyResponseMessage : XnpMessage
	{
		public const ushort COMMAND_RESPONSE_ID = 24581;

		public SetFdsgStaircaseStartFrequencyResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			HasMoreFragment = hasMoreFragment;
			StatusId = statusId;
			Sections = sectionCollection;
			CommandResponseId = COMMAND_RESPONSE_ID;
		}

		public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			return new SetFdsgStaircaseStartFrequencyResponseMessage(hasMoreFragment, statusId, sectionCollection);
		}
	}
}

namespace ch.AlraBex.Lantaria.Melnotec.Mpc4g2.MainService.GetMpcCloudStatus
{
	public class GetMpcCloudStatusResponseMessage : XnpMessage
	{
		public const ushort COMMAND_RESPONSE_ID = 20485;

		public GetMpcCloudStatusResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			HasMoreFragment = hasMoreFragment;
			StatusId = statusId;
			Sections = sectionCollection;
			CommandResponseId = COMMAND_RESPONSE_ID;
		}

		public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			return new GetMpcCloudStatusResponseMessage(hasMoreFragment, statusId, sectionCollection);
		}
	}
}

namespace ch.AlraBex.Lantaria.Melnotec.Mpc4g2.ExpansionControlService.GetSelectedExternalEncoder
{
	public class GetSelectedExternalEncoderResponseMessage : XnpMessage
	{
		public const ushort COMMAND_RESPONSE_ID = 24583;

		public GetSelectedExternalEncoderResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			HasMoreFragment = hasMoreFragment;
			StatusId = statusId;
			Sections = sectionCollection;
			CommandResponseId = COMMAND_RESPONSE_ID;
		}

		public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			return new GetSelectedExternalEncoderResponseMessage(hasMoreFragment, statusId, sectionCollection);
		}
	}
}

namespace ch.AlraBex.Lantaria.Melnotec.Mpc4g2.ExpansionControlService.SetSelectedExternalEncoder
{
	public class SetSelectedExternalEncoderResponseMessage : XnpMessage
	{
		public const ushort COMMAND_RESPONSE_ID = 24584;

		public SetSelectedExternalEncoderResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			HasMoreFragment = hasMoreFragment;
			StatusId = statusId;
			Sections = sectionCollection;
			CommandResponseId = COMMAND_RESPONSE_ID;
		}

		public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			return new SetSelectedExternalEncoderResponseMessage(hasMoreFragment, statusId, sectionCollection);
		}
	}
}

namespace ch.AlraBex.Lantaria.Melnotec.Mpc4g2.MainService.RequestXmlFile
{
	public class RequestXmlFileResponseMessage : XnpMessage
	{
		public const ushort COMMAND_RESPONSE_ID = 12294;

		public RequestXmlFileResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			HasMoreFragment = hasMoreFragment;
			StatusId = statusId;
			Sections = sectionCollection;
			CommandResponseId = COMMAND_RESPONSE_ID;
		}

		public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			return new RequestXmlFileResponseMessage(hasMoreFragment, statusId, sectionCollection);
		}
	}
}

namespace ch.AlraBex.Lantaria.Melnotec.Mpc4g2.MainService.RestartServiceVm600
{
	public class RestartServiceVm600ResponseMessage : XnpMessage
	{
		public const ushort COMMAND_RESPONSE_ID = 12295;

		public RestartServiceVm600ResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			HasMoreFragment = hasMoreFragment;
			StatusId = statusId;
			Sections = sectionCollection;
			CommandResponseId = COMMAND_RESPONSE_ID;
		}

		public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			return new RestartServiceVm600ResponseMessage(hasMoreFragment, statusId, sectionCollection);
		}
	}
}
