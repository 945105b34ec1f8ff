/*
 * Request message with two Duration values and two integer intervals, sent as protobuf-net fields
 * 1 to 4 in the order of the constructor parameters.
 */
namespace ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition
{
    [ProtoBuf.ProtoContract]
    public class SetTimeRangeLiveDataAdvancedRequest
    {
        [ProtoBuf.ProtoMember(1)]
        public Duration VariableDuration { get; private set; }

        [ProtoBuf.ProtoMember(2)]
        public Duration OtherDuration { get; private set; }

        [ProtoBuf.ProtoMember(3)]
        public int VariableInterval { get; private set; }

        [ProtoBuf.ProtoMember(4)]
        public int OtherInterval { get; private set; }

        // ReSharper disable once UnusedMember.Local
        private SetTimeRangeLiveDataAdvancedRequest()
        {
        }

        /// <summary>
        /// Values are stored without checks, so zero or negative intervals pass through unchanged.
        /// Take care not to swap the two ints: both have the same type, so the compiler cannot
        /// catch the mistake.
        /// </summary>
        public SetTimeRangeLiveDataAdvancedRequest(
            Duration variableDuration, Duration otherDuration, int variableInterval, int otherInterval)
        {
            VariableDuration = variableDuration;
            OtherDuration = otherDuration;
            VariableInterval = variableInterval;
            OtherInterval = otherInterval;
        }
    }
}
