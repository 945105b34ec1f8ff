namespace ch.AlraBex.Lantaria.Common.Configuration
{
	internal class ModelDataAnalyzer
	{
	}
}
