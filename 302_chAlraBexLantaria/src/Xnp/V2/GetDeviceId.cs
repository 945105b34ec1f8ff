/*
 * Runs the XNP get-device-ID command over an existing socket. It sends the request, waits up to 30
 * seconds, and returns the ID only from a successful response.
 */
using System;

using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xnp.V2
{
  public static class GetDeviceId
  {
    /// <summary>
    /// Also assigned as the CommandResponseId of GetDeviceIdResponseMessage.
    /// </summary>
    internal const int COMMAND_ID = 0;
    public const int MAIN_SERVICE_PORT_NUMBER = 30740;
    private static readonly TimeSpan _commandTimeout = TimeSpan.FromSeconds(30);

    /// <summary>
    /// Requests the device ID.
    /// </summary>
    /// <param name="tcpSocket">The TCP socket to use for messaging.</param>
    /// <returns>The device ID.</returns>
    public static uint Execute(IXnpSocket tcpSocket)
    {
      GetDeviceIdResponseMessage response = tcpSocket.ExecuteRequest<GetDeviceIdResponseMessage>(
        new GetDeviceIdRequestMessage(), _commandTimeout);

      // Status 1 is treated as success; any other status becomes an XnpException with code
      // Unknown.
      if (response.StatusId == 1)
      {
        return response.DeviceId;
      }

      throw new XnpException(XnpErrorCode.Unknown, global::ch.AlraBex.Lantaria.Xnp.LantariaRuntimeResource.Str(9604));
    }
  }
}
