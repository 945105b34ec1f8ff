using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2;

/// <summary>
/// The class provides methods to send a Request Pairing command to the Xmc device
/// </summary>
public static class RequestPairing
{
    /// <summary>
    /// The method issues a Request Pairing command to the Xmc device
    /// </summary>
    /// <remarks>
    /// The request pairing command is used by control/monitoring software to create a connection with the Xmc device. At the Xmc device side this pairing information is 
    /// stored until a different control/monitoring software attempts to establish a connection. In this case the previously stored pairing information is returned to the 
    /// control/monitoring software allowing the user to be informed that another control/monitoring software has already been connected.
    /// </remarks>
    /// <param name="socket">Xmc socket</param>
    /// <param name="serverInfo">The control/monitoring software identification (i.e. url)</param>
    /// <param name="alreadyPairedWith">Stores the identification of a different control/monitoring software if the Xmc is already connected with it</param>
    /// <returns>True if the device is paired with this software, false if it is paired with a different one</returns>
    /// <exception cref="InvalidOperationException">Thrown if the socket is not connected to the Xmc device</exception>
    public static bool Execute(IXnpSocket socket, string serverInfo, out string alreadyPairedWith)
    {
        // Set before any check so the out value is null on every throwing path and when the device
        // is paired with this software.
        alreadyPairedWith = null;

        if (socket.Connected)
        {
            var response = socket.ExecuteRequest<RequestPairingResponseXmc16Message>(new RequestPairingRequestXmc16Message(serverInfo), TimeSpan.Zero);

            // Any status other than Ok or PairingAvailable throws, so false always means another
            // software holds the pairing.
            switch (response.StatusId)
            {
                case (ushort)XnpStatusId.Ok:
                    // Ok already paired (Control/Monitoring net is me)
                    return true;
                case (ushort)XnpStatusId.PairingAvailable:
                    // Device has stored different control/monitoring net
                    alreadyPairedWith = response.PairingInformation;
                    return false;
                default:
                    throw new NotSupportedException($"Request Pairing is not supported by the device (StatusId = {response.StatusId})");
            }
        }

        throw new InvalidOperationException("Client is not connected to the TCP server");
    }
}
