/*
 * Request message carrying one Duration value in protobuf-net field 1. The Duration type must
 * itself be serializable by protobuf-net for the message to round-trip.
 */
namespace ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition
{
    [ProtoBuf.ProtoContract]
    public class SetTimeRangeHistoricalDataRelativeRequest
    {
        [ProtoBuf.ProtoMember(1)]
        public Duration Duration { get; private set; }

        // ReSharper disable once UnusedMember.Local
        private SetTimeRangeHistoricalDataRelativeRequest()
        {
        }

        public SetTimeRangeHistoricalDataRelativeRequest(Duration duration)
        {
            Duration = duration;
        }
    }
}
