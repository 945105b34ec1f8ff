namespace ch.AlraBex.Lantaria.Xnp
{
	public static class XnpConstants
	{
		public const string FILTER_TIME_PRECISION_FORMAT = "HH:mm:ss.ffffff";
	}
}
