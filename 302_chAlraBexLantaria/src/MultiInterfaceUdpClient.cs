/*
 * Spreads one UDP port across every IPv4 address of each network interface that is up, binding a
 * separate UdpClient to each address. Each client receives asynchronously through
 * OnReceiveCallback, which pushes datagrams into one shared bounded queue and then starts the next
 * receive. Receive takes datagrams from that queue, waiting up to the stored timeout. Send writes
 * the same datagram through every client. Close shuts all clients down, which ends their callback
 * chains.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Collections;

internal class MultiInterfaceUdpClient
{
  /// <summary>
  /// Queue capacity. When 30 datagrams wait unread, Add in the receive callback blocks until
  /// Receive takes one, so no further receive is started on that client meanwhile.
  /// </summary>
  private const int MAX_RECEIVE_RESULT_COUNT = 30;
  private static readonly Logger _logger = LoggerProvider.GetLogger(global::ch.AlraBex.Lantaria.Xnp.LantariaRuntimeResource.Str(9956));
  private readonly List<UdpClient> _udpClients;
  private readonly BlockingCollection<ch.AlraBex.Lantaria.Xnp.UdpDatagram> _receiveResults;
  /// <summary>
  /// Passed to TryTakeSafe by Receive, so it limits only the wait on the shared queue, not the
  /// sockets themselves.
  /// </summary>
  private int _receiveTimeout;

  public int ReceiveTimeout
  {
    get
    {
      return _receiveTimeout;
    }
    set
    {
      _receiveTimeout = value;
    }
  }

  public int SendTimeout
  {
    get
    {
      // Returns the first client's send timeout, or 0 when no client was bound; the setter keeps
      // all clients equal.
      return _udpClients.Select(s => s.Client.SendTimeout).FirstOrDefault();
    }

    set
    {
      _udpClients.ForEach(s => s.Client.SendTimeout = value);
    }
  }

  public MultiInterfaceUdpClient(int port, int socketReceiveTimeout)
  {
    _udpClients = new List<UdpClient>();
    _receiveResults = new BlockingCollection<ch.AlraBex.Lantaria.Xnp.UdpDatagram>(MAX_RECEIVE_RESULT_COUNT);
    _receiveTimeout = socketReceiveTimeout;

    // With port 0 each address gets its own OS-chosen port. An interface with no IPv4 address adds
    // no client.
    foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces().Where(i => i.OperationalStatus == OperationalStatus.Up))
    {
      foreach (IPAddress ipAddress in networkInterface
                .GetIPProperties()
                .UnicastAddresses
                .Select(a => a.Address)
                .Where(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork))
      {
        UdpClient udpClient = new UdpClient(new IPEndPoint(ipAddress, port));
        PrepareUdpClient(udpClient);

        _udpClients.Add(udpClient);
        // Receiving starts as soon as each client is bound, before the constructor returns.
        udpClient.BeginReceive(OnReceiveCallback, udpClient);
      }
    }
  }

  public void Send(byte[] datagram, int bytes, IPEndPoint endPoint)
  {
    List<SocketException> list = new List<SocketException>();
    foreach (UdpClient udpClient in _udpClients)
    {
      try
      {
        udpClient.Send(datagram, bytes, endPoint);
      }
      catch (SocketException se)
      {
        list.Add(se);
      }
    }

    // Partial failures are swallowed, and an exception is thrown only when the failure count
    // equals the client count. The error code shared by the most exceptions wins, and on a tie the
    // code seen first wins, since GroupBy keeps first-seen order and OrderByDescending is stable.
    // Example: codes A, B, B throw the first B exception.
    if (list.Count == _udpClients.Count)
    {
      throw list.GroupBy(ex => ex.ErrorCode)
        .OrderByDescending(g => g.Count())
        .First()
        .First();
    }
  }

  public byte[] Receive(ref IPEndPoint remoteEndPoint, CancellationToken cancellationToken)
  {
    ch.AlraBex.Lantaria.Xnp.UdpDatagram result;
    // On success the datagram's sender is written back through the ref parameter. Otherwise a
    // SocketException with SocketError.TimedOut is thrown, which callers can tell apart by its
    // SocketErrorCode.
    if (_receiveResults.TryTakeSafe(out result, _receiveTimeout, cancellationToken))
    {
      remoteEndPoint = result.RemoteEndPoint;
      return result.Datagram;
    }

    throw new SocketException((int)SocketError.TimedOut);
  }

  public void Close()
  {
    _udpClients.ForEach(udpClient =>
    {
      try
      {
        udpClient.Close();
      }
      catch (Exception e)
      {
        _logger.Error(e, global::ch.AlraBex.Lantaria.Xnp.LantariaRuntimeResource.Str(9495));
      }
    });

    // Clearing the list turns a second Close into a no-op.
    _udpClients.Clear();
  }

  private void OnReceiveCallback(IAsyncResult ar)
  {
    UdpClient udpClient = (UdpClient)ar.AsyncState;
    IPEndPoint remoteEndPoint = null;
    try
    {
      // EndReceive fills remoteEndPoint with the datagram's source.
      byte[] datagram = udpClient.EndReceive(ar, ref remoteEndPoint);

      _receiveResults.Add(new ch.AlraBex.Lantaria.Xnp.UdpDatagram { RemoteEndPoint = remoteEndPoint, Datagram = datagram });

      // Starting the next receive after each datagram keeps exactly one receive pending per
      // client.
      udpClient.BeginReceive(OnReceiveCallback, udpClient);
    }
    catch (ObjectDisposedException)
    {
      // Socket has been closed. Stop receiving.
    }
    catch (Exception ex)
    {
      // Any other error is logged and receiving is started again, so one failed datagram does not
      // stop this client.
      _logger.Error(ex);

      try
      {
        udpClient.BeginReceive(OnReceiveCallback, udpClient);
      }
      catch (ObjectDisposedException)
      {
        // Socket has been closed. Stop receiving.
      }
      catch (Exception e)
      {
        _logger.Error(e);
      }
    }
  }

  private static void PrepareUdpClient(UdpClient udpClient)
  {
    // Broadcast is switched on both through the property and through the raw socket option.
    // DontRoute makes outgoing datagrams bypass the routing tables, so they reach only directly
    // attached networks.
    udpClient.EnableBroadcast = true;
    udpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
    udpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontRoute, 1);
  }
}
