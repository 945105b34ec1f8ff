using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.Readers;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Core.XnpService
{
	public interface IXmcXmx
	{
		DataReader GetReader(XmxDevice device, Xmc16DataClassId dataClassId);
	}
}
