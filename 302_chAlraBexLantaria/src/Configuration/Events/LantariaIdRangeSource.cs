namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;

public static class LantariaIdRangeSource
{
    public const string Xnp = LantariaSystemGeneratedEventDefinition.RESOURCE_MSG_KEY;
}
