/*
 * Abstract base that holds the property name shared by the object and dictionary definitions; each
 * subclass implements GetValueType to report the type of value it reads and writes.
 */
using System;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
    public abstract class PropertyDefinition : IPropertyDefinition
    {
        #region Properties

        public string Name { get; protected set; }

        #endregion

        #region Constructor

        protected PropertyDefinition(string name)
        {
            Name = name;
        }

        #endregion

        #region IPropertyDefinition

        public abstract Type GetValueType();

        #endregion
    }
}
