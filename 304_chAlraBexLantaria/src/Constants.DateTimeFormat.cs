namespace ch.AlraBex.Lantaria
{
	public static partial class Constants
	{
		public const string DateTimeFormatString = "yyyy'-'MM'-'dd' 'HH':'mm':'ss.fff";
	}
}
