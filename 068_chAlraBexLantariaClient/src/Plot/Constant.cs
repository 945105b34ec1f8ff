namespace ch.AlraBex.Lantaria.Client.Plot;

public static class Constant
{
	public const string PlotSpiderAmplitudeAxisGroupId = "{45D11D79-0BD4-4B23-9ED9-A8C81F66C130}";

	public const string PlotSpiderPhaseAxisGroupId = "{1F05F5B1-9640-41F2-B8AF-6085B85D353E}";

	public const string PlotSpiderFrequencyAxisGroupId = "{20EB9ED6-BAF0-4869-B04E-9664DE0FE3FB}";
}
