namespace ch.AlraBex.Lantaria
{
	public static class LantariaHelper
	{
		public const string Iso8601FullTimeStampFormat = "yyyy'-'MM'-'dd'T'HH':'mm':'ss.fffffffK";
	}
}
