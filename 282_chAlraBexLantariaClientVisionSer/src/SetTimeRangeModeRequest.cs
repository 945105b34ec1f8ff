/*
 * Request message carrying a TimeRangeMode in field 1. The enum travels as its number, so both
 * sides need matching enum definitions.
 */
using ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition.Enumerations;

namespace ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition
{
    [ProtoBuf.ProtoContract]
    public class SetTimeRangeModeRequest
    {
        [ProtoBuf.ProtoMember(1)]
        public TimeRangeMode Mode { get; private set; }

        // ReSharper disable once UnusedMember.Local
        private SetTimeRangeModeRequest()
        {
        }

        public SetTimeRangeModeRequest(TimeRangeMode mode)
        {
            Mode = mode;
        }
    }
}
