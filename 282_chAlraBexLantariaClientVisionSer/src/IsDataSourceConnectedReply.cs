/*
 * Reply message with one flag telling whether a data source is connected, sent as protobuf-net
 * field 1 and restored through the private parameterless constructor.
 */
namespace ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition
{
    [ProtoBuf.ProtoContract]
    public class IsDataSourceConnectedReply
    {
        [ProtoBuf.ProtoMember(1)]
        public bool Connected { get; private set; }

        // ReSharper disable once UnusedMember.Local
        private IsDataSourceConnectedReply()
        {
        }

        public IsDataSourceConnectedReply(bool connected)
        {
            Connected = connected;
        }
    }
}
