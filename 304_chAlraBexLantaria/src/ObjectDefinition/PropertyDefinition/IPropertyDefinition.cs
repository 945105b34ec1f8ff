using System;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition
{
    /// <summary>
    /// Definition that applies to a class T
    /// </summary>
    /// <typeparam name="T">Type which owns the property</typeparam>
    public interface IPropertyDefinition<in T>  : IPropertyDefinition where T : IDefinedObject
    {
    }

    /// <summary>
    /// Dynamic Interface describing a property and how to treat it on reading / writing.
    /// </summary>
    public partial interface IPropertyDefinition
    {
        #region Methods

        /// <summary>
        /// Return the type of the property
        /// </summary>
        /// <returns>The type of the property</returns>
        Type GetValueType();
        #endregion

        #region Properties

        /// <summary>
        /// Unique per element; PersistedElementDefinition merges inherited definitions by this
        /// name.
        /// </summary>
        string Name { get; }

        #endregion
    }
}
