/*
 * A disposable request-response socket for Xnp messages. It connects to an endpoint, sends a
 * request, and waits within a timeout for one typed reply or collects several. Flags set whether
 * global statuses are checked and whether unexpected answers are ignored. ResponseFilter is a
 * predicate applied to incoming messages.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;

namespace ch.AlraBex.Lantaria.Xnp
{
    public interface IXnpSocket : IDisposable
    {
        bool CheckGlobalStatuses { get; set; }

        bool Connected { get; }

        bool IgnoreUnexpectedAnswer { get; set; }

        EndPoint RemoteEndPoint { get; }
        EndPoint LocalEndPoint { get; }

        int ReceiveTimeout { get; set; }

        int SendTimeout { get; set; }

        TimeSpan RequestReceiveTimeout { get; set; }

        Func<XnpMessage, bool> ResponseFilter { get; set; }

        void Close();

        void Connect(IPEndPoint remoteEndPoint, CancellationToken cancellationToken = default);

        void Disconnect(bool reuseSocket);

        TMessage ExecuteRequest<TMessage>(XnpMessage request, IPEndPoint destination) where TMessage : XnpMessage;

        TMessage ExecuteRequest<TMessage>(XnpMessage message, TimeSpan timeout = default) where TMessage : XnpMessage;

        List<TMessage> ExecuteRequestWithMultipleResponses<TMessage>(XnpMessage message, TimeSpan timeout = default)
            where TMessage : XnpMessage;
    }
}
