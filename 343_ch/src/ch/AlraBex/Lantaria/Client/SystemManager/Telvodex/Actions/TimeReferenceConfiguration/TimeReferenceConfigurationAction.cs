/*
 * Reads and writes a card's time reference settings: source type, manual time and NTP server. The
 * constructor loads the current values from the device when exactly one node is given, or seeds
 * defaults when several are. A dialog then edits the public properties, and Execute sends one
 * configuration to each node over its own connection. With several nodes, each failure is shown to
 * the user with abort, retry or ignore. With one node, failures propagate to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Telvodex.Xnp.V1.TimeReferenceConfiguration;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V1;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.TimeReferenceConfiguration;

public class TimeReferenceConfigurationAction
{
	private static readonly Logger _logger = LoggerProvider.GetLogger(EncodedStrings.Get(6873));

	/// <summary>
	/// Every element is cast to TelvodexDeviceNode, so another node type throws
	/// InvalidCastException. With an empty selection, loading indexes element 0 and throws.
	/// </summary>
	private readonly ISystemManagerNode[] _devices;

	public TimeReferenceConfigurationData.TimeReferenceType TimeReference { get; set; }

	public DateTime ManualTime { get; set; }

	public string NtpServer { get; set; }

	public bool MultipleNodesSelected => _devices.Length > 1;

	public TimeReferenceConfigurationAction(IEnumerable<ISystemManagerNode> devices)
	{
		// The array snapshot fixes the count used by MultipleNodesSelected and the Execute loop.
		_devices = devices.ToArray();
		LoadConfigurationDataFromDevice();
	}

	public void Execute()
	{
		for (int i = 0; i < _devices.Length; i++)
		{
			TelvodexDeviceNode telvodexDeviceNode = (TelvodexDeviceNode)_devices[i];
			// Each device gets a fresh connection. The using block disposes it when the try is
			// left by continue or by a throw.
			try
			{
				using XnpTcpSocket xnpTcpSocket = telvodexDeviceNode.NetworkNode.SysConfigTcpService.GetConnectedSocket();
				// BuildConfiguration runs once per device and reads the properties as they are at
				// that moment.
				SetTimeReferenceConfigurationResponseTelvodexMessage setTimeReferenceConfigurationResponseTelvodexMessage = xnpTcpSocket.ExecuteRequest<SetTimeReferenceConfigurationResponseTelvodexMessage>(new SetTimeReferenceConfigurationRequestTelvodexMessage(BuildConfiguration()));
				switch (setTimeReferenceConfigurationResponseTelvodexMessage.StatusId)
				{
				case ch.AlraBex.Lantaria.Telvodex.Xnp.V1.XnpStatus.Successful:
					// Inside the switch, continue moves the for loop on to the next device.
					continue;
				case XnpGlobalStatus.FAILURE:
					throw new XnpException(ch.AlraBex.Lantaria.Xnp.XnpErrorCode.Failure, string.Format(TimeReferenceConfigurationResources.ErrorMsg_SetGenericFailure, _devices[i].Text, setTimeReferenceConfigurationResponseTelvodexMessage.StatusId));
				default:
					throw new XnpException(ch.AlraBex.Lantaria.Xnp.XnpErrorCode.UnexpectedAnswer, string.Format(TimeReferenceConfigurationResources.ErrorMsg_SetGenericFailure, _devices[i].Text, setTimeReferenceConfigurationResponseTelvodexMessage.StatusId));
				}
			}
			catch (Exception ex)
			{
				// With a single node the error goes to the caller unchanged. The descriptor then
				// logs it and translates a timeout.
				if (!MultipleNodesSelected)
				{
					throw;
				}
				_logger.Error(ex);
				// XnpException messages built above already name the device. Other exceptions are
				// wrapped with the device text and their own message.
				string text = ((!(ex is XnpException)) ? string.Format(TimeReferenceConfigurationResources.ErrorMsg_DeviceError, _devices[i].Text, ex.Message) : ex.Message);
				switch (LantariaMessageBox.ShowWarningAbortRetryIgnore(TimeReferenceConfigurationResources.DescriptorText, text))
				{
				case DialogResult.Retry:
					// The loop's i++ undoes this decrement, so the same device is tried again. For
					// example, a failure at i = 2 sets i to 1, and the next pass runs i = 2 again.
					i--;
					continue;
				case DialogResult.Ignore:
					continue;
				}
				// Any other answer, such as Abort, leaves the loop, and the remaining devices are
				// not configured.
				break;
			}
		}
	}

	private TimeReferenceConfigurationData BuildConfiguration()
	{
		return new TimeReferenceConfigurationData
		{
			ManualTime = ManualTime,
			TimeReference = TimeReference,
			NtpServer = NtpServer
		};
	}

	private void LoadConfigurationDataFromDevice()
	{
		// No single device's settings apply to several nodes. The defaults are the current UTC
		// time, an empty NTP server and the Manual reference.
		if (MultipleNodesSelected)
		{
			ManualTime = DateTime.UtcNow;
			NtpServer = string.Empty;
			TimeReference = TimeReferenceConfigurationData.TimeReferenceType.Manual;
			return;
		}
		using XnpTcpSocket xnpTcpSocket = ((TelvodexDeviceNode)_devices[0]).NetworkNode.SysConfigTcpService.GetConnectedSocket();
		// The socket stays open until the end of the method and is disposed there.
		GetTimeReferenceConfigurationResponseTelvodexMessage getTimeReferenceConfigurationResponseTelvodexMessage = xnpTcpSocket.ExecuteRequest<GetTimeReferenceConfigurationResponseTelvodexMessage>(new GetTimeReferenceConfigurationRequestTelvodexMessage());
		// Values are copied only on Successful. FAILURE and every other status throw, and the
		// exception leaves the constructor.
		switch (getTimeReferenceConfigurationResponseTelvodexMessage.StatusId)
		{
		case ch.AlraBex.Lantaria.Telvodex.Xnp.V1.XnpStatus.Successful:
			ManualTime = getTimeReferenceConfigurationResponseTelvodexMessage.Configuration.ManualTime;
			NtpServer = getTimeReferenceConfigurationResponseTelvodexMessage.Configuration.NtpServer;
			TimeReference = getTimeReferenceConfigurationResponseTelvodexMessage.Configuration.TimeReference;
			break;
		case XnpGlobalStatus.FAILURE:
			throw new XnpException(ch.AlraBex.Lantaria.Xnp.XnpErrorCode.Failure, string.Format(TimeReferenceConfigurationResources.ErrorMsg_GetGenericFailure, getTimeReferenceConfigurationResponseTelvodexMessage.StatusId));
		default:
			throw new XnpException(ch.AlraBex.Lantaria.Xnp.XnpErrorCode.UnexpectedAnswer, string.Format(TimeReferenceConfigurationResources.ErrorMsg_GetGenericFailure, getTimeReferenceConfigurationResponseTelvodexMessage.StatusId));
		}
	}
}
