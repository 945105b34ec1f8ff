namespace ch.AlraBex.Lantaria
{
	public static partial class Constants
	{
		public const float TwoPi = (float)(2.0 * Math.PI);
	}
}
