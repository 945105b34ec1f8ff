namespace ch.AlraBex.Lantaria.Common.Configuration
{
    public interface IChannel : IConfigurationNode, Slots.ISlotElement
    {
        IConfigurationNode ProcessingBlock { get; }
    }
}
