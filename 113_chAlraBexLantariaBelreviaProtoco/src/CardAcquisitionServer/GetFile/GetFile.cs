/*
 * Reads a named file from the server in one GetFileCommand round trip and turns the status into a
 * result. Success returns the raw bytes, and FileNotFound returns an empty array, so an absent
 * file looks the same as an empty one. Any other status throws a ProtocolException that carries
 * the server's text.
 */
using System.Net;

namespace ch.AlraBex.Lantaria.Belrevia.Protocol.CardAcquisitionServer.GetFile
{
    //--------------------------------------------------------------------------------
    public static class GetFile
    {
        //--------------------------------------------------------------------------------
        public static byte[] Execute(IPEndPoint endPoint, string fileName)
        {
            var command = new GetFileCommand(fileName);
            var response = command.Execute(endPoint);
            switch (response.Status)
            {
                case CommandStatus.Success:
                    return response.FileContent;
                case CommandStatus.FileNotFound:
                    return new byte[0];
                default:
                    throw new ProtocolException(response.Status, response.ReturnedData);
            }
        }
    }
}
