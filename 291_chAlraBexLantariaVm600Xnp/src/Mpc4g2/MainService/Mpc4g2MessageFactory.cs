/*
 * Builds and caches one process-wide XnpMessageFactory in which a static CreateMessage builder is
 * registered under each numeric message id. The public ResponseFactory property is the only way
 * in. It takes a static lock, creates the factory through CreateResponseFactory on first access,
 * and returns that same instance on every later call. The builders come from several service
 * namespaces: main, protection, digital filter, expansion control, FDSG, pair, auxiliary and
 * device info.
 */
using ch.AlraBex.Lantaria.Xnp.V2;
namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
	public class Mpc4g2MessageFactory
	{
		/// <summary>
		/// Static, so every caller shares one lock. The lock guards both the null check and the
		/// whole registration run.
		/// </summary>
		private static readonly object _lockResponseFactory = new object();
		/// <summary>
		/// Null until ResponseFactory is first read. After that it holds the fully registered
		/// factory for the rest of the process.
		/// </summary>
		private static XnpMessageFactory _responseFactory;
		public static XnpMessageFactory ResponseFactory
		{
			get
			{
				// Without the lock, two threads could both see null and each build a factory.
				// Holding the lock through creation also keeps other readers from getting a
				// factory whose builders are still being registered.
				lock (_lockResponseFactory)
				{	
					if (_responseFactory == null)
					{
						_responseFactory = CreateResponseFactory();
					}
					return _responseFactory;
				}
			}
		}
		/// <summary>
		/// Called only from the getter, while the lock is held. It stores the new factory in the
		/// field itself before registering builders, then returns that same reference. The getter's
		/// assignment therefore stores the same object again.
		/// </summary>
		private static XnpMessageFactory CreateResponseFactory()
		{
			_responseFactory = new XnpMessageFactory();
			// Each call pairs a numeric id with a builder. Ids appear as decimal literals, one
			// hexadecimal literal and enum members cast to ushort, and all of them share one id
			// space.
			_responseFactory.RegisterMessageBuilder(4097, Lantaria.Melnotec.Mpc4g2.MainService.SetRawDowloadCounter.SetRawDowloadCounterResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder(4099, Lantaria.Melnotec.Mpc4g2.MainService.SetXmlDowloadCounter.SetXmlDowloadCounterResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder(16386, GetDataAvailabilityResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder(16387, GetDataResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder(16385, Lantaria.Melnotec.Mpc4g2.MainService.GetDataCounter.GetDataCounterResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder(8193, Lantaria.Vm600.Xnp.Mpc4g2.MainService.Locate.LocateResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder(12289, Lantaria.Melnotec.Mpc4g2.MainService.ReloadConfiguration.ReloadConfigurationResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder(12290, Lantaria.Melnotec.Mpc4g2.MainService.RestoreFactoryConfiguration.RestoreFactoryConfigurationResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder(12295, Lantaria.Melnotec.Mpc4g2.MainService.RestartServiceVm600.RestartServiceVm600ResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder(12293, Lantaria.Melnotec.Mpc4g2.MainService.ExpertModeRequest.ExpertModeRequestResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder(12291, Lantaria.Melnotec.Mpc4g2.MainService.SetEsaDescription.SetEsaDescriptionResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder(12544, Lantaria.Melnotec.Mpc4g2.MainService.DataIndexing.GetDataIndexingInfo.GetDataIndexingInfoResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder(12545, Lantaria.Melnotec.Mpc4g2.MainService.DataIndexing.GetDataByIndex.GetDataByIndexResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder(12546, Lantaria.Melnotec.Mpc4g2.MainService.DataIndexing.SetScenarioIndexFilter.SetScenarioIndexFilterResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder(20481, Lantaria.Vm600.Xnp.Mpc4g2.MainService.GetFirmwareVersion.GetFirmwareVersionResponseMessage.CreateMessage);
			// Id 0 maps to the device-info response, which is the only builder taken from the
			// DeviceInfo namespace.
			_responseFactory.RegisterMessageBuilder(0, Lantaria.Vm600.Xnp.Mpc4g2.DeviceInfo.GetDeviceInfoResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder(20482, Lantaria.Melnotec.Mpc4g2.MainService.GetDeviceStatus.GetDeviceStatusResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder(20483, Lantaria.Melnotec.Mpc4g2.MainService.GetDataValues.GetDataValuesResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder(28673, Lantaria.Melnotec.Mpc4g2.ProtectionService.GetAlarmGenerics.GetAlarmGenericsResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder(28674, Lantaria.Melnotec.Mpc4g2.ProtectionService.GetAlarmStatus.GetAlarmStatusResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder(24577, Lantaria.Melnotec.Mpc4g2.DigitalFilterService.GetDigitalFilterStatus.GetDigitalFilterStatusResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder(24578, Lantaria.Melnotec.Mpc4g2.ExpansionControlService.GetMpcCloudLastMessage.GetMpcCloudLastMessageResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder(32770, Lantaria.Melnotec.Mpc4g2.PairService.GetPairStatus.GetPairStatusResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder(12292, Lantaria.Vm600.Xnp.Mpc4g2.AuxiliaryService.GetDebugInfoResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder(24579, Lantaria.Melnotec.Mpc4g2.ExpansionControlService.GetIoctThresholdValues.GetIoctThresholdValuesResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder(24580, Lantaria.Melnotec.Mpc4g2.FdsgService.SetFdsgAdvancedOptions.SetFdsgAdvancedOptionsResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder(24581, Lantaria.Melnotec.Mpc4g2.FdsgService.SetFdsgStaircaseStartFrequency.SetFdsgStaircaseStartFrequencyResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder(20485, Lantaria.Melnotec.Mpc4g2.MainService.GetMpcCloudStatus.GetMpcCloudStatusResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder(20484, RebootResponseMessage.CreateMessage);
			// From here on, some ids come from enum members cast to ushort, so their values are
			// set by those enums and not by this file. An enum value equal to a literal used
			// elsewhere would put two builders under one id, and the result would depend on
			// RegisterMessageBuilder.
			_responseFactory.RegisterMessageBuilder((ushort)EnumVm600MpcCommunicationId.UpdateModuleFirmware, GetFirmwareUpgradeResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder((ushort)CommandId.ClearProtectionConfiguration, ClearProtectionConfigurationResponseMessage.CreateMessage);
			// Written in hex, unlike the ids around it, but it is the same kind of ushort id as
			// the decimal ones.
			_responseFactory.RegisterMessageBuilder(0x6009, EraseCardLicenseResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder((ushort)CommandId.SetDeviceTime, SetDeviceTimeResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder((ushort)CommandId.SetSerialNumber, SetSerialNumberResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder((ushort)CommandId.SetModbusSlaveConfiguration, SetModbusSlaveConfigurationResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder((ushort)CommandId.SetXWebConfiguration, SetXWebConfigurationResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder(24583, Lantaria.Melnotec.Mpc4g2.ExpansionControlService.GetSelectedExternalEncoder.GetSelectedExternalEncoderResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder(24584, Lantaria.Melnotec.Mpc4g2.ExpansionControlService.SetSelectedExternalEncoder.SetSelectedExternalEncoderResponseMessage.CreateMessage);
			// Builder types written without a namespace prefix, like these, resolve through the
			// enclosing namespaces or the using directive.
			_responseFactory.RegisterMessageBuilder(16390, GetDirectDataAvailabilityResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder(16389, GetDirectDataResponseMessage.CreateMessage);
			_responseFactory.RegisterMessageBuilder(12294, Lantaria.Melnotec.Mpc4g2.MainService.RequestXmlFile.RequestXmlFileResponseMessage.CreateMessage);
			return _responseFactory;
		}
	}
}
