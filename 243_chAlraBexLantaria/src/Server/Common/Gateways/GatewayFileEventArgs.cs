/*
 * Carries a gateway and a file name together as event arguments; both are read-only and set once
 * by the constructor.
 */
#nullable disable
using ch.AlraBex.Lantaria.Common.Configuration.Gateways;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Server.Common.Gateways;

public class GatewayFileEventArgs : EventArgs
{
    #region public properties

    public Gateway Gateway { get; }

    public string File { get; }

    #endregion public properties

    #region constructors

    /// <summary>
    /// No null checks here, so either value may be null.
    /// </summary>
    public GatewayFileEventArgs(Gateway gateway, string file)
    {
        File = file;
        Gateway = gateway;
    }

    #endregion constructors
}
