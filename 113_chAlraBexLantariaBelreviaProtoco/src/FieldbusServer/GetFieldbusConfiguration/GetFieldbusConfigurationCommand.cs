/*
 * Defines the parameterless configuration-read request: a fixed name, a zero-byte payload, and a
 * response that decodes the reply as UTF-8 text.
 */
using System.Net.Sockets;

namespace ch.AlraBex.Lantaria.Belrevia.Protocol.FieldbusServer.GetFieldbusConfiguration
{
    //--------------------------------------------------------------------------------
    class GetFieldbusConfigurationCommand : RpcCommand<GetFieldbusConfigurationResponse>
    {
        /// <summary>
        /// Ten ASCII characters, so RpcCommand announces 11 name bytes, counting the NUL.
        /// </summary>
        const string COMMAND_NAME = "readConfig";
        //--------------------------------------------------------------------------------
        protected override string CommandName => COMMAND_NAME;
        //--------------------------------------------------------------------------------
        protected override int DataSize => 0;

        //--------------------------------------------------------------------------------
        protected override void SendData(Socket connectedSocket)
        {
            // Sends nothing, matching the DataSize of 0 announced beforehand.
            connectedSocket.Send(new byte[0]);
        }

        //--------------------------------------------------------------------------------
        protected override GetFieldbusConfigurationResponse CreateResponse(byte[] data, CommandStatus status)
        {
            return new GetFieldbusConfigurationResponse(data, status);
        }
    }
}
