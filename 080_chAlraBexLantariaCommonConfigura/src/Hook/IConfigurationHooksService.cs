namespace ch.AlraBex.Lantaria.Common.Configuration.Hook
{
    public interface IConfigurationHooksService : IConfigurationHook
    {
    }
}
