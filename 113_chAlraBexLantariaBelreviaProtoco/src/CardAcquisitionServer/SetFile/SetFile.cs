/*
 * Writes a named file on the server in one SetFileCommand round trip. Success returns normally,
 * and any other status, FileNotFound included, becomes a ProtocolException that carries the status
 * and the server's returned text.
 */
using System.Net;

namespace ch.AlraBex.Lantaria.Belrevia.Protocol.CardAcquisitionServer.SetFile
{
    //--------------------------------------------------------------------------------
    public static class SetFile
    {
        //--------------------------------------------------------------------------------
        public static void Execute(IPEndPoint endPoint, string fileName, byte[] fileContent)
        {
            var command = new SetFileCommand(fileName, fileContent);
            var response = command.Execute(endPoint);
            if (response.Status != CommandStatus.Success)
            {
                throw new ProtocolException(response.Status, response.ReturnedData);
            }
        }
    }
}
