using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
    /// <summary>
    /// The methods a constant entity provides.
    /// </summary>
    public interface IDmsConstantEntity : IConfigurationSerializationReferenceable, IProvidedObject
    {
        /// <summary>
        /// Gets the definition id.
        /// </summary>
        /// <value>
        /// The definition id.
        /// </value>
        Guid DefinitionId { get; }

        /// <summary>
        /// Gets the provider for this constants entity.
        /// </summary>
        /// <value>
        /// The provider for this constant entity.
        /// </value>
        new IDmsConstantEntityProvider Provider { get; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name of the constant.
        /// </value>
        string Name { get; }

        /// <summary>
        /// Gets the type name of the constant.
        /// </summary>
        string TypeName { get; }

        /// <summary>
        /// Gets a value indicating whether this entity is active.
        /// </summary>
        /// <value>
        /// If this entity is in active use.
        /// </value>
        bool IsActive { get; }

        /// <summary>
        /// Gets the module for this constant.
        /// </summary>
        /// <value>
        /// The module.
        /// </value>
        DmsModule Module { get; }

        /// <summary>
        /// Gets the rectifier for this constant.
        /// </summary>
        Rectifier Rectifier { get; }

        /// <summary>
        /// Gets the physical quantity.
        /// </summary>
        /// <value>
        /// The physical quantity.
        /// </value>
        PhysicalQuantity PhysicalQuantity { get; }
    }
}
