/*
 * Carries a server instance name as a string in a protobuf-net message under field tag 1; the
 * constructor accepts any string, null included.
 */
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerInformation;

[ProtoContract]
public class ServerRestartNotification
{
    [ProtoMember(1)]
    public string NewServerInstanceName { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private ServerRestartNotification() { }

    public ServerRestartNotification (string newServerInstanceName)
    {
        NewServerInstanceName = newServerInstanceName;
    }
}
