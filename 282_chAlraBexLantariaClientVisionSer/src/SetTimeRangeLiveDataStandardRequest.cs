/*
 * Request message with one Duration (field 1) and one integer interval (field 2). The private
 * parameterless constructor lets protobuf-net create the instance before setting both values.
 */
namespace ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition
{
    [ProtoBuf.ProtoContract]
    public class SetTimeRangeLiveDataStandardRequest
    {
        [ProtoBuf.ProtoMember(1)]
        public Duration Duration { get; private set; }

        [ProtoBuf.ProtoMember(2)]
        public int Interval { get; private set; }

        // ReSharper disable once UnusedMember.Local
        private SetTimeRangeLiveDataStandardRequest()
        {
        }

        /// <summary>
        /// Neither value is validated here.
        /// </summary>
        public SetTimeRangeLiveDataStandardRequest(Duration duration, int interval)
        {
            Duration = duration;
            Interval = interval;
        }
    }
}
