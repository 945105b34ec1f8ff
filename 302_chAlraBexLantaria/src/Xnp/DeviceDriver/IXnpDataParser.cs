/*
 * A parser that is initialized with a packet description and a timestamp setter.
 */
namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    public interface IXnpDataParser : IXnpParser
    {
        void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter);
    }
}
