namespace ch.AlraBex.Lantaria.Xnp
{
	public static partial class XnpConstants
	{
		public const string FILTER_TIME_PRECISION_FORMAT = "HH:mm:ss.ffffff";
	}
}
