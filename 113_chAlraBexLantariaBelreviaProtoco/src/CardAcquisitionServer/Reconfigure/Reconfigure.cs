/*
 * Sends the parameterless reconfigure command once and returns quietly on Success. Any other
 * status raises a ProtocolException with the status and the server's returned text as its message.
 */
using System.Net;

namespace ch.AlraBex.Lantaria.Belrevia.Protocol.CardAcquisitionServer.Reconfigure
{
    //--------------------------------------------------------------------------------
    public static class Reconfigure
    {
        //--------------------------------------------------------------------------------
        public static void Execute(IPEndPoint endPoint)
        {
            var command = new ReconfigureCommand();
            var response = command.Execute(endPoint);
            if (response.Status == CommandStatus.Success)
                return;

            throw new ProtocolException(response.Status, response.ReturnedData);
        }
    }
}
