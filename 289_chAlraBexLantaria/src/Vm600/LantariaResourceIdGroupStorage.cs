using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;

namespace ch.AlraBex.Lantaria.Vm600
{
	public static class LantariaResourceIdGroupStorage
	{
		public const string SystemGeneratedEventsGroup = LantariaEventDefinition.RESOURCE_TYPE_KEY;
	}
}
