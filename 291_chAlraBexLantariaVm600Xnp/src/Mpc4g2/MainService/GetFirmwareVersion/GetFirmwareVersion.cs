/*
 * Sends one firmware-version request over the socket and returns the reply's device versions, or
 * throws an XnpException when the reply status is anything but 1.
 */
using System;
using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp;


namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService.GetFirmwareVersion
{
  public static class GetFirmwareVersion
  {
    public static XnpDeviceVersions Execute(IXnpSocket tcpSocket)
    {
      var response = tcpSocket.ExecuteRequest<GetFirmwareVersionResponseMessage>(new GetFirmwareVersionRequestMessage(), TimeSpan.Zero);
      if (response.StatusId == 1)
      {
        return response.DeviceVersions;
      }
      throw new XnpException(XnpErrorCode.UnexpectedAnswer, "No OK status received. Invalid answer format received.");
    }
  }
}
