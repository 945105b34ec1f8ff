namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition
{
	public partial class LantariaSystemGeneratedEventDefinition
	{
		public LantariaSystemGeneratedEventDefinition(string id, DataDomain dataDomain)
			: this(id, dataDomain, LantariaEventLevel.Information)
		{
		}
	}
}
