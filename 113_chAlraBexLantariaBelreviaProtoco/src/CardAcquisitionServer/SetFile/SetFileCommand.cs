/*
 * Describes the file-write request: the file name travels in the command name, the content length
 * is announced, and the content is then sent as the payload. The reply is wrapped in a
 * SetFileResponse.
 */
using System;
using System.Net.Sockets;

namespace ch.AlraBex.Lantaria.Belrevia.Protocol.CardAcquisitionServer.SetFile
{
    //--------------------------------------------------------------------------------
    class SetFileCommand : RpcCommand<SetFileResponse>
    {
        /// <summary>
        /// Filled with the file name, so "cfg.bin" gives "writeFile:cfg.bin".
        /// </summary>
        const string COMMAND_NAME_PATTERN = "writeFile:{0}";
        //--------------------------------------------------------------------------------
        protected override string CommandName => string.Format(COMMAND_NAME_PATTERN, m_fileName);

        //--------------------------------------------------------------------------------
        protected override int DataSize => m_fileContent.Length;

        readonly string m_fileName;
        readonly byte[] m_fileContent;

        //--------------------------------------------------------------------------------
        public SetFileCommand(string fileName, byte[] fileContent)
        {
            // Null and empty names both throw ArgumentNullException.
            if (string.IsNullOrEmpty(fileName))
                throw new ArgumentNullException(nameof(fileName));
            
            m_fileName = fileName;
            // Null content becomes an empty array, so DataSize is 0 and the write sends a
            // zero-length payload instead of failing.
            m_fileContent = fileContent ?? new byte[0];
        }

        //--------------------------------------------------------------------------------
        protected override void SendData(Socket socket)
        {
            // Sends the whole array, whose length DataSize has just announced.
            socket.Send(m_fileContent);
        }

        //--------------------------------------------------------------------------------
        protected override SetFileResponse CreateResponse(byte[] data, CommandStatus status)
        {
            return new SetFileResponse(data, status);
        }
    }
}
