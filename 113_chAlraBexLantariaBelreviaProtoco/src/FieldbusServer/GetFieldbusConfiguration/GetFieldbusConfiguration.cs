/*
 * Reads the fieldbus configuration in one round trip. Success returns it as bytes and FileNotFound
 * returns an empty array; any other status throws a ProtocolException with the status and the
 * server text.
 */
using System.Net;
using System.Text;

namespace ch.AlraBex.Lantaria.Belrevia.Protocol.FieldbusServer.GetFieldbusConfiguration
{
    //--------------------------------------------------------------------------------
    public static class GetFieldbusConfiguration
    {
        //--------------------------------------------------------------------------------
        public static byte[] Execute(IPEndPoint endPoint)
        {
            var command = new GetFieldbusConfigurationCommand();
            var response = command.Execute(endPoint);
            switch (response.Status)
            {
                case CommandStatus.Success:
                    // Re-encodes the text that the response decoded as UTF-8. Input that was not
                    // valid UTF-8 comes back with replacement characters instead of the received
                    // bytes.
                    return Encoding.UTF8.GetBytes(response.FileContent);
                case CommandStatus.FileNotFound:
                    return new byte[0];
                default:
                    throw new ProtocolException(response.Status, response.ReturnedData);
            }
        }
    }
}
