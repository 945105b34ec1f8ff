/*
 * Reply message returning a TimeRangeMode. protobuf-net sends the enum as its numeric value, so
 * renumbering enum members changes what a peer reads.
 */
using ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition.Enumerations;

namespace ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition
{
    [ProtoBuf.ProtoContract]
    public class GetTimeRangeModeReply
    {
        [ProtoBuf.ProtoMember(1)]
        public TimeRangeMode Mode { get; private set; }

        // ReSharper disable once UnusedMember.Local
        private GetTimeRangeModeReply()
        {
        }

        public GetTimeRangeModeReply(TimeRangeMode mode)
        {
            Mode = mode;
        }
    }
}
