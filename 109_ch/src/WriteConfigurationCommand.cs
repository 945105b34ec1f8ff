/*
 * Uploads an existing file as the command payload, announcing the file's length and then streaming
 * the file straight to the socket.
 */
using System;

internal class WriteConfigurationCommand:ModbusCommand<WriteConfigurationResponse>
{
    const string COMMAND_NAME="writeConfig";
    readonly System.IO.FileInfo m_configurationFile;
    protected override string CommandName
    {
        get
        {
            return StringTable.Get(27107);
        }
    }
    protected override int DataSize
    {
        get
        {
            // FileInfo caches its data once Exists is read in the constructor, so this is the
            // length at that time unless refreshed.
            return(int)m_configurationFile.
            Length;
        }
    }
    public WriteConfigurationCommand(System.IO.FileInfo configurationFile)
    {
        // A missing file fails here, before any connection is made.
        if(!configurationFile.Exists)
        {
            throw new ArgumentException(StringTable.Get(26951),StringTable.Get(26911));
        }
        m_configurationFile=configurationFile;
    }
    protected override void SendData(System.Net.Sockets.Socket connectedSocket)
    {
        connectedSocket.SendFile(m_configurationFile.FullName);
    }
    protected override WriteConfigurationResponse CreateResponse(byte[]data,ch.AlraBex.Lantaria.Telvodex.Modbus.ModbusStatus status)
    {
        return new WriteConfigurationResponse(data,status);
    }
}
