namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
    public interface IAirGapMachineComponent : IConfigurationNode
    {
    }
}
