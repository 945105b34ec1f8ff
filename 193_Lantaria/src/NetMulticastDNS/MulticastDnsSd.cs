/*
 * Runs one shared mDNS transport. For each local IPv4 address it opens a UDP receiver and a
 * separate send socket, both bound to port 5353 and joined to the multicast group. Start and Stop
 * count callers through GUID tokens: the first Start opens the sockets and starts the worker
 * tasks, and the last Stop shuts them down and clears the Cache. An incoming datagram goes from
 * the async receive callback into a per-address blocking queue, and a per-address worker parses it
 * and raises MessageReceived. SendMessageAsync puts outgoing messages on a shared queue, and a
 * single sender task sends each one on every selected interface. NetworkInfo address events add
 * and remove per-address state, and below OS major version 6 the additions run on a background
 * thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Threading;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;
using Lantaria.Discovery.Bonjour.DnsSd.Data;
using Lantaria.Discovery.Bonjour.MDns.Data;
using NetworkInfo = ch.AlraBex.Lantaria.NetworkInfo;

// ReSharper disable once CheckNamespace
// ReSharper disable once InconsistentNaming Use the mDNS | Dns-SD RFC's name
// ReSharper disable once IdentifierTypo Use the mDNS | Dns-SD RFC's name
namespace NetMulticastDNS;

/// <summary>
///     Implements multiple multicast DNS standards (RFC 6763, 6762), 
///     for use on the local network interface cards.
/// </summary>
// ReSharper disable once InconsistentNaming Use the mDNS | Dns-SD RFC's name
// ReSharper disable once IdentifierTypo Use the mDNS | Dns-SD RFC's name
class MulticastDnsSd
{
	/// <summary>
	/// Compared against Environment.OSVersion major version; at this value or above, addresses are
	/// added directly on the thread that raised the event.
	/// </summary>
	private const int WINDOWS_VISTA_VERSION = 6;
	/// <summary>
	/// With 1000 ms between tries, a failing interface can hold the caller, and the socket lock,
	/// for about 10 seconds per socket kind.
	/// </summary>
	private const int NEW_CARD_TRY_NUMBER = 10;
	private const int NEW_CARD_MS_BETWEEN_TRY = 1000;
	/// <summary>
	/// 10485760 bytes is 10 MiB, applied as the send buffer size on both the receive and send
	/// sockets.
	/// </summary>
	private const int SEND_BUFFER_SIZE = 10485760;

	public const int DEFAULT_MDNS_PORT = 5353;

	public const string DEFAULT_MULTICAST_ADDRESS = "224.0.0.251";

	private static readonly Logger _logger = LoggerProvider.GetLogger("MulticastDnsSd");

	/// <summary>
	/// Raw datagrams with their sender, keyed by local address; OnReceiveSink fills them and
	/// RunMessageWorker drains them, and an entry exists only after AddAddress succeeded for both
	/// socket kinds.
	/// </summary>
	private readonly Dictionary<IPAddress, BlockingCollection<KeyValuePair<Source, byte[]>>> _receivedResponses;
	/// <summary>
	/// Cancelling an address's token stops its receive callback loop and its worker.
	/// </summary>
	private readonly Dictionary<IPAddress, CancellationTokenSource> _tokenSources;

	/// <summary>
	/// Shared by all interfaces and consumed only by the task started in StartMessageSender.
	/// </summary>
	private readonly BlockingCollection<MessageToSend> _messageToSend;
	private readonly Dictionary<IPAddress, UdpClient> _udpClientReceivers;
	private readonly Dictionary<IPAddress, Socket> _sendSockets;

	/// <summary>
	/// Replaced on each StartListening and cancelled in StopMessageWorker.
	/// </summary>
	private CancellationTokenSource _sendingCancellationTokenSource;

	private readonly int _port;
	private readonly IPAddress _multicastAddress;
	/// <summary>
	/// Holds the tokens of active Start callers and also serves as the lock that serializes Start
	/// and Stop.
	/// </summary>
	private readonly List<Guid> _listeningToken = [];

	public event Action<IPAddress, Source, NetMulticastDNS.Messages.Message> MessageReceived;
	public event Action<IPAddress> InterfaceFound;
	public event Action<IPAddress> InterfaceLost;

	/// <summary>
	/// Asks NetworkInfo on each access, so it can list addresses that have no open sockets yet.
	/// </summary>
	public IEnumerable<IPAddress> AvailableInterfaces => _networkInfo.GetLocalAddresses();

	private static readonly MulticastDnsSd _instance = new();

	public static MulticastDnsSd Instance => _instance;

	/// <summary>
	/// Field initializers run before the constructor body, so this instance exists when the
	/// constructor subscribes to its events.
	/// </summary>
	private readonly NetworkInfo _networkInfo = new();

	private MulticastDnsSd()
	{
		_receivedResponses = [];
		_messageToSend = [];
		_tokenSources = [];
		_port = DEFAULT_MDNS_PORT;
		_multicastAddress = IPAddress.Parse(DEFAULT_MULTICAST_ADDRESS);

		_udpClientReceivers = [];
		_sendSockets = [];
		// These subscriptions are never removed, so address changes reach OnIpAdded and
		// OnIpRemoved whether or not any caller has started listening.
		_networkInfo.IpAdded += OnIpAdded;
		_networkInfo.IpRemoved += OnIpRemoved;
	}

	/// <summary>
	/// Only the first active caller triggers StartListening; two Start calls give two tokens, and
	/// both must be passed to Stop before listening ends.
	/// </summary>
	public Guid Start()
	{
		lock (_listeningToken)
		{
			if (!_listeningToken.Any())
			{
				StartListening();
			}
			var token = Guid.NewGuid();
			_listeningToken.Add(token);
			return token;
		}
	}

	public void Stop(Guid token)
	{
		lock (_listeningToken)
		{
			// A token that is unknown or was already released is ignored.
			if (_listeningToken.Any(t => t == token))
			{
				_listeningToken.Remove(token);
				if (!_listeningToken.Any())
				{
					StopListening();
					// Runs only when the last token is released, so stopping one of several
					// callers keeps the cache.
					Cache.Instance.ClearCache();
				}
			}
		}
	}

	/// <summary>
	/// Send the message async
	/// </summary>
	/// <param name="messageToSend"> message to send </param>
	/// <param name="ipAddresses">if null: send the message to all ips; else: send the messages only to the ips listed in the parameter</param>
	public void SendMessageAsync(Messages.Message messageToSend, IEnumerable<IPAddress> ipAddresses)
	{
		// Only enqueues the message; the sender task sends it later. ToList copies the caller's
		// sequence, and null is kept to mean every interface.
		_messageToSend.Add(new MessageToSend
		{
			Message = messageToSend,
			InterfacesToUse = ipAddresses?.ToList()
		});
	}

	public void SendMessageAsync(Messages.Message messageToSend)
	{
		SendMessageAsync(messageToSend, null);
	}

	/// <param name="nbOfTimes">number of times the message should be sent to the network (every 500 ms)</param>
	private void SendMessageSync(MessageToSend messageToSend, int nbOfTimes = 3, CancellationToken? cancellationToken = default)
	{
		// Serializes once and sends the same bytes nbOfTimes rounds; with the default 3 there are
		// two 500 ms pauses, while the sender task passes 1 and never sleeps.
		using (var stream = new MemoryStream())
		using (var serializer = new StreamSerializer(stream))
		{
			var endpoint = new IPEndPoint(_multicastAddress, _port);
			messageToSend.Message.WriteToStream(serializer);

			stream.Position = 0;
			var messageToSendBuffer = stream.ToArray();

			for (var i = 0; i < nbOfTimes; i++)
			{
				IEnumerable<KeyValuePair<IPAddress, Socket>> socketsToUse;
				lock (_sendSockets)
				{
					// Only addresses that have an open send socket are used; listed addresses
					// without one are skipped, and an empty list sends nothing.
					socketsToUse = messageToSend.InterfacesToUse == null
						? _sendSockets.ToArray()
						: _sendSockets.Where(s => messageToSend.InterfacesToUse.Any(a => a.Equals(s.Key))).ToArray();

					// Sending while holding the _sendSockets lock keeps a socket from being
					// removed or replaced mid-send.
					foreach (var kvp in socketsToUse)
					{
						_logger.Trace("MDNS SENDING INTERFACE : " + kvp.Key + ", TO " + endpoint);
						var s = kvp.Value;
						// Poll with 0 microseconds checks writability without blocking; if
						// CreateSendSocket throws, the exception reaches StartMessageSenderSync,
						// which requeues the message.
						if (!s.Poll(0, SelectMode.SelectWrite))
						{
							_logger.Warning("Socket on interface {0} cannot have write access, trying to recreate it", kvp.Key);
							s = CreateSendSocket(kvp.Key);
							_sendSockets[kvp.Key].Dispose();
							_sendSockets[kvp.Key] = s;
						}
						s.SendTo(messageToSendBuffer, endpoint);
					}
				}
				//we don't wait if it's the last iteration or if the cancellation token was cancelled
				if (i + 1 < nbOfTimes && cancellationToken?.IsCancellationRequested != true)
				{
					// Pauses only between rounds, so a single-round send returns right away.
					Thread.Sleep(500);
				}
			}
		}
	}

	/// <summary>
	/// Resources are released before InterfaceLost is raised, so handlers see the address already
	/// gone.
	/// </summary>
	private void OnIpRemoved(NetworkInfo sender, IPAddress address)
	{
		_logger.Trace("IpRemoved " + address);
		RemoveAddress(address);
		InterfaceLost?.Invoke(address);
	}

	private void RemoveAddress(IPAddress address)
	{
		// Serializes adding and removing addresses with start and stop; the nested locks on the
		// receiver and sender dictionaries are taken inside this one.
		lock (this)
		{
			if (_tokenSources.ContainsKey(address))
			{
				// Cancelling ends the worker's consuming loop and makes the next receive callback
				// return without re-arming.
				_tokenSources[address].Cancel();
				_tokenSources.Remove(address);
			}

			RemoveUdpClient(address);
			RemoveSenderSocket(address);
			// With the queue removed, OnReceiveSink drops further datagrams for this address.
			_receivedResponses.Remove(address);
		}
	}

	private void AddAddress(IPAddress address)
	{
		lock (this)
		{
			// The send socket is attempted only when the receiver was created or already existed.
			if (AddUdpClient(address) && AddSenderSocket(address))
			{
				// The token and queue must exist before BeginReceive, because the callback reads
				// the token from its state and looks up the queue by address.
				_tokenSources[address] = new CancellationTokenSource();
				_receivedResponses[address] = new BlockingCollection<KeyValuePair<Source, byte[]>>();
				// OnReceiveSink casts the state array by position (client, local endpoint, token),
				// so this order must match.
				_udpClientReceivers[address].BeginReceive(OnReceiveSink, new object[] { _udpClientReceivers[address], _udpClientReceivers[address].Client.LocalEndPoint, _tokenSources[address].Token });
				StartMessageWorker(address, _tokenSources[address].Token);
			}
		}
	}

	private void OnIpAdded(NetworkInfo sender, IPAddress address)
	{
		// On major 6 and above, adds synchronously; otherwise queues the address for the
		// SetupConnectionWithData thread. InterfaceFound fires either way, possibly before a
		// deferred add completes.
		if (Environment.OSVersion.Version.Major >= WINDOWS_VISTA_VERSION)
		{
			// these OS can add the interface safely
			_logger.Trace("IpAdded " + address + WINDOWS_VISTA);
			AddAddress(address);
		}
		else
		{
			_logger.Trace("IpAdded " + address + WINDOWS_XP);
			_ipToAdd.Add(address);
		}
		InterfaceFound?.Invoke(address);
	}

	/// <summary>
	/// Created only in SetupConnection's branch for OS major version below 6.
	/// </summary>
	private BlockingCollection<IPAddress> _ipToAdd;

	private void SetupConnection()
	{
		if (Environment.OSVersion.Version.Major >= 6)
		{
			foreach (var address in _networkInfo.GetLocalAddresses())
			{
				AddAddress(address);
			}
		}
		else
		{
			_ipToAdd = [];
			foreach (var address in _networkInfo.GetLocalAddresses())
			{
				_ipToAdd.Add(address);
			}
			// The thread keeps consuming _ipToAdd; CompleteAdding is never called, so it also
			// waits for addresses that OnIpAdded queues later.
			new MonitoredThread(SetupConnectionWithData, "SetupConnection", true).Thread.Start();
		}
	}

	private void SetupConnectionWithData()
	{
		try
		{
			foreach (var address in _ipToAdd.GetConsumingEnumerable())
			{
				AddAddress(address);
			}
		}
		catch (Exception exception)
		{
			_logger.Error(exception, "Error when setting up the connections");
		}
	}

	/// <summary>
	/// Retries only on SocketException, and returns true at once if a socket already exists for the
	/// address.
	/// </summary>
	private bool AddSenderSocket(IPAddress localAddress)
	{
		lock (_sendSockets)
		{
			for (var tryNumber = 0; tryNumber < NEW_CARD_TRY_NUMBER; tryNumber++)
			{
				try
				{
					if (!_sendSockets.ContainsKey(localAddress))
					{
						var socket = CreateSendSocket(localAddress);

						_sendSockets.Add(localAddress, socket);
					}
					return true;
				}
				catch (SocketException uniEx)
				{
					_logger.Warning(uniEx, "Error when creating the send socket for the address : {0}. Message: {1} (Try number: {2}/{3})", localAddress, uniEx.Message, tryNumber + 1, NEW_CARD_TRY_NUMBER);
					Thread.Sleep(NEW_CARD_MS_BETWEEN_TRY);
				}
			}
			_logger.Error("Failed to to add the sender socket for the interface {0} after {1} tries.", localAddress, NEW_CARD_TRY_NUMBER);
			return false;
		}
	}

	/// <summary>
	/// Creates an IPv4 UDP socket bound to the given local address and the mDNS port, joined to the
	/// group on that interface.
	/// </summary>
	private Socket CreateSendSocket(IPAddress localAddress)
	{
		var socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

		socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, 255);
		socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.IpTimeToLive, true);
		// Loopback lets receivers on this host also get the packets sent here.
		socket.MulticastLoopback = true;
		socket.Bind(new IPEndPoint(localAddress, _port));
		//packet will not go through a gateway unless it has TTL greater than 1
		//maxTTL is 255 (1 byte)
		socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(_multicastAddress, localAddress));

		socket.SetSocketOption(
			SocketOptionLevel.Socket,
			SocketOptionName.SendBuffer,
			SEND_BUFFER_SIZE
			);

		return socket;
	}

	private void RemoveSenderSocket(IPAddress localAddress)
	{
		lock (_sendSockets)
		{
			if (_sendSockets.ContainsKey(localAddress))
			{
				_sendSockets[localAddress].Dispose();
				_sendSockets.Remove(localAddress);
			}
		}
	}


	/// <summary>
	/// The receiving counterpart of AddSenderSocket, with the same retry and locking pattern;
	/// ExclusiveAddressUse false lets other sockets share the port.
	/// </summary>
	private bool AddUdpClient(IPAddress address)
	{
		lock (_udpClientReceivers)
		{
			for (var tryNumber = 0; tryNumber < NEW_CARD_TRY_NUMBER; tryNumber++)
			{
				try
				{
					if (!_udpClientReceivers.ContainsKey(address))
					{
						var udpClient = new UdpClient(AddressFamily.InterNetwork)
						{
							ExclusiveAddressUse = false
						};

						udpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.IpTimeToLive, true);
						udpClient.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, 255);
						udpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, SEND_BUFFER_SIZE);

						udpClient.ExclusiveAddressUse = false;
						udpClient.Client.Bind(new IPEndPoint(address, _port));
						udpClient.JoinMulticastGroup(_multicastAddress, address);

						_udpClientReceivers.Add(address, udpClient);
					}

					return true;
				}
				catch (SocketException uniEx)
				{
					_logger.Warning(uniEx, "Error when creating the UDP client for the address : {0}. Message: {1} (Try number: {2}/{3})", address, uniEx.Message, tryNumber + 1, NEW_CARD_TRY_NUMBER);
					Thread.Sleep(NEW_CARD_MS_BETWEEN_TRY);
				}
			}
			_logger.Error("Failed to to add the UDP client for the interface {0} after {1} tries.", address, NEW_CARD_TRY_NUMBER);
			return false;
		}
	}

	private void RemoveUdpClient(IPAddress address)
	{
		lock (_udpClientReceivers)
		{
			if (_udpClientReceivers.ContainsKey(address))
			{
				// Closing completes a pending BeginReceive, and its callback handles the resulting
				// ObjectDisposedException.
				_udpClientReceivers[address].Close();
				_udpClientReceivers.Remove(address);
			}
		}
	}

	private void StartListening()
	{
		lock (this)
		{
			// Makes a repeated call do nothing; the socket and task setup below runs outside the
			// lock.
			if (_isRunning)
			{
				return;
			}

			_isRunning = true;
		}

		SetupConnection();

		// A new source on each start means the token cancelled by an earlier stop cannot end the
		// new sender.
		_sendingCancellationTokenSource = new CancellationTokenSource();
		StartMessageSender(_sendingCancellationTokenSource.Token);
	}

	private bool _isRunning;

	// ReSharper disable once InconsistentNaming Use the mDNS | Dns-SD RFC's name
	private const string WINDOWS_VISTA = " (Windows Vista and after OS)";

	// ReSharper disable once InconsistentNaming Use the mDNS | Dns-SD RFC's name
	private const string WINDOWS_XP = " (Windows XP and before OS)";

	/// <summary>
	/// Closes the receivers under the lock, then cancels the per-address workers and the sender
	/// outside it.
	/// </summary>
	private void StopListening()
	{
		lock (this)
		{
			if (!_isRunning)
			{
				return;
			}

			_isRunning = false;

			if (_udpClientReceivers != null)
			{
				foreach (var client in _udpClientReceivers)
				{
					client.Value.Close();
				}

				_udpClientReceivers.Clear();
			}
		}

		StopMessageWorker();
	}

	/// <summary>
	/// Completion callback for BeginReceive: after each datagram it calls BeginReceive again, which
	/// forms a loop per client.
	/// </summary>
	private void OnReceiveSink(IAsyncResult result)
	{
		IPEndPoint remote = null;
		var state = (object[])result.AsyncState;
		var udpClient = (UdpClient)state[0];
		var endpoint = (IPEndPoint)state[1];

		var cancellationToken = (CancellationToken)state[2];
		// Checked before EndReceive, so after cancellation the loop ends without re-arming.
		if (cancellationToken.IsCancellationRequested)
		{
			return;
		}

		try
		{
			var receiveBuffer = udpClient.EndReceive(result, ref remote);
			var source = new Source(remote.Address, remote.Port);

			// Datagrams for an address whose queue was removed are dropped, but receiving
			// continues.
			if (_receivedResponses.ContainsKey(endpoint.Address))
			{
				_receivedResponses[endpoint.Address].Add(new KeyValuePair<Source, byte[]>(source, receiveBuffer));
			}

			// Re-arms only on success, so any exception caught below ends the loop for this
			// client.
			udpClient.BeginReceive(OnReceiveSink, state);//continue listening
		}
		catch (System.ObjectDisposedException ode)
		{
			_logger.Debug(ode, "Skip received. Because the interface {0} doesnt exist anymore", endpoint);
		}
		catch (System.NullReferenceException nre)//normally this shouldn't happen unless the interface doesn't exist anymore then we ignore it. Otherwise we should leave it so that we see the stacktrace)
		{
			_logger.Warning(nre, "Skip received. Because the interface {0} doesnt exist anymore", endpoint);
		}
		catch (Exception ex)
		{
			_logger.Debug(ex, "Error parsing DNS message from local address {0}", endpoint);
		}
	}

	/// <summary>
	/// One worker per address, bound to that address's token.
	/// </summary>
	private void StartMessageWorker(IPAddress address, CancellationToken token)
	{
		_logger.Debug("Starting Message Worker for " + address);
		MonitoredTask.ExecuteTask(() => RunMessageWorker(address, token), token, "MDNSMessageWorker");

	}

	// ReSharper disable once SuggestBaseTypeForParameter
	private void RunMessageWorker(IPAddress address, CancellationToken token)
	{
		try
		{
			// Blocks until datagrams arrive and throws OperationCanceledException on cancellation,
			// which is caught below.
			foreach (var receivedResponse in _receivedResponses[address].GetConsumingEnumerable(token))
			{
				try
				{
					// Datagrams are discarded if the address is no longer local.
					if (_networkInfo.GetLocalAddresses().Contains(address))
					{
						using (var stream = new MemoryStream(receivedResponse.Value))
						using (var deserializer = new StreamDeserializer(stream))
						{
							// Handlers are read before parsing, so subscribers added after this
							// point miss this message.
							var onMessageReceived = MessageReceived;
							// A parse failure falls into the empty catch below, so a malformed
							// datagram is dropped and the loop goes on.
							var message = new Messages.Message(deserializer);
							var source = receivedResponse.Key;
							_logger.Trace("MDNS RECEIVED FROM INTERFACE : " + address + ", package from: " + source);
							// ReSharper disable once AccessToModifiedClosure
							// ReSharper disable once SuspiciousTypeConversion.Global
							MonitoredTask.ExecuteTask(() =>
							{
								try
								{
									// Runs in a task started through MonitoredTask with the
									// worker's token; handler exceptions are logged there and
									// never reach the worker loop.
									onMessageReceived?.Invoke(address, source, message);
								}
								catch (OperationCanceledException)
								{
									//this is not an exception that should be logged
								}
								catch (Exception ex)
								{
									_logger.Error(ex, "Error when executing the MDNS responses callback");
								}
							}, token, "MDNSMessageWorker_network");
						}
					}
				}
				catch
				{
					//Ignore
				}
			}

		}
		catch (OperationCanceledException)
		{
			//this is not an exception that should be logged
		}
		catch (Exception ex)
		{
			_logger.Error(ex, "Error during the functioning of the worker");
		}
	}

	private void StartMessageSender(CancellationToken token)
	{
		_logger.Debug("Starting Message Sender ");
		MonitoredTask.ExecuteTask(() => StartMessageSenderSync(token), token, "MDNSMessageSender");
	}

	/// <summary>
	/// The only consumer of _messageToSend; it sends each message in one round.
	/// </summary>
	private void StartMessageSenderSync(CancellationToken token)
	{
		try
		{
			foreach (var element in _messageToSend.GetConsumingEnumerable(token))
			{
				try
				{
					SendMessageSync(element, 1, token);
				}
				catch (Exception ex)
				{
					// On cancellation it returns without requeueing, so the message is dropped.
					if (token.IsCancellationRequested)
					{
						//the thread is about to stop
						_logger.Debug(ex, "Error during the sending of a message");

						return;
					}

					// A failed message is logged and added back at the end of the queue, so it is
					// retried after the others; one that always fails keeps cycling.
					_logger.Warning(ex, "Error during the sending of a message " + element);

					//there was an error during the sending we queue it again
					_messageToSend.Add(element, token);
				}

			}
		}
		catch (OperationCanceledException)
		{
			//this is not an exception that should be logged
		}
		catch (Exception ex)
		{
			_logger.Error(ex, "Error during the functioning of the worker");
		}

	}

	/// <summary>
	/// Cancels every per-address token and the sender token, then clears the map so RemoveAddress
	/// finds nothing more to cancel.
	/// </summary>
	private void StopMessageWorker()
	{
		foreach (var token in _tokenSources)
		{
			_logger.Debug("Stopping MDNS worker for " + token.Key);
			token.Value.Cancel();
		}
		_tokenSources.Clear();
		_logger.Debug("Stopping MDNS worker...");
		_sendingCancellationTokenSource.Cancel();
	}


}
