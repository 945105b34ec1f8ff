/*
 * Returns a group count as a 32-bit int in a protobuf-net message under field tag 1.
 */
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.LiveData;

[ProtoContract]
public class GetLiveGroupCountReply
{
    [ProtoMember(1)]
    public int LiveGroupCount { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private GetLiveGroupCountReply() { }

    public GetLiveGroupCountReply (int liveGroupCount)
    {
        LiveGroupCount = liveGroupCount;
    }
}
