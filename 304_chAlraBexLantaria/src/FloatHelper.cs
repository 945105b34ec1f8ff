namespace ch.AlraBex.Lantaria
{
	public static class FloatHelper
	{
		public const float StandardTolerance = 0.0001f;
	}
}
