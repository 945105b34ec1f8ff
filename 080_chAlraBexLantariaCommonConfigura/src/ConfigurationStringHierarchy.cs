namespace ch.AlraBex.Lantaria.Common.Configuration
{
    public enum ConfigurationStringHierarchy
    {
        MachineryOnlyIfUsed = 1
    }
}
