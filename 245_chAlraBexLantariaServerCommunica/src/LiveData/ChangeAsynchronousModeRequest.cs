/*
 * Pairs a group Guid with a LiveDataMode value in a protobuf-net message under field tags 1 and 2.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.LiveData;

[ProtoContract]
public class ChangeAsynchronousModeRequest
{
    [ProtoMember(1)]
    public Guid GroupId { get; private set; }
    [ProtoMember(2)]
    public LiveDataMode LiveDataMode { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private ChangeAsynchronousModeRequest() { }

    public ChangeAsynchronousModeRequest (Guid groupId, LiveDataMode mode)
    {
        GroupId = groupId;
        // The mode is stored as given, with no check that it is a defined enum value.
        LiveDataMode = mode;
    }
}
