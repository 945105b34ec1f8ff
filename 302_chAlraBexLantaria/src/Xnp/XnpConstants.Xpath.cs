namespace ch.AlraBex.Lantaria.Xnp
{
	public static partial class XnpConstants
	{
		public const string XpathSeparator = "/";

		public const string XpathCondition = "[@Id=";
	}
}
