namespace ch.AlraBex.Lantaria.Common.Configuration.StateEntitiesOwner
{
    public interface IStateEntitiesOwner : IConfigurationNode
    {
    }
}
