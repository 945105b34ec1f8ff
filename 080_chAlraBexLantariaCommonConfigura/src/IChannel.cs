namespace ch.AlraBex.Lantaria.Common.Configuration
{
    public interface IChannel : IConfigurationNode
    {
        IConfigurationNode ProcessingBlock { get; }
    }
}
