namespace ch.AlraBex.Lantaria
{
	public static class LayoutConstants
	{
		public const string TimedFilePattern = ".log";
	}
}
