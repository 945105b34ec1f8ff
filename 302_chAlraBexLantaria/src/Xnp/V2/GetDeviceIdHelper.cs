/*
 * Opens a TCP connection to the main service port of the given address, runs GetDeviceId and
 * returns its value, disposing the socket afterwards, also on failure.
 */
using System.Net;

using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xnp.V2
{
  public static class GetDeviceIdHelper
  {
    public static uint GetDeviceTypeId(IPAddress ipAddress)
    {
      using (XnpTcpSocket tcpSocket = new XnpTcpSocket(XnpGenericMessageFactory.ResponseFactory))
      {
        tcpSocket.Connect(new IPEndPoint(ipAddress, GetDeviceId.MAIN_SERVICE_PORT_NUMBER));
        return GetDeviceId.Execute(tcpSocket);
      }
    }
  }
}
