/*
 * Pairs an element name, kept in Type, with the C# type T that it maps to; both values are fixed
 * at construction.
 */
using System;
using ch.AlraBex.Lantaria.ObjectDefinition;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
    public class ElementDefinition<T> : IElementDefinition where T : IDefinitionCapableObject
    {
        #region Properties

        public string Type { get; private set; }
        public Type ObjectType { get; private set; }

        #endregion

        #region Constructors

        public ElementDefinition(string type)
        {
            Type = type;
            ObjectType = typeof(T);
        }

        #endregion
    }
}
