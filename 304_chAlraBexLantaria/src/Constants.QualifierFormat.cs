namespace ch.AlraBex.Lantaria
{
	public static partial class Constants
	{
		public const string QualifierPreferred = "{0} ({1})";
	}
}
