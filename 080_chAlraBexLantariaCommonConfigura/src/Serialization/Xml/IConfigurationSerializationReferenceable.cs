/*
 * Exposes the identifier shown when an object is referenced during XML serialization.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml
{
    public interface IConfigurationSerializationReferenceable
    {
        string SerializationDisplayedIdentifier { get; }
    }
}
