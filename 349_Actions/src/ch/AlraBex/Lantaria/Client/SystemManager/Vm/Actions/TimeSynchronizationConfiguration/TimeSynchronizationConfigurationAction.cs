using System;
using System.Linq;
using System.Net;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.TimeSynchronizationConfiguration
{
	public abstract class TimeSynchronizationConfigurationAction
	{
		private readonly ISystemManagerNode[] _devices;

		private bool _isInitialized;

		private TimeSynchronizationMode _serverType;

		private string _serverName;

		private decimal _domain;

		private TimeSynchronizationTransport _transport;

		private TimeSynchronizationDelayMechanism _delayMechanism;

		private decimal _offsetCompensation;

		public bool IsPtpSynchronizationSupported { get; protected set; }

		public bool IsRedboxSynchronizationSupported { get; protected set; }

		public TimeSynchronizationMode ServerType
		{
			get
			{
				Initialize();
				return _serverType;
			}
			set
			{
				Initialize();
				_serverType = value;
			}
		}

		public string ServerName
		{
			get
			{
				Initialize();
				return _serverName;
			}
			set
			{
				Initialize();
				_serverName = value;
			}
		}

		public decimal Domain
		{
			get
			{
				Initialize();
				return _domain;
			}
			set
			{
				Initialize();
				_domain = value;
			}
		}

		public TimeSynchronizationTransport Transport
		{
			get
			{
				Initialize();
				return _transport;
			}
			set
			{
				Initialize();
				_transport = value;
			}
		}

		public TimeSynchronizationDelayMechanism DelayMechanism
		{
			get
			{
				Initialize();
				return _delayMechanism;
			}
			set
			{
				Initialize();
				_delayMechanism = value;
			}
		}

		public decimal OffsetCompensation
		{
			get
			{
				Initialize();
				return _offsetCompensation;
			}
			set
			{
				Initialize();
				_offsetCompensation = value;
			}
		}

		protected TimeSynchronizationConfigurationAction(ISystemManagerNode[] devices)
		{
			_devices = devices;
			_serverType = TimeSynchronizationMode.Disabled;
			_serverName = string.Empty;
		}

		public static bool IsValidServerName(string serverName, out string errorMessage)
		{
			if (string.IsNullOrEmpty(serverName) || !serverName.Split(';').Where((string s) => s.Length > 0).All((string s) => IPAddress.TryParse(s, out IPAddress _)))
			{
				errorMessage = NtpConfiguration.NtpConfigurationResources.ErrorMsg_InvalidIpAddress;
				return false;
			}
			errorMessage = string.Empty;
			return true;
		}

		public void Execute()
		{
			foreach (ISystemManagerNode device in _devices)
			{
				switch (ServerType)
				{
				case TimeSynchronizationMode.Disabled:
					SetDisabled(device);
					break;
				case TimeSynchronizationMode.Ntp:
					SetNtpConfiguration(device, ServerName);
					break;
				case TimeSynchronizationMode.Ptp:
					SetPtpParameters(device, Domain, Transport, DelayMechanism, OffsetCompensation);
					break;
				case TimeSynchronizationMode.Redbox:
					SetRedboxSynchronizationMode(device);
					break;
				default:
					throw new NotSupportedException();
				}
			}
		}

		protected abstract ch.AlraBex.Lantaria.Xnp.TimeSynchronizationConfiguration GetTimeSynchronizationConfiguration(ISystemManagerNode node);

		protected abstract void SetPtpParameters(ISystemManagerNode node, decimal domain, TimeSynchronizationTransport transport, TimeSynchronizationDelayMechanism delayMechanism, decimal offsetCompensation);

		protected abstract void SetNtpConfiguration(ISystemManagerNode node, string ntpIpAddress);

		protected abstract void SetDisabled(ISystemManagerNode node);

		protected abstract void SetRedboxSynchronizationMode(ISystemManagerNode node);

		private void Initialize()
		{
			if (_isInitialized)
			{
				return;
			}
			_isInitialized = true;
			ch.AlraBex.Lantaria.Xnp.TimeSynchronizationConfiguration configuration = null;
			foreach (ISystemManagerNode device in _devices)
			{
				ch.AlraBex.Lantaria.Xnp.TimeSynchronizationConfiguration deviceConfiguration = GetTimeSynchronizationConfiguration(device);
				if (configuration == null)
				{
					configuration = deviceConfiguration;
				}
				else if (deviceConfiguration == null || deviceConfiguration.ServerType != configuration.ServerType)
				{
					return;
				}
			}
			if (configuration == null)
			{
				return;
			}
			_serverType = configuration.ServerType;
			if (configuration.NtpConfiguration != null)
			{
				_serverName = configuration.NtpConfiguration.NtpIpAddressesString(removeExtraSeparator: true);
			}
			if (configuration.PtpConfiguration != null)
			{
				_domain = configuration.PtpConfiguration.Domain;
				_transport = configuration.PtpConfiguration.Transport;
				_delayMechanism = configuration.PtpConfiguration.DelayMechanism;
				_offsetCompensation = configuration.PtpConfiguration.OffsetCompensation;
			}
		}
	}
}
