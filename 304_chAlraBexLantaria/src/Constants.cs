namespace ch.AlraBex.Lantaria
{
	public static partial class Constants
	{
		public static readonly TimeSpan MinTimeResolution = TimeSpan.FromMilliseconds(1);

		public const string PropertyRectificationName = "Rectification";
	}
}
