using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Threading;
using NetMulticastDNS.Messages;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;
using Lantaria.Discovery.Bonjour.DnsSd.Data;
using Lantaria.Discovery.Bonjour.MDns.Data;
using Environment = System.Environment;
namespace Lantaria.Discovery.Bonjour
{
    /// <summary>
    /// Process-wide multicast DNS transport: one receiving UdpClient and one sending Socket per
    /// local IPv4 address, a consumer task per address that decodes and raises MessageReceived, and
    /// a single sender task draining m_messageToSend. Sockets and workers exist only while at least
    /// one Start token is held.
    /// </summary>
    internal class MDnsSimplify
    {
        #region Constants

        /// <summary>
        /// Windows Vista OS value, used in here to know which OS we are using
        /// </summary>
        private const int WINDOWS_VISTA_VERSION = 6;
        /// <summary>
        /// The nb of tries when trying to create a new card
        /// </summary>
        private const int NEW_CARD_TRY_NUMBER = 10;
        /// <summary>
        /// The ms time between try for a new card
        /// </summary>
        private const int NEW_CARD_MS_BETWEEN_TRY = 1000;
        /// <summary>
        /// The mDNS send buffer size
        /// </summary>
        private const int SEND_BUFFER_SIZE = 10 * (1024 * 1024);
        /// <summary>
        /// The default port used by the mDNS protocol
        /// </summary>
        public const int DEFAULT_MDNS_PORT = 5353;
        /// <summary>
        /// The default multicast IP address used by the mDNS protocol
        /// </summary>
        public const string DEFAULT_MULTICAST_ADDRESS = "224.0.0.251";

        #endregion Constants

        #region Fields

        #region Static

        /// <summary>
        /// The logger that we are using, using the NLog LoggerProvider
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger("MDnsSimplify");

        /// <summary>
        /// The singleton (only one MDnsSimplify instance must be created)
        /// </summary>
        private static readonly MDnsSimplify m_instance = new MDnsSimplify();

        #endregion Static

        /// <summary>
        /// A dictionary that contain all the udp clients available for each local ip.
        /// UDP clients are wait for message when they are started.
        /// </summary>
        private readonly Dictionary<IPAddress, UdpClient> m_udpClientReceivers;
        /// <summary>
        /// A dictionary that contain all the socket that we can use to send udp messages
        /// </summary>
        private readonly Dictionary<IPAddress, Socket> m_sendSockets;
        /// <summary>
        /// The port used by the mDNS protocol : 5353
        /// </summary>
        private readonly int m_port;
        /// <summary>
        /// The multicast IP address used by the mDNS protocol : 224.0.0.251
        /// </summary>
        private readonly IPAddress m_multicastAddress;
        /// <summary>
        /// A value that indicate if the MDnsSimplify is currently started : listening for, and sending of message
        /// </summary>
        private bool m_isRunning;
        /// <summary>
        /// A list that contain all the listening's Token that want the MDnsSimplify to work.
        /// When there is no token available, the listening is stop, by closing all udp client.
        /// When there is at least one token, the listening is start, by opening all udp client, if they are not already opened.
        /// </summary>
        private readonly List<Guid> m_listeningToken = new List<Guid>();
        /// <summary>
        /// A dictionary that contain all message that are received for each interface.
        /// This dictionary is filled when message are received, and a thread empty the dictionary to treat this message.
        /// This thread is created once by interface, when the interface is added.
        /// When the interface is removed, the BlockingCollection is removed too, a TaskCanceledException is trow and catch by the thread, that stop to read the collection.
        /// </summary>
        private readonly Dictionary<IPAddress, BlockingCollection<KeyValuePair<Source, byte[]>>> m_receivedResponses;
        /// <summary>
        /// The current network info computer of the computer
        /// </summary>
        private readonly NetworkInfo m_networkInfo = new NetworkInfo();
        /// <summary>
        /// A dictionary the contain the cancellation token source that are used to stop the "reader" of message when the interface is removed
        /// </summary>
        /// <remarks>
        /// This dictionary is available because the BlockingCollection.GetConsummingEnumerable can't have cancellation token to stop when we remove/lost an interface.
        /// </remarks>
        private readonly Dictionary<IPAddress, CancellationTokenSource> m_tokenSources;
        /// <summary>
        /// The list of message to send (that other computer need to known
        /// </summary>
        private readonly BlockingCollection<MessageToSend> m_messageToSend;
        /// <summary>
        /// A cancellation token source used to stop the message sender when we stop the MDnsSimplify.
        /// Stop is done by StopListening
        /// </summary>
        private CancellationTokenSource m_sendingCancellationTokenSource;
        /// <summary>
        /// A temporary list of ip to add
        /// </summary>
        /// <remarks>
        /// We are forced to do this to have the #8370 fixed.
        /// We are able to not loose any message.
        /// Is use only on Windows XP
        /// </remarks>
        private BlockingCollection<IPAddress> m_ipToAdd;

        #endregion Fields

        #region Properties and Events

        /// <summary>
        /// The event that is trigger when a new message is coming
        /// </summary>
        public event Action<IPAddress, Source, Message> MessageReceived;

        /// <summary>
        /// The event that is trigger when a new interface (IPAddress) is currently visible
        /// </summary>
        public event Action<IPAddress> InterfaceFound;

        /// <summary>
        /// The event that is trigger when an existing interface (IPAddress) is currently not visible
        /// </summary>
        public event Action<IPAddress> InterfaceLost;

        /// <summary>
        /// Gets all the current availables network interface (IPAddresses)
        /// </summary>
        public IEnumerable<IPAddress> AvailableInterfaces
        {
            get { return m_networkInfo.GetLocalAddresses(); }
        }

        /// <summary>
        /// Gets the current static instance of MDnsSimplify (Singleton pattern)
        /// </summary>
        public static MDnsSimplify Instance
        {
            get { return m_instance; }
        }

        #endregion Prop and Event

        #region Constructor

        /// <summary>
        /// Private so the only instance is m_instance; the two network events are hooked once here
        /// and stay hooked for the life of the process, even while stopped.
        /// </summary>
        private MDnsSimplify()
        {
            m_receivedResponses = new Dictionary<IPAddress, BlockingCollection<KeyValuePair<Source, byte[]>>>();
            m_messageToSend = new BlockingCollection<MessageToSend>();
            m_tokenSources = new Dictionary<IPAddress, CancellationTokenSource>();

            // These literals repeat DEFAULT_MDNS_PORT and DEFAULT_MULTICAST_ADDRESS; changing one
            // place without the other makes the fields and the public constants disagree.
            m_port = 5353;
            m_multicastAddress = IPAddress.Parse("224.0.0.251");
            m_udpClientReceivers = new Dictionary<IPAddress, UdpClient>();
            m_sendSockets = new Dictionary<IPAddress, Socket>();
            m_networkInfo.IpAdded += OnIpAdded;
            m_networkInfo.IpRemoved += OnIpRemoved;
        }

        #endregion Constructor

        #region Public Method

        /// <summary>
        /// Ask the MDnsSimplify to start
        /// </summary>
        /// <returns>
        /// A token that is needed when we want to stop
        /// </returns>
        public Guid Start()
        {
            // The check and the Add share one lock, so only the first of several concurrent
            // callers starts the sockets and threads.
            lock (m_listeningToken)
            {
                if (!m_listeningToken.Any())
                {
                    StartListening();
                }

                var token = Guid.NewGuid();
                m_listeningToken.Add(token);
                return token;
            }
        }

        /// <summary>
        /// Stop the MDnsSimplify from the token returned by Start method
        /// </summary>
        /// <param name="token">The token returned by Start method</param>
        public void Stop(Guid token)
        {
            lock (m_listeningToken)
            {
                // An unknown or already released token does nothing, so calling Stop twice with
                // the same token is harmless.
                if (m_listeningToken.Any(t => t == token))
                {
                    m_listeningToken.Remove(token);
                    if (!m_listeningToken.Any())
                    {
                        StopListening();
                        // The shared cache is emptied only when the last holder stops, so no
                        // discovery data outlives the listening.
                        Cache.Instance.ClearCache();
                    }
                }
            }
        }

        /// <summary>
        /// Send a message, asynchronously
        /// </summary>
        /// <param name="messageToSend">The message we want to send</param>
        /// <param name="ipAddresses">The list of the ip we want to use to send the message. Null mean all, empty list mean nothing</param>
        public void SendMessageAsync(Message messageToSend, IEnumerable<IPAddress> ipAddresses)
        {
            // The interface list is copied so later changes by the caller do not affect a message
            // already queued. A null list means every send socket; an empty list sends nothing.
            m_messageToSend.Add(new MessageToSend {Message = messageToSend, InterfacesToUse = ipAddresses == null ? null : ipAddresses.ToList()});
        }

        /// <summary>
        /// Send a message, asynchronously
        /// </summary>
        /// <param name="messageToSend">The message we want to send</param>
        public void SendMessageAsync(Message messageToSend)
        {
            SendMessageAsync(messageToSend, null);
        }

        /// <summary>
        /// Serializes once and sends the same bytes nbOfTimes, with 500 ms between rounds, so 3
        /// rounds take at least 1 s. The queued sender path passes 1, so it never sleeps.
        /// </summary>
        private void SendMessageSync(MessageToSend messageToSend, int nbOfTimes = 3, CancellationToken? cancellationToken = null)
        {
            using (var memoryStream = new MemoryStream())
            using (var writer = new StreamSerializer(memoryStream))
            {
                var multicastEndPoints = new IPEndPoint(m_multicastAddress, m_port);
                messageToSend.Message.WriteToStream(writer);

                memoryStream.Position = 0;
                var buf = memoryStream.ToArray();

                for (var i = 0; i < nbOfTimes; i++)
                {
                    // send from all
                    lock (m_sendSockets)
                    {
                        // Filtering happens at send time, so an address that disappeared after
                        // queuing is silently skipped and one that appeared is not used when a
                        // list was given.
                        var sockets = messageToSend.InterfacesToUse == null ? m_sendSockets.ToArray() : m_sendSockets.Where(s => messageToSend.InterfacesToUse.Any(a => a.Equals(s.Key))).ToArray();
                        foreach (var sendSocketKvp in sockets)
                        {
                            _logger.Trace("sending one mdns packet from ip " + sendSocketKvp.Key + " to " + multicastEndPoints);
                            var sendSocket = sendSocketKvp.Value;
                            // A zero-timeout write poll that fails means the socket can no longer
                            // send; it is rebuilt on the same address and swapped into the
                            // dictionary before sending. A failure while rebuilding throws out of
                            // this method to the caller.
                            if (!sendSocket.Poll(0, SelectMode.SelectWrite))
                            {
                                // socket disconnected
                                _logger.Warning("Disconnection detected of ip:{0}", sendSocketKvp.Key );
                                sendSocket = CreateSendSocket(sendSocketKvp.Key);
                                m_sendSockets[sendSocketKvp.Key].Dispose();
                                m_sendSockets[sendSocketKvp.Key] = sendSocket;
                            }
                            sendSocket.SendTo(buf, multicastEndPoints);
                        }
                    }

                    // No sleep after the last round. Once cancellation is requested the remaining
                    // rounds still send but without the pause.
                    if (i + 1 < nbOfTimes)
                    {
                        if (cancellationToken.HasValue)
                        {
                            if (cancellationToken.Value.IsCancellationRequested)
                            {
                                continue;
                            }
                        }

                        Thread.Sleep(500);
                    }
                }
            }
        }

        #endregion Public Method

        #region private method

        private void OnIpRemoved(NetworkInfo sender, IPAddress address)
        {
            _logger.Trace("Lost interface in mDNS on address: " + address);

            // Sockets and the worker are torn down before InterfaceLost is raised, so handlers
            // never see a half-removed address.
            RemoveAddress(address);

            Action<IPAddress> handler = InterfaceLost;
            if (handler != null)
            {
                handler(address);
            }
        }

        private void RemoveAddress(IPAddress address)
        {
            // Same lock as AddAddress and StartListening/StopListening, so adding and removing one
            // address cannot interleave.
            lock (this)
            {
                // Remove the CancellationToken in the _tokenSources because no more used
                if (m_tokenSources.ContainsKey(address))
                {
                    // Cancelling first ends the worker's consuming loop and makes OnReceiveSink
                    // drop any callback still in flight for this address.
                    m_tokenSources[address].Cancel();
                    m_tokenSources.Remove(address);
                }
                RemoveUdpClient(address);
                RemoveSenderSocket(address);
                // Receive callbacks check this key before adding, so packets arriving after this
                // point are discarded.
                lock (m_receivedResponses)
                {
                    m_receivedResponses.Remove(address);
                }
            }
        }

        private void AddAddress(IPAddress address)
        {
            lock (this)
            {
                // Short-circuit: if the receiver cannot be created, no sender is tried. If the
                // receiver succeeds and the sender fails, the receiver stays in
                // m_udpClientReceivers with no worker reading it. Each Add call can block up to 10
                // × 1000 ms while holding the lock.
                if (AddUdpClient(address) && AddSenderSocket(address))
                {
                    // The token source and queue must exist before BeginReceive, because the first
                    // callback looks up m_receivedResponses[address].
                    m_tokenSources[address] = new CancellationTokenSource();
                    lock (m_receivedResponses)
                    {
                        m_receivedResponses[address] = new BlockingCollection<KeyValuePair<Source, byte[]>>();
                    }

                    // The async state array is reused by every later BeginReceive: client, local
                    // end point for the queue lookup, and the cancellation token.
                    m_udpClientReceivers[address].BeginReceive(OnReceiveSink, new object[] {m_udpClientReceivers[address], m_udpClientReceivers[address].Client.LocalEndPoint, m_tokenSources[address].Token});

                    StartMessageWorker(address, m_tokenSources[address].Token);
                }
            }
        }

        private void OnIpAdded(NetworkInfo sender, IPAddress address)
        {
            // On major version 6 and above the address is added on the event thread. Below that it
            // is only queued for the SetupConnectionWithData thread, so InterfaceFound can fire
            // before the sockets exist there.
            if (Environment.OSVersion.Version.Major >= WINDOWS_VISTA_VERSION)
            {
                _logger.Trace("Discovered new interface in mDNS on address: " + address + " with ipaddress detection");
                AddAddress(address);
            }
            else
            {
                _logger.Trace("Discovered new interface in mDNS on address: " + address + " with workaround for undetected ipAddresses (Windows XP)");
                // m_ipToAdd is only created in SetupConnection; before that, StartListening picks
                // the address up when it lists the local addresses.
                if (m_ipToAdd != null)
                {
                    m_ipToAdd.Add(address);
                }
            }

            // Event raise only when we are completely registered to the new IPAddress and ready to listen
            var handler = InterfaceFound;
            if (handler != null)
            {
                handler(address);
            }
        }

        private void SetupConnection()
        {
            // OS condition NOT Equals to "WindowsXP",
            // Version 5 mean Windows XP
            // Version 5.1 mean Windows XP
            // Version 5.2 mean Windows XP 64-Bit Edition or Windows Server 2003 or Windows Server 2003 R2
            // Version 6 mean Windows Vista or Windows Server2008
            if (Environment.OSVersion.Version.Major >= WINDOWS_VISTA_VERSION)
            {
                // Every address known at start is opened synchronously, so Start can block for
                // retries on each failing interface.
                foreach (var netAddress in m_networkInfo.GetLocalAddresses())
                {
                    AddAddress(netAddress);
                }
            }
            else
            {
                // If not Windows Vista, there is a bug deep in socket.Send method, that need us to apply a workaround :
                // - a separate thread is used to list ip (in method ReadIP)
                // - Socket unable the sent of message is recreated (in SocketMethode SetupConnectionWithData )
                //
                // This is maybe a windows issue ???

                m_ipToAdd = new BlockingCollection<IPAddress>();
                foreach (var netAddress in m_networkInfo.GetLocalAddresses())
                {
                    m_ipToAdd.Add(netAddress);
                }

                // The consumer never completes m_ipToAdd, so this thread stays blocked waiting for
                // more addresses for the rest of the process.
                new MonitoredThread(SetupConnectionWithData, "AddAddressWithData", true).Thread.Start();
            }
        }

        private void SetupConnectionWithData()
        {
            try
            {
                // Blocks until an address is queued. Exceptions end the loop for good and are only
                // logged.
                foreach (var address in m_ipToAdd.GetConsumingEnumerable())
                {
                    AddAddress(address);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "In SetupConnectionWithData");
            }
        }

        /// <summary>
        /// Allow to add a UDP SENDER Socket
        /// </summary>
        /// <param name="localAddress">The Network interface IP we want to add</param>
        /// <returns>True if we succeed to add, False if we don't</returns>
        /// <remarks>When we try to setup a MDNS server, we have an error in setupNetworkInterface.
        /// This error is that we are unable to create a new connection.
        /// This method don't say why, but each time it fails, the NIC is link down.
        /// It can be the PC or the eth link.
        /// this made use think that the problem come from windows
        /// To have better chance, we retry each seconds
        /// Each time we create a socket and "bind" it, we add MembershipMulticast to it and Set a new  MulticastTimeToLive
        /// </remarks>
        private bool AddSenderSocket(IPAddress localAddress)
        {
            // Holding the lock during the retry sleeps blocks senders for up to 10 s.
            lock (m_sendSockets)
            {
                // We retry 10 times before going to raise exception
                for (var i = 0; i < NEW_CARD_TRY_NUMBER; i++)
                {
                    try
                    {
                        // An existing socket counts as success, so adding an address twice keeps
                        // the first socket.
                        if (!m_sendSockets.ContainsKey(localAddress))
                        {
                            var socket = CreateSendSocket(localAddress);
                            m_sendSockets.Add(localAddress, socket);
                        }

                        return true;
                    }
                    catch (SocketException ex)
                    {
                        _logger.Warning(ex, "AddUdpClientSender : error in addUdpClientSender method at local address:{0} with message:{1}. Retry {2}/{3}", localAddress, ex.Message, i + 1, NEW_CARD_TRY_NUMBER);
                        Thread.Sleep(NEW_CARD_MS_BETWEEN_TRY);
                    }
                }

                _logger.Error("AddUdpClientSender error : Can't create udp socket after tried {1} time at local address:{0} Network card may be removed.", localAddress, NEW_CARD_TRY_NUMBER);
                return false;
            }
        }

        /// <summary>
        /// Bound to the mDNS port on the given local address with ReuseAddress, so it can share the
        /// port with the receiving client on the same address. Loopback lets this host see its own
        /// announcements. Options are set in this order because the membership needs the bound
        /// address, and ReuseAddress must come before Bind.
        /// </summary>
        private Socket CreateSendSocket(IPAddress localAddress)
        {
            Socket sendSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            sendSocket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, 255);
            sendSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            sendSocket.MulticastLoopback = true;
            sendSocket.Bind(new IPEndPoint(localAddress, m_port));
            sendSocket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(m_multicastAddress, localAddress));
            sendSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, SEND_BUFFER_SIZE);
            return sendSocket;
        }

        /// <summary>
        /// Allow to remove a UDP SENDER Socket
        /// </summary>
        /// <param name="localAddress">The Network interface IP we want to remove</param>
        private void RemoveSenderSocket(IPAddress localAddress)
        {
            lock (m_sendSockets)
            {
                if (m_sendSockets.ContainsKey(localAddress))
                {
                    m_sendSockets[localAddress].Dispose();
                    m_sendSockets.Remove(localAddress);
                }
            }
        }

        /// <summary>
        /// Allow to add a UDP listening client
        /// </summary>
        /// <param name="address">The Network interface IP we want to add</param>
        /// <returns>True if we succeed to add, False if we don't</returns>
        /// <remarks>When we try to setup a MDNS server, we have an error in setupNetworkInterface.
        /// This error is that we are unable to create a new connection.
        /// This method don't say why, but each time it fails, the NIC is link down.
        /// It can be the PC or the eth link.
        /// this made use think that the problem come from windows
        /// To have better chance, we retry each seconds
        /// Each time we create a client and "connect" it, we add MembershipMulticast to it and Set a new  MulticastTimeToLive
        /// </remarks>
        private bool AddUdpClient(IPAddress address)
        {
            lock (m_udpClientReceivers)
            {
                // We retry 10 times before going to raise exception
                for (var i = 0; i < NEW_CARD_TRY_NUMBER; i++)
                {
                    try
                    {
                        if (!m_udpClientReceivers.ContainsKey(address))
                        {
                            // ReuseAddress and a non-exclusive bind are required because the
                            // sender socket binds the same address and port.
                            var unusedCard = new UdpClient(AddressFamily.InterNetwork) {ExclusiveAddressUse = false};
                            unusedCard.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                            unusedCard.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, 255);
                            unusedCard.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, SEND_BUFFER_SIZE);
                            unusedCard.ExclusiveAddressUse = false;
                            unusedCard.Client.Bind(new IPEndPoint(address, m_port));
                            // Joining with the local address ties the group membership to this
                            // interface instead of the system default one.
                            unusedCard.JoinMulticastGroup(m_multicastAddress, address);

                            m_udpClientReceivers.Add(address, unusedCard);
                        }

                        return true;
                    }
                    catch (SocketException ex)
                    {
                        _logger.Warning(ex, "AddUdpClientReceiver : error in addUdpClientReceiver method at local address:{0} with message:{1}. Retry {2}/{3}", address, ex.Message, i + 1, NEW_CARD_TRY_NUMBER);
                        Thread.Sleep(NEW_CARD_MS_BETWEEN_TRY);
                    }
                }

                _logger.Error("AddUdpClientReceiver error : Can't create udp socket after tried {1} time at local address:{0} Network card may be removed.", address, NEW_CARD_TRY_NUMBER);
                return false;
            }
        }

        /// <summary>
        /// Allow to remove a UDP listening client
        /// </summary>
        /// <param name="address">The Network interface IP we want to remove</param>
        private void RemoveUdpClient(IPAddress address)
        {
            lock (m_udpClientReceivers)
            {
                if (m_udpClientReceivers.ContainsKey(address))
                {
                    // Closing makes a pending BeginReceive complete, and its callback then ends
                    // with ObjectDisposedException.
                    m_udpClientReceivers[address].Close();
                    m_udpClientReceivers.Remove(address);
                }
            }
        }

        private void StartListening()
        {
            // Only the flag is guarded. Two callers cannot both pass, but Start already serializes
            // callers through m_listeningToken.
            lock (this)
            {
                if (m_isRunning)
                {
                    return;
                }
                m_isRunning = true;
            }

            SetupConnection();
            // Start the "Write/Sender" thread
            m_sendingCancellationTokenSource = new CancellationTokenSource();
            StartMessageSender(m_sendingCancellationTokenSource.Token);
        }

        private void StopListening()
        {
            lock (this)
            {
                if (m_isRunning)
                {
                    m_isRunning = false;
                }
                else
                {
                    return;
                }

                // Only the receivers are closed here. Send sockets and the receive queues stay in
                // their dictionaries, and a later restart finds the send sockets already present
                // and reuses them.
                if (m_udpClientReceivers != null)
                {
                    foreach (var udpClient in m_udpClientReceivers)
                    {
                        udpClient.Value.Close();
                    }
                    m_udpClientReceivers.Clear();
                }
            }
            // Must be outside of lock because thread mustn't wait to do something
            // Deplace en dehors du lock because stopMessageWorker need to "join" NIC thread
            StopMessageWorker();
        }

        private void OnReceiveSink(IAsyncResult result)
        {
            IPEndPoint remote = null;
            var tmp = (object[]) result.AsyncState;
            var udpClient = (UdpClient) tmp[0];
            var local = (IPEndPoint) tmp[1];
            var cancellationToken = (CancellationToken) tmp[2];

            // After cancellation no EndReceive and no new BeginReceive are made, so the receive
            // chain for this address ends.
            if (!cancellationToken.IsCancellationRequested)
            {
                try
                {
                    var receiveBytes = udpClient.EndReceive(result, ref remote);
                    // End point of the sender of the datagram, kept with the bytes so handlers can
                    // reply or filter.
                    var source = new Source(remote.Address, remote.Port);

                    BlockingCollection<KeyValuePair<Source, byte[]>> queue;
                    lock (m_receivedResponses)
                    {
                        m_receivedResponses.TryGetValue(local.Address, out queue);
                    }
                    // To make sure that the KEY still exist (user can have remove the network card)
                    if (queue != null)
                    {
                        // Add element do not lock the collection, so we don't freeze the thread here
                        queue.Add(new KeyValuePair<Source, byte[]>(source, receiveBytes));
                    }
                    // Re-arming after a successful receive. A disposed client or a null reference
                    // ends the loop for this address; other errors re-arm in the catch below.
                    udpClient.BeginReceive(OnReceiveSink, tmp);
                }
                catch (ObjectDisposedException objectDisposedException)
                {
                    _logger.Debug(objectDisposedException, "ObjectDisposedException occurred when receiving a response asynchronously from this device: " + local);
                }
                catch (NullReferenceException ex)
                {
                    _logger.Warning(ex, "NullReferenceException occurred when receiving a response asynchronously from this device: " + local);
                }
                catch (Exception ex)
                {
                    _logger.Debug(ex, "Exception occurred when receiving a response asynchronously from this device: " + local);
                    try
                    {
                        udpClient.BeginReceive(OnReceiveSink, tmp);
                    }
                    catch (Exception rearmEx)
                    {
                        _logger.Debug(rearmEx, "Unable to restart receiving on this device: " + local);
                    }
                }
            }
        }

        /// <summary>
        /// This method create the thread that is given the with the received message for a specific network interface
        /// </summary>
        /// <param name="address">The network interface IP address that we want to start the thread</param>
        /// <param name="token">The token to know which is the thread that we want to stop the thread</param>
        private void StartMessageWorker(IPAddress address, CancellationToken token)
        {
            _logger.Debug("Message Worker Started for interface: " + address);
            MonitoredTask.ExecuteTask(() => { RunMessageWorker(address, token); }, "Message worker");
        }

        /// <summary>
        /// Thread that is given the with the received message for a specific network interface
        /// It's triggering the event when a new message is deserialize
        /// </summary>
        /// <param name="address">The network interface IP address that we want to start the thread</param>
        /// <param name="token">The token to know which is the thread that we want to stop the thread</param>
        /// <remarks>When we remove the network interface, a TaskCanceledException is trow to kill the current thread</remarks>
        private void RunMessageWorker(IPAddress address, CancellationToken token)
        {
            try
            {
                BlockingCollection<KeyValuePair<Source, byte[]>> queue;
                lock (m_receivedResponses)
                {
                    queue = m_receivedResponses[address];
                }
                // This call with TaskCanceledException when the interface is lost
                foreach (var receivedMessage in queue.GetConsumingEnumerable(token))
                {
                    try
                    {
                        // To make sure the "address" is still in the network interface (because we were not able to connect the token in m_receivedResponses)
                        if (m_networkInfo.GetLocalAddresses().Contains(address))
                        {
                            using (var inMemoryStream = new MemoryStream(receivedMessage.Value))
                            using (var reader = new StreamDeserializer(inMemoryStream))
                            {
                                // The handler is captured before the task runs, so subscribers
                                // added later miss this message.
                                var handler = MessageReceived;
                                var mDnsMessage = new Message(reader);

                                var source = receivedMessage.Key;
                                _logger.Trace("Executing callBack event " + address + " from sender " + source);
                                // Each message is raised on its own task, so slow handlers do not
                                // hold up decoding, but the order in which handlers see messages
                                // is not guaranteed.
                                MonitoredTask.ExecuteTask(() =>
                                {
                                    if (handler != null)
                                    {
                                        handler(address, source, mDnsMessage);
                                    }
                                }, "Call Event");
                            }
                        }
                    }
                    catch
                    {
                        //ignore all problem that can occur
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Message worker");
            }
        }

        /// <summary>
        /// This method create the thread that is sending the message for all network interface
        /// </summary>
        /// <param name="token">The token that is sent by Thread parameter, that we want to stop the thread</param>
        private void StartMessageSender(CancellationToken token)
        {
            _logger.Debug("Message Sender Worker Started");
            MonitoredTask.ExecuteTask(() => { StartMessageSenderSync(token); }, "Message Sender worker");
        }

        private void StartMessageSenderSync(CancellationToken token)
        {
            try
            {
                foreach (var messageToSend in m_messageToSend.GetConsumingEnumerable(token))
                {
                    try
                    {
                        // One round per queued message; a send that throws is queued again at the
                        // end, so the order of messages can change and a message that always fails
                        // loops for as long as the sender runs.
                        SendMessageSync(messageToSend, 1, token);
                    }
                    catch (Exception ex)
                    {
                        if (token.IsCancellationRequested)
                        {
                            _logger.Debug(ex, "The sending of that MessageToSend is cancelled");
                            break;
                        }
                        _logger.Warning(ex, "Unable to send a MessageToSend to the multicast adress, will retry" + messageToSend);
                        // Adding with the token throws OperationCanceledException after stop,
                        // which ends the sender.
                        m_messageToSend.Add(messageToSend, token);
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// This method stops all message workers and the message sender.
        /// </summary>
        private void StopMessageWorker()
        {
            // m_tokenSources is read here without the lock that RemoveAddress and AddAddress take.
            foreach (var kvp in m_tokenSources)
            {
                _logger.Debug("Stopping message worker of:" + kvp.Key);
                kvp.Value.Cancel();
            }
            m_tokenSources.Clear();

            _logger.Debug("Stopping message sender");
            // Queued messages are not cleared; they stay in m_messageToSend and are sent by the
            // next sender after a restart.
            m_sendingCancellationTokenSource.Cancel();
        }

        #endregion private method
    }
}
