/*
 * Runs one request over a fresh TCP connection on each call and hands the reply to a subclass.
 * Execute checks the server's protocol version, sends the command name, the payload size and the
 * payload, then reads a length-prefixed reply followed by a status. Subclasses supply the name,
 * the size, the payload writer and the response factory. Integers on the wire are 4-byte
 * big-endian, and the socket is disposed whether Execute returns or throws.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace ch.AlraBex.Lantaria.Belrevia.Protocol
{
    //--------------------------------------------------------------------------------
    abstract class RpcCommand<TResponse> where TResponse : RpcResponse
    {
        //--------------------------------------------------------------------------------
        protected abstract string CommandName { get; }
        //--------------------------------------------------------------------------------
        protected abstract int DataSize { get; }
        //--------------------------------------------------------------------------------
        const int SOCKET_TIMEOUT_MS = 2*60*1000;
        /// <summary>
        /// The server's first integer must equal this version; otherwise Execute throws
        /// InvalidVersionException before sending anything.
        /// </summary>
        const int CURRENT_PROTOCOL_VERSION = 1;
        const char NULL_CHAR = '\0';
        /// <summary>
        /// Replies larger than 65536 bytes are read through ReadChunked instead of one preallocated
        /// buffer.
        /// </summary>
        const int RECEIVE_CHUNK_SIZE = 64*1024;

        /// <summary>
        /// Used for both the name length and the name bytes, so the announced count matches what
        /// SendCommand writes.
        /// </summary>
        readonly Encoding m_encoding = new UTF8Encoding();

        //--------------------------------------------------------------------------------
        public TResponse Execute(IPEndPoint endPoint)
        {
            var client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // Only receives time out, after 120000 ms (two minutes); connecting and sending use
            // the socket defaults.
            client.ReceiveTimeout = SOCKET_TIMEOUT_MS;
            using (var socket = client)
            {
                socket.Connect(endPoint);
                var serverProtocolVersion = ReadInteger(socket);
                if (serverProtocolVersion != CURRENT_PROTOCOL_VERSION)
                {
                    var errorMessageFormat = Lantaria.Properties.Resources.ErrorMessage_InvalidProtocolVersion_1arg;
                    var errorMessage = string.Format(errorMessageFormat,
                        CURRENT_PROTOCOL_VERSION, serverProtocolVersion
                    );
                    throw new InvalidVersionException(errorMessage);
                }
                // The length counts UTF-8 bytes, not characters, plus one for the NUL, so
                // "reconfigure" gives 12, sent as 00 00 00 0C.
                SendSize(socket, m_encoding.GetByteCount(CommandName + NULL_CHAR));
                SendCommand(socket, CommandName);
                SendSize(socket, DataSize);
                SendData(socket);

                var dataSize = ReadInteger(socket);
                var data = Read(socket, dataSize);
                CommandStatus status;
                // Socket failures, including the ConnectionReset that Read raises on an early
                // close, propagate unchanged. Any other failure while reading the status becomes
                // an InvalidOperationException with a localized message.
                try
                {
                    status = (CommandStatus) ReadInteger(socket);
                }
                catch (SocketException)
                {
                    throw;
                }
                catch (Exception)
                {
                    throw new InvalidOperationException(
                        Lantaria.Properties.Resources.ErrorMessageNetworkDataReception_InvalidStatus);
                }

                return CreateResponse(data, status);
            }
        }

        //--------------------------------------------------------------------------------
        static byte[] Read(Socket socket, int size)
        {
            // A negative size from the peer is rejected with InvalidDataException.
            if (size < 0)
                throw new InvalidDataException();

            if (size > RECEIVE_CHUNK_SIZE)
                return ReadChunked(socket, size);

            // A size of 0 still enters the loop once; Receive with a count of 0 returns 0, the
            // loop ends, and an empty array is returned.
            var data = new byte[size];
            var offset = 0;
            do
            {
                var received = socket.Receive(data, offset, data.Length - offset, SocketFlags.None);
                // A return of 0 means the peer closed before all the promised bytes arrived, and
                // this is reported as a connection reset.
                if (received == 0 && offset < size)
                    throw new SocketException((int) SocketError.ConnectionReset);
                offset += received;
            }
            while (offset < size);

            return data;
        }

        //--------------------------------------------------------------------------------
        static byte[] ReadChunked(Socket socket, int size)
        {
            using (var stream = new MemoryStream())
            {
                var buffer = new byte[RECEIVE_CHUNK_SIZE];
                var remaining = size;
                // Each pass asks for at most one chunk and never more than remains, so 100000
                // bytes arrive as up to 65536 and then 34464. Bytes of the following status are
                // never consumed.
                while (remaining > 0)
                {
                    var received = socket.Receive(buffer, 0, Math.Min(buffer.Length, remaining), SocketFlags.None);
                    if (received == 0)
                        throw new SocketException((int) SocketError.ConnectionReset);
                    stream.Write(buffer, 0, received);
                    remaining -= received;
                }
                return stream.ToArray();
            }
        }

        //--------------------------------------------------------------------------------
        static int ReadInteger(Socket socket)
        {
            // BitConverter reads in host order and NetworkToHostOrder then swaps on little-endian
            // hosts, so the bytes 00 00 00 01 yield 1 on either kind of host.
            return IPAddress.NetworkToHostOrder(BitConverter.ToInt32(Read(socket, 4), 0));
        }

        //--------------------------------------------------------------------------------
        protected abstract void SendData(Socket connectedSocket);

        //--------------------------------------------------------------------------------
        static void Send(Socket socket, byte[] data)
        {
            var offset = 0;
            do
            {
                // Socket.Send may accept fewer bytes than requested, so the loop sends the rest;
                // an empty array passes through once with a zero count.
                offset += socket.Send(data, offset, data.Length - offset, SocketFlags.None);
            }
            while (offset < data.Length);
        }

        //--------------------------------------------------------------------------------
        static void SendSize(Socket socket, int size)
        {
            Send(socket, BitConverter.GetBytes(IPAddress.HostToNetworkOrder(size)));
        }

        //--------------------------------------------------------------------------------
        void SendCommand(Socket socket, string command)
        {
            Send(socket, m_encoding.GetBytes(command + NULL_CHAR));
        }

        //--------------------------------------------------------------------------------
        protected abstract TResponse CreateResponse(byte[] data, CommandStatus status);
    }
}
