/*
 * Runs one request and reply exchange with a device over TCP on port 16002, with every integer
 * sent and read as 4 bytes in network byte order. Execute connects, checks the protocol version
 * the device sends first, sends the command text and then the subclass payload, each preceded by
 * its size, then reads a sized reply plus a status code, and disconnects in every case. Subclasses
 * supply the command name, the payload size and writer, and the response factory. The socket is
 * held in a field, so two Execute calls on one instance at the same time would share it.
 */
using System;
using System.Text;

internal abstract class ModbusCommand<TResponse>where TResponse:ModbusResponse
{
    /// <summary>
    /// A Receive that waits longer than 120 seconds fails with a SocketException.
    /// </summary>
    const int SOCKET_TIMEOUT_MS=120_000;
    const int CURRENT_PROTOCOL_VERSION=1;
    const char NULL_CHAR='\0';
    /// <summary>
    /// Largest first receive buffer; Read grows past it only as more bytes arrive.
    /// </summary>
    const int READ_BUFFER_SIZE=81_920;
    public const int PORT_NUMBER=16002;
    readonly Encoding m_encoding=new UTF8Encoding();
    System.Net.Sockets.Socket m_socket;
    protected abstract string CommandName
    {
        get;
    }
    /// <summary>
    /// Must write exactly DataSize bytes straight to the socket, since that size has already been
    /// announced.
    /// </summary>
    protected abstract void SendData(System.Net.Sockets.Socket connectedSocket);
    protected abstract int DataSize
    {
        get;
    }
    protected abstract TResponse CreateResponse(byte[]data,ch.AlraBex.Lantaria.Telvodex.Modbus.ModbusStatus status);
    public TResponse Execute(System.Net.IPAddress ipAddress)
    {
        try
        {
            Connect(ipAddress);
            int version;
            // The device speaks first; anything but version 1 stops the exchange before any bytes
            // are sent.
            if((version=ReadInteger())!=CURRENT_PROTOCOL_VERSION)
            {
                throw new ch.AlraBex.Lantaria.InvalidVersionException(string.Format(StringTable.Get(27095),CURRENT_PROTOCOL_VERSION,version));
            }
            SendSize(m_encoding.GetByteCount(CommandName+StringTable.Get(26991)));
            SendCommand();
            SendSize(DataSize);
            SendData(m_socket);
            int size=ReadInteger();
            byte[]returnedData=Read(size);
            ch.AlraBex.Lantaria.Telvodex.Modbus.ModbusStatus returnedStatus;
            // A socket failure while reading the status passes through unchanged; any other
            // failure there becomes InvalidOperationException.
            try
            {
                returnedStatus=(ch.AlraBex.Lantaria.Telvodex.Modbus.ModbusStatus)ReadInteger();
            }
            catch(System.Net.Sockets.SocketException)
            {
                throw;
            }
            catch(Exception )
            {
                throw new InvalidOperationException(StringTable.Get(26989));
            }
            return CreateResponse(returnedData,returnedStatus);
        }
        finally
        {
            // Runs on success and after every exception, including a failed version check.
            Disconnect();
        }
    }
    void Connect(System.Net.IPAddress ipAddress)
    {
        // An InterNetwork stream socket, so only IPv4 addresses can be connected.
        m_socket=new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.
        InterNetwork,System.Net.Sockets.SocketType.Stream,System.Net.Sockets.
        ProtocolType.Tcp){ReceiveTimeout=SOCKET_TIMEOUT_MS};
        System.Net.IPEndPoint endPoint=new System.Net.IPEndPoint(ipAddress,
        PORT_NUMBER);
        m_socket.Connect(endPoint);
    }
    void Disconnect()
    {
        if(m_socket!=null)
        {
            m_socket.Disconnect(reuseSocket:false);
            m_socket.Close();
        }
    }
    byte[]Read(int size)
    {
        if(size<0)throw new ArgumentOutOfRangeException(nameof(size));
        // Size 0 returns an empty array without calling Receive.
        byte[]data=new byte[Math.Min(size,READ_BUFFER_SIZE)];
        int offset=0;
        while(offset<size)
        {
            if(offset==data.Length)
            {
                // Doubles up to size, e.g. size 200,000 grows 81,920 to 163,840 to 200,000; the
                // long cast keeps the doubling from overflowing int.
                Array.Resize(ref data,(int)Math.Min(size, (long)data.Length*2));
            }
            int received=m_socket.Receive(data,offset,data.Length-offset,System.Net.Sockets.SocketFlags.None);
            // Zero bytes means the peer closed before size bytes arrived, reported as a connection
            // reset.
            if(received==0)
            {
                throw new System.Net.Sockets.SocketException((int)System.Net.Sockets.SocketError.ConnectionReset);
            }
            offset+=received;
        }
        return data;
    }
    int ReadInteger()
    {
        byte[]buffer=Read(4);
        // Reads 4 big-endian bytes, so 00 00 00 01 becomes 1 on any host.
        return System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(buffer,0));
    }
    protected void Send(byte[]data)
    {
        int offset=0;
        // Send may write fewer bytes than asked, so it loops until the array is out; an empty
        // array still makes one Send call.
        do
        {
            offset+=m_socket.Send(data,offset,data.Length-offset,System.Net.Sockets.SocketFlags.None);
        }
        while(offset<data.Length);
    }
    void SendSize(int size)
    {
        Send(BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(size)));
    }
    void SendCommand()
    {
        Send(m_encoding.GetBytes(CommandName+StringTable.Get(26953)));
    }
}
