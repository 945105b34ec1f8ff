namespace ch.AlraBex.Lantaria.Client.Plot;

public static class PlotFileVersionManagementConstants
{
	public const string ConvertedParentFolderName = "PlotModel.xml";
}
