/*
 * An object that exposes the element definition describing its type.
 */
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
    public interface IDefinitionCapableObject
    {
        IElementDefinition ElementDefinition { get; }
    }
}
