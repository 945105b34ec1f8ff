namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

internal static class Ordinal
{
	public const string Zero = "0";

	public const string One = "1";

	public const string Two = "2";

	public const string Three = "3";

	public const string Four = "4";
}
