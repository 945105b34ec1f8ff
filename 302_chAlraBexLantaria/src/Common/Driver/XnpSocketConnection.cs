namespace ch.AlraBex.Lantaria.Common.Driver;

using System;
using System.Linq;
using System.Net;
using System.Threading;

using ConnectionConfiguration;

using Lantaria.Configuration.Utils.Discovery;

using Xnp;
using Xnp.DeviceDriver;

public class XnpSocketConnection : IDisposable
{
	private static readonly Logger _logger = LoggerProvider.GetLogger("XnpSocketConnection");

	private readonly object _socketLock = new();

	private readonly IXnpMessageFactory _messageFactory;

	private readonly IDriverConnectionConfiguration _connectionConfiguration;

	public event EventHandler DeviceDiscoveringFailed;

	public string Name { get; }

	public IXnpDevice XnpDevice { get; }

	public int ServicePortNumber { get; }

	public NetworkNodeServiceType ServiceType { get; }

	public TimeSpan DataTimestampSetterBufferLength { get; }

	public XnpTcpSocket Socket { get; private set; }

	public bool Connected => Socket?.Connected == true;

	public XnpSocketConnection(int servicePortNumber, IXnpMessageFactory messageFactory, IXnpDevice device, IDriverConnectionConfiguration connectionConfiguration, TimeSpan dataTimestampSetterBufferLength, NetworkNodeServiceType serviceType, string name)
	{
		ServicePortNumber = servicePortNumber;
		_messageFactory = messageFactory ?? throw new ArgumentNullException(nameof(messageFactory));
		XnpDevice = device ?? throw new ArgumentNullException(nameof(device));
		_connectionConfiguration = connectionConfiguration;
		DataTimestampSetterBufferLength = dataTimestampSetterBufferLength;
		ServiceType = serviceType;
		Name = name;
	}

	public void DiscoverAndConnect(CancellationToken cancellationToken)
	{
		if (!(_connectionConfiguration is IManualDriverConnectionConfiguration manualConfiguration) || !manualConfiguration.HostNamesOrIpAddresses.Any())
		{
			DeviceDiscoveringFailed?.Invoke(this, EventArgs.Empty);
			throw new InvalidOperationException(Name + " has no address for device with serial number " + XnpDevice.SerialNumber + ".");
		}
		Exception lastException = null;
		foreach (string host in manualConfiguration.HostNamesOrIpAddresses)
		{
			cancellationToken.ThrowIfCancellationRequested();
			try
			{
				IPAddress address = IPAddress.TryParse(host, out IPAddress parsed) ? parsed : Dns.GetHostAddresses(host).First(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
				XnpTcpSocket socket = new XnpTcpSocket(_messageFactory);
				socket.Connect(new IPEndPoint(address, ServicePortNumber), cancellationToken);
				lock (_socketLock)
				{
					Socket?.Close();
					Socket = socket;
				}
				return;
			}
			catch (OperationCanceledException)
			{
				throw;
			}
			catch (Exception ex)
			{
				_logger.Warning(Name + " could not connect to " + host + ": " + ex.Message);
				lastException = ex;
			}
		}
		DeviceDiscoveringFailed?.Invoke(this, EventArgs.Empty);
		throw new XnpException(XnpErrorCode.Failure, Name + " could not connect to device with serial number " + XnpDevice.SerialNumber + ".", lastException);
	}

	public void Disconnect()
	{
		lock (_socketLock)
		{
			Socket?.Close();
			Socket = null;
		}
	}

	public void Dispose()
	{
		Disconnect();
	}
}
