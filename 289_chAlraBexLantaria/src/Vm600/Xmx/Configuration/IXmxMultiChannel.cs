using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

public interface IXmxMultiChannel : IXmxChannel, IMultiChannel
{
}
