/*
 * Returns one boolean, GroupStopped, in a protobuf-net message under field tag 1, set by the
 * constructor or on deserialization.
 */
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.LiveData;

[ProtoContract]
public class TryStopLiveGroupReply
{
    [ProtoMember(1)]
    public bool GroupStopped { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private TryStopLiveGroupReply() { }

    public TryStopLiveGroupReply (bool groupStopped)
    {
        GroupStopped = groupStopped;
    }
}
