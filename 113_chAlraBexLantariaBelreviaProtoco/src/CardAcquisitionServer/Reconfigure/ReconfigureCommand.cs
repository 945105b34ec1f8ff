/*
 * Defines the reconfigure request: a fixed command name, an announced payload size of zero, an
 * empty payload send, and a response that keeps only the base status and text.
 */
using System.Net.Sockets;

namespace ch.AlraBex.Lantaria.Belrevia.Protocol.CardAcquisitionServer.Reconfigure
{
    //--------------------------------------------------------------------------------
    class ReconfigureCommand : RpcCommand<ReconfigureResponse>
    {
        /// <summary>
        /// Eleven ASCII characters, so RpcCommand announces a name length of 12 bytes, counting the
        /// terminating NUL.
        /// </summary>
        const string COMMAND_NAME = "reconfigure";
        //--------------------------------------------------------------------------------
        protected override string CommandName => COMMAND_NAME;

        //--------------------------------------------------------------------------------
        protected override int DataSize => 0;

        //--------------------------------------------------------------------------------
        protected override void SendData(Socket connectedSocket)
        {
            // Sends nothing, consistent with the DataSize of 0.
            connectedSocket.Send(new byte[0]);
        }

        //--------------------------------------------------------------------------------
        protected override ReconfigureResponse CreateResponse(byte[] data, CommandStatus status)
        {
            return new ReconfigureResponse(data, status);
        }
    }
}
