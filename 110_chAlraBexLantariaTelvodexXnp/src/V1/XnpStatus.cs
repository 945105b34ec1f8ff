using ch.AlraBex.Lantaria.Xnp.V1;

namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V1
{
	public static class XnpStatus
	{
		public const byte Request = XnpGlobalStatus.REQUEST;

		public const byte Successful = XnpGlobalStatus.SUCCESS;
	}
}
