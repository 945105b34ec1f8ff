/*
 * Carries XNP messages over UDP on every IPv4 interface at once, with no connection, so requests
 * and replies name their destination explicitly. A receiver thread started by the constructor
 * pulls datagrams from MultiInterfaceUdpClient, appends each to a BlockingStream kept per remote
 * endpoint, and hands that stream to the base class through StartReceiver. When
 * UnrequestedMessageEnqueueing fires for a stream, the matching endpoint is queued in _senders, so
 * ReceiveUnrequestedMessage can pair each unrequested message with its sender in arrival order.
 * Close stops the thread and releases the sockets.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using ch.AlraBex.Lantaria.Threading;

#endregion

namespace ch.AlraBex.Lantaria.Xnp
{
  public class XnpUdpSocket : XnpSocket
  {
    private static readonly Logger _logger = LoggerProvider.GetLogger(global::ch.AlraBex.Lantaria.Xnp.LantariaRuntimeResource.Str(27349));
    /// <summary>
    /// Capacity of each per-sender stream: 51,200 bytes.
    /// </summary>
    private const int STREAM_CAPACITY = (1024 * 50);

    private readonly MultiInterfaceUdpClient _udpClient;

    /// <summary>
    /// Guarded by lock(_streams), because the receiver thread adds entries while the event handler
    /// enumerates them.
    /// </summary>
    private readonly Dictionary<IPEndPoint, BlockingStream> _streams;
    /// <summary>
    /// Endpoints of unrequested messages, in the order their event fired; guarded by its own lock.
    /// </summary>
    private readonly Queue<IPEndPoint> _senders;
    private readonly MonitoredThread _receiverThread;
    private readonly CancellationTokenSource _receiverThreadCancellationTokenSource;

    /// <summary>
    /// These connection properties always throw NotSupportedException. The socket is bound on
    /// several local addresses and has no fixed peer.
    /// </summary>
    public override bool Connected
    {
      get { throw new NotSupportedException(global::ch.AlraBex.Lantaria.Xnp.LantariaRuntimeResource.Str(9671)); }
    }

    public override EndPoint LocalEndPoint
    {
      get { throw new NotSupportedException(global::ch.AlraBex.Lantaria.Xnp.LantariaRuntimeResource.Str(15137)); }
    }

    public override EndPoint RemoteEndPoint
    {
      get { throw new NotSupportedException(global::ch.AlraBex.Lantaria.Xnp.LantariaRuntimeResource.Str(13326)); }
    }

    public override int ReceiveTimeout
    {
      get
      {
        return _udpClient.ReceiveTimeout;
      }
      set
      {
        _udpClient.ReceiveTimeout = value;
      }
    }

    public override int SendTimeout
    {
      get
      {
        return _udpClient.SendTimeout;
      }
      set
      {
        _udpClient.SendTimeout = value;
      }
    }

    /// <summary>
    /// Port 0 lets the OS pick a port for each interface's socket.
    /// </summary>
    public XnpUdpSocket(IXnpMessageFactory messageFactory) : this(0, messageFactory)
    {
    }

    public XnpUdpSocket(int port, IXnpMessageFactory messageFactory) : base(messageFactory)
    {
      _receiverThreadCancellationTokenSource = new CancellationTokenSource();

      _streams = new Dictionary<IPEndPoint, BlockingStream>();
      _senders = new Queue<IPEndPoint>();

      // Receive gives up after SOCKET_RECEIVE_TIMEOUT, which lets the receive loop recheck
      // cancellation regularly.
      _udpClient = new MultiInterfaceUdpClient(port, SOCKET_RECEIVE_TIMEOUT);

      // Subscribing before the receiver thread starts means no unrequested message can arrive
      // before its sender can be recorded.
      UnrequestedMessageEnqueueing += OnUnrequestedMessageEnqueued;

      _receiverThread = new MonitoredThread(ReceiveFromNetwork, global::ch.AlraBex.Lantaria.Xnp.LantariaRuntimeResource.Str(2691));
      _receiverThread.Thread.Start();
    }

    public override void Connect(IPEndPoint remoteEndPoint, CancellationToken cancellationToken = default(CancellationToken))
    {
      throw new NotSupportedException(global::ch.AlraBex.Lantaria.Xnp.LantariaRuntimeResource.Str(2858));
    }

    public override void Disconnect(bool reuseSocket)
    {
      throw new NotSupportedException(global::ch.AlraBex.Lantaria.Xnp.LantariaRuntimeResource.Str(2833));
    }

    /// <summary>
    /// The timeout-only request overloads always throw; requests go through the overload that takes
    /// an IPEndPoint destination.
    /// </summary>
    public override TMessage ExecuteRequest<TMessage>(XnpMessage message, TimeSpan timeout = default(TimeSpan))
    {
      throw new NotSupportedException(global::ch.AlraBex.Lantaria.Xnp.LantariaRuntimeResource.Str(3064));
    }

    public override List<TMessage> ExecuteRequestWithMultipleResponses<TMessage>(XnpMessage message, TimeSpan timeout = default(TimeSpan))
    {
      throw new NotSupportedException(global::ch.AlraBex.Lantaria.Xnp.LantariaRuntimeResource.Str(2983));
    }

    public override void Close()
    {
      // Closing the clients first stops new datagrams. Cancelling then wakes the receive loop, and
      // Join waits for it to finish, so no stream is added while the loop below enumerates
      // _streams.
      _udpClient.Close();

      if (_receiverThread != null && _receiverThread.Thread.IsAlive)
      {
        _receiverThreadCancellationTokenSource.Cancel();
        _receiverThread.Thread.Join();
      }

      foreach (BlockingStream blockingStream in _streams.Values)
      {
        StopReceiver(blockingStream);
        blockingStream.Dispose();
      }
      _streams.Clear();
    }

    public override TMessage ExecuteRequest<TMessage>(XnpMessage request, IPEndPoint destination)
    {
      List<TMessage> result = ExecuteRequestWithMultipleResponses<TMessage>(request, destination);
      // Exactly one response is required; none or several raise InvalidOperationException.
      if (result.Count != 1)
      {
        throw new InvalidOperationException(global::ch.AlraBex.Lantaria.Xnp.LantariaRuntimeResource.Str(2973));
      }
      return result[0];
    }

    public XnpMessage ReceiveUnrequestedMessage(out IPEndPoint sender)
    {
      XnpMessage message = DequeueUnrequestedMessage();
      lock (_senders)
      {
        // Messages and senders are dequeued in the same order. The sender is null when none was
        // recorded.
        sender = _senders.Count > 0 ? _senders.Dequeue() : null;
      }
      return message;
    }

    public void ReplyTo(XnpMessage request, XnpMessage answer, IPEndPoint destination)
    {
      if (request == null)
      {
        throw new ArgumentNullException(global::ch.AlraBex.Lantaria.Xnp.LantariaRuntimeResource.Str(2052));
      }

      if (answer == null)
      {
        throw new ArgumentNullException(global::ch.AlraBex.Lantaria.Xnp.LantariaRuntimeResource.Str(2074));
      }

      if (destination == null)
      {
        throw new ArgumentNullException(global::ch.AlraBex.Lantaria.Xnp.LantariaRuntimeResource.Str(2275));
      }

      // Copying the request's sequence ID lets the peer match the answer to its request.
      answer.SequenceId = request.SequenceId;
      Send(answer, destination);
    }

    public override void Dispose()
    {
      Close();
    }

    private List<TMessage> ExecuteRequestWithMultipleResponses<TMessage>(XnpMessage request, IPEndPoint destination)
      where TMessage : XnpMessage
    {
      if (request == null)
      {
        throw new ArgumentNullException(global::ch.AlraBex.Lantaria.Xnp.LantariaRuntimeResource.Str(2287));
      }

      // The request is registered before it is sent, so the sequence ID that WaitAndGetAnswer
      // waits on exists before any reply can come back.
      uint sequenceId = RegisterRequest(request);

      Send(request, destination);

      return WaitAndGetAnswer<TMessage>(sequenceId);
    }

    private void ReceiveFromNetwork()
    {
      // Runs until Close cancels the token or an error other than a timeout ends the loop.
      while (!_receiverThreadCancellationTokenSource.IsCancellationRequested)
      {
        try
        {
          IPEndPoint remoteEndPoint = null;
          byte[] datagram = _udpClient.Receive(ref remoteEndPoint, _receiverThreadCancellationTokenSource.Token);

          BlockingStream stream;
          lock (_streams)
          {
            // The first datagram from a new endpoint creates that endpoint's stream. The write
            // itself happens outside the lock.
            if (!_streams.TryGetValue(remoteEndPoint, out stream))
            {
              stream = new BlockingStream(STREAM_CAPACITY);
              _streams.Add(remoteEndPoint, stream);
            }
          }

          stream.Write(datagram, 0, datagram.Length);

          // StartReceiver is called after every datagram, not only for a new stream.
          StartReceiver(stream);
        }
        catch (SocketException se)
        {
          // A timeout only means the queue stayed empty, so the loop goes on.
          if (se.SocketErrorCode == SocketError.TimedOut)
          {
            _logger.Debug(se);
            continue;
          }

          _logger.Error(se);
          // Any other socket error closes all client sockets and ends the loop, so this instance
          // receives nothing more.
          _udpClient.Close();
          break;
        }
        catch (ThreadInterruptedException)
        {
          // An interrupt is only traced; the loop continues and checks cancellation again.
          _logger.Trace(global::ch.AlraBex.Lantaria.Xnp.LantariaRuntimeResource.Str(2225), Thread.CurrentThread.Name);
        }
        catch (Exception ex)
        {
          _logger.Error(ex);
          break;
        }
      }
    }

    private void Send(XnpMessage message, IPEndPoint destination)
    {
      if (message == null)
      {
        throw new ArgumentNullException(global::ch.AlraBex.Lantaria.Xnp.LantariaRuntimeResource.Str(2191));
      }

      if (destination == null)
      {
        throw new ArgumentNullException(global::ch.AlraBex.Lantaria.Xnp.LantariaRuntimeResource.Str(2408));
      }

      // Messages that need fragmenting go out as one datagram per fragment.
      // MultiInterfaceUdpClient.Send writes each datagram through every bound interface.
      if (message.NeedToBeFragmented())
      {
        foreach (XnpMessage fragment in message.Fragment())
        {
          byte[] datagram = fragment.ToBinary();
          _udpClient.Send(datagram, datagram.Length, destination);
          _logger.Trace(global::ch.AlraBex.Lantaria.Xnp.LantariaRuntimeResource.Str(2430), fragment.CommandResponseId, fragment.SequenceId, fragment.IsLastMessage);
        }
      }
      else
      {
        byte[] datagram = message.ToBinary();
        _udpClient.Send(datagram, datagram.Length, destination);
        _logger.Trace(global::ch.AlraBex.Lantaria.Xnp.LantariaRuntimeResource.Str(6676), message.CommandResponseId, message.SequenceId);
      }
    }

    private void OnUnrequestedMessageEnqueued(object sender, EventArgs e)
    {
      lock (_streams)
      {
        // The event sender is a stream, so its endpoint is found by a reference comparison over
        // the keys. Locks are taken in the order _streams, then _senders.
        foreach (IPEndPoint ep in _streams.Keys)
        {
          if (_streams[ep] == sender)
          {
            lock (_senders)
            {
              _senders.Enqueue(ep);
            }
            break;
          }
        }
      }
    }
  }
}
