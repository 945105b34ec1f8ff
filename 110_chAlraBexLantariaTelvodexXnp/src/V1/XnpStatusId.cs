using ch.AlraBex.Lantaria.Xnp.V1;

namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V1
{
	public enum XnpStatusId : byte
	{
		StandardResponse = XnpGlobalStatus.SUCCESS
	}
}
