namespace ch.AlraBex.Lantaria
{
	public static class Constants
	{
		public static readonly TimeSpan MinTimeResolution = TimeSpan.FromMilliseconds(1);
	}
}
