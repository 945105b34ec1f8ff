namespace ch.AlraBex.Lantaria.Client.Plot;

public static class Serialization
{
	public const string XML_XSL_DIRECTORY_NAME = "";

	public const string DOCUMENT_MODEL_BASE_XSL_FILE_NAME = "PlotModel.xml";

	public const string XML_DOCUMENT_STRUCTURE_FULL_FILE_NAME = "PlotModel_v0_0_To_v1_0.xslt";
}
