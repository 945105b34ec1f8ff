/*
 * Defines the configuration-write request: a fixed command name, the content length announced as
 * DataSize, and the content itself sent as the payload. The reply is wrapped in a
 * SetFieldbusConfigurationResponse.
 */
using System.Net.Sockets;

namespace ch.AlraBex.Lantaria.Belrevia.Protocol.FieldbusServer.SetFieldbusConfiguration
{
    //--------------------------------------------------------------------------------
    class SetFieldbusConfigurationCommand : RpcCommand<SetFieldbusConfigurationResponse>
    {
        /// <summary>
        /// Unlike writeFile, this name has no argument formatted into it.
        /// </summary>
        const string COMMAND_NAME = "writeConfig";
        //--------------------------------------------------------------------------------
        protected override string CommandName => COMMAND_NAME;

        //--------------------------------------------------------------------------------
        protected override int DataSize => m_fileContent.Length;

        readonly byte[] m_fileContent;

        //--------------------------------------------------------------------------------
        public SetFieldbusConfigurationCommand(byte[] fileContent)
        {
            // Null becomes an empty array, so DataSize never reads the length of null and a
            // zero-length payload is sent.
            m_fileContent = fileContent ?? new byte[0];
        }

        //--------------------------------------------------------------------------------
        protected override void SendData(Socket socket)
        {
            // Sends the full array, whose length DataSize has just announced.
            socket.Send(m_fileContent);
        }

        //--------------------------------------------------------------------------------
        protected override SetFieldbusConfigurationResponse CreateResponse(byte[] data, CommandStatus status)
        {
            return new SetFieldbusConfigurationResponse(data, status);
        }
    }
}
