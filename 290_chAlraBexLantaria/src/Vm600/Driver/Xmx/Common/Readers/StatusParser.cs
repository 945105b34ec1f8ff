using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States;
using ch.AlraBex.Lantaria.Vm600.Xmx;
using ch.AlraBex.Lantaria.Vm600.Xnp.Xmx.PacketDescription;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.Readers;

internal class StatusParser : XmxPacketDescriptionValidator
{
	private const string CONFIG_ID = "ConfigId";
	private const string PAIRED = "Paired";
	private const string NTP_SYNC = "NtpSync";
	private const string ACQUISITION_STARTED = "AcquisitionStarted";
	private const string FPGA_TIME_S = "FpgaTimeS";
	private const string FPGA_TIME_NS = "FpgaTimeNs";

	private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(StatusParser));

	private static readonly Guid[] _statusDefinitions =
	{
		XmxStatesDefinitionProvider.AcquisitionState.Definition.Id,
		XmxStatesDefinitionProvider.ConfigurationState.Definition.Id,
		XmxStatesDefinitionProvider.NtpState.Definition.Id,
		XmxStatesDefinitionProvider.PairingState.Definition.Id
	};

	private readonly IDevice _device;
	private readonly Dictionary<ILantariaStateEntity, IStateEntityController> _stateEntityReference = new Dictionary<ILantariaStateEntity, IStateEntityController>();
	private Dictionary<string, ValueElement> _configurationMapping;
	private bool _initialized;
	private bool _statusAlreadyRead;
	private uint? _configId;
	private uint _fpgaTimeS;
	private uint _fpgaTimeNs;
	private TimeSpan _differenceBetweenDeviceAndHost;

	public override string Name => nameof(StatusParser);

	public IEnumerable<IStateEntityController> StateEntityControllers => _stateEntityReference.Values;

	public bool HasTimeInformation { get; private set; }

	public DateTime FpgaTime
	{
		get
		{
			if (!HasTimeInformation)
			{
				throw new InvalidOperationException("No time information is available.");
			}
			if (!_statusAlreadyRead)
			{
				throw new InvalidOperationException("The status has to be read before accessing the device time.");
			}
			return DateTimeExtensions.Create(_fpgaTimeS, _fpgaTimeNs);
		}
	}

	public TimeSpan DifferenceBetweenDeviceAndHost
	{
		get
		{
			if (!HasTimeInformation)
			{
				throw new InvalidOperationException("No time information is available.");
			}
			if (!_statusAlreadyRead)
			{
				throw new InvalidOperationException("The status has to be read before accessing the information.");
			}
			return _differenceBetweenDeviceAndHost;
		}
	}

	public StatusParser(IDevice device, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
	{
		_device = device;
		foreach (ILantariaStateEntity stateEntity in _device.GetStateEntities())
		{
			if (!_statusDefinitions.Contains(stateEntity.DefinitionId))
			{
				continue;
			}
			if (dataProviderEntityControllersProvider.TryGetEntityController(stateEntity.Identifier, out IDataProviderStateEntityController controller))
			{
				_stateEntityReference.Add(stateEntity, controller);
			}
			else
			{
				_logger.Error($"{Name} Entity Controller for {stateEntity.Name} was not found !");
			}
		}
	}

	public override void Initialize(string packetDescription)
	{
		base.Initialize(packetDescription);
		try
		{
			_configurationMapping = new Dictionary<string, ValueElement>
			{
				{ CONFIG_ID, Parser.GetDataBlockValueElement(CONFIG_ID) },
				{ PAIRED, Parser.GetDataBlockValueElement(PAIRED) },
				{ NTP_SYNC, Parser.GetDataBlockValueElement(NTP_SYNC) },
				{ ACQUISITION_STARTED, Parser.GetDataBlockValueElement(ACQUISITION_STARTED) }
			};
			if (packetDescription.Contains(FPGA_TIME_S))
			{
				_configurationMapping[FPGA_TIME_S] = Parser.GetDataBlockValueElement(FPGA_TIME_S);
				_configurationMapping[FPGA_TIME_NS] = Parser.GetDataBlockValueElement(FPGA_TIME_NS);
				HasTimeInformation = true;
			}
			else
			{
				HasTimeInformation = false;
			}
		}
		catch (Exception e)
		{
			if (ExceptionHelper.IsUnwrappable(e))
			{
				throw;
			}
			throw new FormatException("Cannot initialize the XMx status parser.", e);
		}
		_initialized = true;
	}

	public IEnumerable<Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>> Read(XnpSectionCollection sectionCollection)
	{
		if (!_initialized)
		{
			throw new ApplicationException("The status parser cannot be used as it is not initialized.");
		}
		uint configurationId = GetUintValue(sectionCollection, CONFIG_ID);
		if (_configId != null && configurationId != _configId)
		{
			throw new InvalidVersionException(string.Format("Device configuration changed, read data configuration ID 0x{0:X8} and old one was 0x{1:X8}.", _configId, configurationId));
		}
		_configId = configurationId;
		List<Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>> valuesRead = new List<Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>>();
		AddValue(valuesRead, XmxStatesDefinitionProvider.AcquisitionState.Definition.Id, GetBoolValue(sectionCollection, ACQUISITION_STARTED) ? XmxStatesDefinitionProvider.AcquisitionState.Started : XmxStatesDefinitionProvider.AcquisitionState.NotStarted);
		AddValue(valuesRead, XmxStatesDefinitionProvider.PairingState.Definition.Id, GetBoolValue(sectionCollection, PAIRED) ? XmxStatesDefinitionProvider.PairingState.Paired : XmxStatesDefinitionProvider.PairingState.NotPaired);
		AddValue(valuesRead, XmxStatesDefinitionProvider.ConfigurationState.Definition.Id, configurationId == 0 ? XmxStatesDefinitionProvider.ConfigurationState.NotConfigured : XmxStatesDefinitionProvider.ConfigurationState.Configured);
		AddValue(valuesRead, XmxStatesDefinitionProvider.NtpState.Definition.Id, GetBoolValue(sectionCollection, NTP_SYNC) ? XmxStatesDefinitionProvider.NtpState.Synchronized : XmxStatesDefinitionProvider.NtpState.NotSynchronized);
		_statusAlreadyRead = true;
		if (HasTimeInformation)
		{
			_fpgaTimeS = GetUintValue(sectionCollection, FPGA_TIME_S);
			_fpgaTimeNs = GetUintValue(sectionCollection, FPGA_TIME_NS);
			_differenceBetweenDeviceAndHost = FpgaTime.Subtract(LantariaEnvironment.Instance.Now);
		}
		return valuesRead;
	}

	private void AddValue(List<Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>> valuesRead, Guid definitionId, ILantariaStateValue value)
	{
		ILantariaStateEntity stateEntity = _stateEntityReference.Keys.FirstOrDefault(s => s.DefinitionId.Equals(definitionId));
		if (stateEntity != null && _stateEntityReference[stateEntity].IsUsed)
		{
			valuesRead.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(stateEntity.Identifier, value));
		}
	}

	private bool GetBoolValue(XnpSectionCollection sectionCollection, string identifier)
	{
		ValueElement value = _configurationMapping[identifier];
		return BitConverter.ToBoolean(sectionCollection[value.Section].Data, value.DataSizeOffset);
	}

	private uint GetUintValue(XnpSectionCollection sectionCollection, string identifier)
	{
		ValueElement value = _configurationMapping[identifier];
		return BitConverter.ToUInt32(sectionCollection[value.Section].Data, value.DataSizeOffset);
	}
}
