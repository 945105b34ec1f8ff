using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2;

/// <summary>
/// The class provides methods for requesting the Xmc device debug info resources
/// </summary>
public static class GetDeviceDebugInfo
{

    /// <summary>
    /// The method issues a 'Device Debug Info' request command to the Xmc device
    /// </summary>
    /// <param name="socket"><see cref="XnpTcpSocket"/> connection used to send and receive XNP commands</param>
    /// <returns>Binary encoded archive containing Xmc device debug resources</returns>
    /// <exception cref="InvalidOperationException">Thrown if the socket is not connected to the Xmc device</exception>
    /// <exception cref="NotSupportedException">Thrown if the 'Device Debug Info' request command is not supported by the Xmc device</exception>
    /// <exception cref="XnpException">Thrown if an error occurred such as timeout, communication or system error</exception>
    public static byte[] Execute(XnpTcpSocket socket)
    {
        // Connection is checked before sending so a closed socket surfaces as
        // InvalidOperationException rather than a transport error.
        if (socket.Connected)
        {
            GetDebugInfoResponseXmc16Message response = socket.ExecuteRequest<GetDebugInfoResponseXmc16Message>(
                new GetDebugInfoRequestXmc16Message(), TimeSpan.Zero);

            // Any non-Ok status is treated as the device not supporting the command, whatever the
            // actual code was.
            if (response.StatusId == (ushort)XnpStatusId.Ok)
            {
                return response.TagGzFile;
            }

            // Status is printed as four hex digits, e.g. 0x0102 shows as "0102".
            throw new NotSupportedException($"Device Debug Info is not supported by the device (Status: {response.StatusId:X4})");
        }
        throw new InvalidOperationException("Client is not connected to the TCP server");
    }

}
