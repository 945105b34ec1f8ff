using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
    public interface ICopyableObject : IIdentifiableDefinedObject
    {
        string Name { get; }
    }
}
