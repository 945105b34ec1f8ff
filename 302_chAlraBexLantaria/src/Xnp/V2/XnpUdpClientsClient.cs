/*
 * Opens one UdpClient, bound to the given port, for every IPv4 unicast address on every network
 * interface that is up. Each client has broadcast and DontRoute set. Each client runs its own
 * receive loop, whose callback queues datagrams into a single shared blocking queue of capacity
 * 30. Receive takes from that queue, waiting up to ReceiveTimeout. Send writes the datagram
 * through every client and fails only when all of them fail. Close closes the clients, which ends
 * their loops through ObjectDisposedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace ch.AlraBex.Lantaria.Xnp.V2
{
  internal class XnpUdpClientsClient
  {
    private class ReceiveResult
    {
      public IPEndPoint RemoteEndPoint { get; set; }
      public byte[] Datagram { get; set; }
    }

    private const int MAX_RECEIVE_RESULT_COUNT = 30;

    private static readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger("LantariaXnpUdpClientLogger");

    private readonly List<UdpClient> m_udpClients;
    private readonly ch.AlraBex.Lantaria.Threading.BlockingQueue<ReceiveResult> m_receiveResults;
    /// <summary>
    /// Used only as the wait passed to the queue's TryDequeue; it is not applied to the sockets
    /// themselves.
    /// </summary>
    private int m_receiveTimeout;

    public int ReceiveTimeout
    {
      get { return m_receiveTimeout; }
      set { m_receiveTimeout = value; }
    }

    public int SendTimeout
    {
      // Reports the first client's value, or 0 when no client was opened.
      get { return m_udpClients.Select(s => s.Client.SendTimeout).FirstOrDefault(); }
      set { m_udpClients.ForEach(s => s.Client.SendTimeout = value); }
    }

    public XnpUdpClientsClient(int port, int socketReceiveTimeout)
    {
      m_udpClients = new List<UdpClient>();
      m_receiveResults = new ch.AlraBex.Lantaria.Threading.BlockingQueue<ReceiveResult>(MAX_RECEIVE_RESULT_COUNT, false);
      m_receiveTimeout = socketReceiveTimeout;

      // Find all active network interfaces with IPv4
      var adapters = NetworkInterface.GetAllNetworkInterfaces()
          .Where(i => i.OperationalStatus == OperationalStatus.Up)
          .ToList();
      // An interface that is up but has no IPv4 unicast address adds no client.
      foreach (var interfaces in adapters)
      {
        var addresses = interfaces.GetIPProperties()
            .UnicastAddresses
            .Select(a => a.Address)
            .Where(a => a.AddressFamily == AddressFamily.InterNetwork)
            .ToList();
        foreach (var iPAddress in addresses)
        {
          // Create UdpClient.
          var udpClient = new UdpClient(new IPEndPoint(iPAddress, port))
                      {
                      };
          PrepareUdpClient(udpClient);

          m_udpClients.Add(udpClient);
          // Receiving starts at once, so datagrams can be queued before the first Receive call.
          udpClient.BeginReceive(OnReceiveCallback, udpClient);
        }
      }
    }

    private void OnReceiveCallback(IAsyncResult ar)
    {
      var client = (UdpClient)ar.AsyncState;
#pragma warning disable IDE0018 // Inline variable declaration
      IPEndPoint remoteEndPoint = null;
#pragma warning restore IDE0018 // Inline variable declaration
      try
      {
        // EndReceive fills remoteEndPoint with the sender's address, which is then kept with the
        // datagram.
        var datagram = client.EndReceive(ar, ref remoteEndPoint);
        m_receiveResults.Enqueue(new ReceiveResult
                                 {
                                     RemoteEndPoint = remoteEndPoint,
                                     Datagram = datagram
                                 });
        // Re-arms only after the datagram is queued, so a throw other than a socket error before
        // this line stops further receives on this client.
        client.BeginReceive(OnReceiveCallback, client);
      }
      catch (ObjectDisposedException)
      {
        // Do nothing...
      }
      catch (SocketException)
      {
        // After a socket error the loop is re-armed. If re-arming also fails with a socket error,
        // it is logged and this client stops receiving.
        try
        {
          client.BeginReceive(OnReceiveCallback, client);
        }
        catch (ObjectDisposedException)
        {
        }
        catch (SocketException ex)
        {
          _logger.Error(ex, "Error restarting receive on discovery UDP socket");
        }
      }
    }

    public void Send(byte[] dgram, int bytes, IPEndPoint endPoint)
    {
      // Collects per-client send failures so that one failing interface does not stop the others.
      var exceptions = new List<SocketException>();

      foreach (var udpClient in m_udpClients)
      {
        try
        {
          udpClient.Send(dgram, bytes, endPoint);
        }
        catch (SocketException ex)
        {
          exceptions.Add(ex);
        }
      }

      // Only throw exception if all network interfaces fail
      if (exceptions.Count == m_udpClients.Count)
      {
        // Throws the first exception from the most frequent ErrorCode group. For example, with
        // codes A, A, B from three clients, the first A is thrown.
        throw exceptions.GroupBy(ex => ex.ErrorCode)
            .OrderByDescending(g => g.Count())
            .First().First();
      }
    }

    public byte[] Receive(ref IPEndPoint remoteEndPoint)
    {
      // Blocks for up to the receive timeout; the sender's endpoint is only set on success.
      if (m_receiveResults.TryDequeue(m_receiveTimeout, out var result))
      {
        remoteEndPoint = result.RemoteEndPoint;
        return result.Datagram;
      }
      else
      {
        // A timeout surfaces as a SocketException with code 10060, the same way a blocking socket
        // read would fail.
        throw new SocketException(10060);
      }

    }

    public void Close()
    {
      // Each close is wrapped, so one failing client does not keep the rest open.
      m_udpClients.ForEach(s =>
              {
                try
                {
                  s.Close();
                }
                catch (Exception ex)
                {
                  _logger.Error(ex, "Error closing discovery UDP socket");
                }
              });
      m_udpClients.Clear();
    }

    /// <summary>
    /// Broadcast is enabled both through the property and as a raw socket option. DontRoute keeps
    /// outgoing packets off routed paths.
    /// </summary>
    private static void PrepareUdpClient(UdpClient udpClient)
    {
      udpClient.EnableBroadcast = true;
      udpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
      udpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontRoute, 1);
    }
  }
}
