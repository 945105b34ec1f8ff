namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;

public static class GuidProvider
{
    public static Guid GetNodeTypeGuid(ConfigurationNodeType configurationNodeType)
    {
        return configurationNodeType.Id;
    }
}
