namespace ch.AlraBex.Lantaria.Xnp.V2
{
	public static class DataStatusId
	{
		public const ushort OK = XnpGlobalStatus.SUCCESS;
	}
}
