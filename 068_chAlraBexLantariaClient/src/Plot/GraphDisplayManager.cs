namespace ch.AlraBex.Lantaria.Client.Plot;

public static class GraphDisplayManager
{
	public const string ViewModeKey = "DisplayMode";
}
