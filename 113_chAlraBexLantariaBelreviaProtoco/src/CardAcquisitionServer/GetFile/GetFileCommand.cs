/*
 * Describes the file-read request for RpcCommand: the file name follows a fixed prefix in the
 * command name, no payload is sent, and the reply bytes are wrapped unchanged in a
 * GetFileResponse.
 */
using System;
using System.Net.Sockets;

namespace ch.AlraBex.Lantaria.Belrevia.Protocol.CardAcquisitionServer.GetFile
{
    //--------------------------------------------------------------------------------
    class GetFileCommand : RpcCommand<GetFileResponse>
    {
        /// <summary>
        /// The {0} slot receives the file name, so "a.txt" gives "readFile:a.txt", which RpcCommand
        /// sends NUL-terminated.
        /// </summary>
        const string COMMAND_NAME_PATTERN = "readFile:{0}";
        //--------------------------------------------------------------------------------
        protected override string CommandName => string.Format(COMMAND_NAME_PATTERN, m_fileName);
        //--------------------------------------------------------------------------------
        protected override int DataSize => 0;

        readonly string m_fileName;

        //--------------------------------------------------------------------------------
        public GetFileCommand(string fileName)
        {
            // Null and empty names both throw ArgumentNullException before any connection is made.
            if (string.IsNullOrEmpty(fileName))
                throw new ArgumentNullException(nameof(fileName));
            
            m_fileName = fileName;
        }

        //--------------------------------------------------------------------------------
        protected override void SendData(Socket connectedSocket)
        {
            // A zero-length send, matching the DataSize of 0 announced just before.
            connectedSocket.Send(new byte[0]);
        }

        //--------------------------------------------------------------------------------
        protected override GetFileResponse CreateResponse(byte[] data, CommandStatus status)
        {
            return new GetFileResponse(data, status);
        }
    }
}
