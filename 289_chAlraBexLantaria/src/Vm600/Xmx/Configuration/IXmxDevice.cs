/*
 * A VM600 card that carries a second host name or address, which callers can set.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

public interface IXmxDevice : IVm600Card
{ 
    string HostNameOrAddress2 { get; set; }
}
