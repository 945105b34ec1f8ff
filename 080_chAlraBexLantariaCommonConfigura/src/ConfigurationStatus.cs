namespace ch.AlraBex.Lantaria.Common.Configuration
{
    public enum ConfigurationStatus
    {
        Current,
        Active,
        Previous,
        Inactive,
        Archived,
        Deployed,
        None,
        All,
        Imported
    }
}
