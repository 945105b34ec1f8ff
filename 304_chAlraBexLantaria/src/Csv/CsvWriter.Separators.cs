namespace ch.AlraBex.Lantaria.Csv
{
	public abstract partial class CsvWriter
	{
		public const string SharpDeclaration = "#";

		public const string Colon = ":";
	}
}
