/*
 * Uploads fieldbus configuration bytes in one round trip. Success returns normally, and every
 * other status becomes a ProtocolException carrying that status and the server's returned text.
 * The command sends null content as an empty payload.
 */
using System.Net;

namespace ch.AlraBex.Lantaria.Belrevia.Protocol.FieldbusServer.SetFieldbusConfiguration
{
    //--------------------------------------------------------------------------------
    public static class SetFieldbusConfiguration
    {
        //--------------------------------------------------------------------------------
        public static void Execute(IPEndPoint endPoint, byte[] fileContent)
        {
            var command = new SetFieldbusConfigurationCommand(fileContent);
            var response = command.Execute(endPoint);
            if (response.Status != CommandStatus.Success)
            {
                throw new ProtocolException(response.Status, response.ReturnedData);
            }
        }
    }
}
