using ch.AlraBex.Lantaria.Persistance;
using System;

namespace ch.AlraBex.Lantaria.ObjectDefinition
{
    /// <summary>
    /// Definition of an XML tag
    /// </summary>
    public interface IElementDefinition
    {
        /// <summary>
        /// Name of the Element/XML tag.
        /// </summary>
        string Type { get; }
        /// <summary>
        /// The C# type of the Element.
        /// </summary>
        Type ObjectType { get; }
    }
}
