/*
 * Holds a server endpoint and the certificate name used to validate it, and builds TLS gRPC
 * channels to it. CreateChannel attaches a per-call Authorization header from the current token,
 * overrides the TLS target name, raises message size limits and constructs the channel on the
 * shared ChannelWorker. TryConnectChannel waits for the channel to connect and shuts it down on
 * failure; callers test usability with CanChannelBeUsed and create typed services on a connected
 * channel.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;
using ProtoBuf.Grpc.Client;
using ch.AlraBex.Lantaria.Communication.Certificates;
using ch.AlraBex.Lantaria.Threading;
using Channel = Grpc.Core.Channel;

namespace ch.AlraBex.Lantaria.Communication.Client
{
    public class ServiceConnection
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ServiceConnection));
        /// <summary>
        /// 100 * 1024 * 1024 = 104,857,600 bytes, used as both the send and the receive limit.
        /// </summary>
        private const int MAX_MESSAGE_SIZE = 100 * 1024 * 1024;
        private readonly string _hostCertificateCn;
        /// <summary>
        /// Read by the channel interceptor on every call, so a new value from
        /// SetAuthenticationToken applies to channels already built.
        /// </summary>
        private string _token;
        public IPAddress IPAddress { get; }

        public ushort Port { get; }


        public ServiceConnection(IPAddress ipAddress, ushort port, string hostCertificateCn)
        {
            _hostCertificateCn = hostCertificateCn;
            IPAddress = ipAddress;
            Port = port;
        }

        public bool TryConnectChannel(out Channel connectedChannel)
        {
            connectedChannel = CreateChannel();
            var cancellationTokenSource = new CancellationTokenSource();

            // A null channel or a connect not finished within 10,000 ms counts as failure; a
            // faulted connect makes Wait throw instead of returning false.
            if (connectedChannel?.ConnectAsync().Wait(10000, cancellationTokenSource.Token) != true)
            {
                cancellationTokenSource.Cancel();
                // After a false return, the out parameter still refers to this shut-down channel.
                DisconnectChannel(connectedChannel);
                return false;
            }

            return true;
        }

        public void DisconnectChannel(Channel channel)
        {
            try
            {
                // Null or already shut-down channels are skipped; shutdown waits at most five
                // seconds, and errors are logged, never thrown.
                if (channel != null && channel.State != ChannelState.Shutdown)
                {
                    if (channel.ShutdownAsync().Wait(TimeSpan.FromSeconds(5)) != true)
                    {
                        _logger.Debug("Channel closed after timeout!");
                    }
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, "Error occurred while trying to close channel");
            }
        }

        public bool CanChannelBeUsed(Channel channel)
        {
            if (channel != null)
            {
                var state = channel.State;
                // TransientFailure and Shutdown, like a null channel, count as unusable.
                if (state is ChannelState.Idle or ChannelState.Ready or ChannelState.Connecting)
                {
                    return true;
                }
            }

            return false;
        }

        public T CreateService<T>(Channel connectedChannel)
            where T : class
        {
            return connectedChannel.CreateGrpcService<T>();
        }

        public void SetAuthenticationToken(string token)
        {
            _token = token;
        }

        private Channel CreateChannel()
        {
            Channel channel = null;
            using (var @lock = new ManualResetEvent(false))
            {
                var auth = new AsyncAuthInterceptor((_, metadata) =>
                {
                    // A null or empty token adds no Authorization header.
                    if (!string.IsNullOrEmpty(_token))
                    {
                        metadata.Add("Authorization", _token);
                    }

                    return Task.CompletedTask;
                });

                using (var rootCertificate = CertificateHelper.GetRootCertificate())
                {
                    var channelCredentials = ChannelCredentials.Create(new SslCredentials(rootCertificate.GetPemCertificate()), CallCredentials.FromInterceptor(auth));
                    // The TLS target name is overridden with the configured certificate name, so
                    // the server certificate is checked against that name rather than the IP
                    // address being dialed.
                    var options =  new List<ChannelOption>()
                                   {
                                       new ChannelOption(ChannelOptions.SslTargetNameOverride, _hostCertificateCn), 
                                       new ChannelOption(ChannelOptions.MaxReceiveMessageLength , MAX_MESSAGE_SIZE), 
                                       new ChannelOption(ChannelOptions.MaxSendMessageLength , MAX_MESSAGE_SIZE) 

                                   };

                    // The channel is built on the shared worker; WaitOne blocks with no timeout
                    // until the event passed to EnqueueWork is set, and only then is channel read.
                    ChannelWorker.SingleThreadWorker.EnqueueWork("CreateChannel", () => channel = new Channel(IPAddress.ToString(), Port, channelCredentials,options), @lock);
                    @lock.WaitOne();
                }
            }

            return channel;
        }
    }
}
