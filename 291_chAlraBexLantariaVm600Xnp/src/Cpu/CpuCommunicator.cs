/*
 * Runs one request-response exchange with a CPU card over a new TCP connection and passes the raw
 * reply to a subclass. Execute follows a fixed order: read and check the peer's protocol version,
 * send the NUL-terminated UTF-8 command name with its length, send the subclass payload with
 * DataSize as its length, then read a length-prefixed reply and a trailing status integer. Every
 * integer on the wire is 4 bytes in network order. The base class owns the socket and disposes it
 * when Execute returns or throws.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Cpu
{
    abstract internal class CpuCommunicator<T> where T : CpuResponse
    {
        /// <summary>
        /// This is also the receive timeout, so a reply that stalls for longer makes Receive throw
        /// a SocketException.
        /// </summary>
        private const int SOCKET_TIMEOUT_MS = 120000; //2 minutes for LongTask command
        private readonly Encoding _encoding = new UTF8Encoding();
        private const int CURRENT_PROTOCOL_VERSION = 1;
        private const char NULL_CHAR = '\0';
        private const int RECEIVE_CHUNK_SIZE = 64 * 1024;

        protected abstract string CommandName { get; }

        protected abstract int DataSize { get; }

        protected abstract void SendData(Socket connectedSocket);

        protected abstract T CreateResponse(byte[] data, CommandStatus status);

        public T Execute(IPEndPoint endPoint)
        {
            // The socket is an IPv4 stream socket, so endPoint must be an IPv4 address.
            var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp)
            {
                ReceiveTimeout = SOCKET_TIMEOUT_MS
            };
            using Socket connectedSocket = socket;

            connectedSocket.Connect(endPoint);

            // Is the version ok.
            int protocolVersion;
            // Any version other than 1 throws InvalidVersionException before anything is sent.
            if ((protocolVersion = ReadInteger(connectedSocket)) != CURRENT_PROTOCOL_VERSION)
            {
                throw new InvalidVersionException(string.Format("Protocol version not supported. Current:{0}, Received:{1}", CURRENT_PROTOCOL_VERSION, protocolVersion));
            }

            // The length prefix counts the UTF-8 bytes including the terminator. For example, a
            // name "abc" is sent as the integer 4 followed by 61 62 63 00.
            SendSize(connectedSocket, _encoding.GetByteCount(CommandName + NULL_CHAR));
            SendCommand(connectedSocket);

            // DataSize is sent as the length prefix of whatever SendData writes, so the two must
            // agree.
            SendSize(connectedSocket, DataSize);
            SendData(connectedSocket);

            int responseSize = ReadInteger(connectedSocket);
            byte[] responseData = Read(connectedSocket, responseSize);

            CommandStatus status;
            try
            {
                // The status comes after the payload. Socket errors, timeouts included, pass
                // through unchanged. Any other failure, such as the peer closing before sending
                // it, becomes an InvalidOperationException.
                status = (CommandStatus)ReadInteger(connectedSocket);
            }
            catch (SocketException)
            {
                throw;
            }
            catch (Exception)
            {
                throw new InvalidOperationException("Device didn't return any status. Does this card support this command?");
            }

            return CreateResponse(responseData, status);
        }


        private static byte[] Read(Socket socket, int size)
        {
            if (size < 0)
            {
                throw new InvalidDataException(string.Format("Invalid data size received: {0}.", size));
            }

            // The buffer is capped at 64 KiB. For example, a size of 150000 needs at least three
            // receives (65536, 65536, 18928). A size of 0 skips the loop and returns an empty
            // array.
            int chunkSize = Math.Min(size, RECEIVE_CHUNK_SIZE);
            var buffer = new byte[chunkSize];
            using var result = new MemoryStream(chunkSize);
            int remaining = size;

            while (remaining > 0)
            {
                int received = socket.Receive(buffer, 0, Math.Min(buffer.Length, remaining), SocketFlags.None);
                // Receive returns 0 only when the peer has closed, so a short reply fails here
                // instead of looping forever.
                if (received == 0)
                {
                    throw new EndOfStreamException("Connection closed before all data was received.");
                }

                result.Write(buffer, 0, received);
                remaining -= received;
            }

            return result.ToArray();
        }

        private static int ReadInteger(Socket socket)
        {
            // Reads exactly four bytes and converts them from network (big-endian) to host order.
            return IPAddress.NetworkToHostOrder(BitConverter.ToInt32(Read(socket, 4), 0));
        }

        private static void Send(Socket socket, byte[] data)
        {
            int dataSent = 0;
            // Send may write fewer bytes than asked, so this loops until the whole array has gone
            // out.
            do
            {
                dataSent += socket.Send(data, dataSent, data.Length - dataSent, SocketFlags.None);
            }
            while (dataSent < data.Length);
        }

        private static void SendSize(Socket socket, int size)
        {
            byte[] data = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(size));
            Send(socket, data);
        }

        private void SendCommand(Socket socket)
        {
            byte[] data = _encoding.GetBytes(CommandName + NULL_CHAR);
            Send(socket, data);
        }
    }
}
