/*
 * Abstract base for a configuration entity with an active flag that can be referenced during
 * configuration serialization. Subclasses supply every member except TypeName, which is fixed at
 * construction.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
    public abstract class BooleanEntity : IBooleanEntity, IConfigurationSerializationReferenceable
    {
        /// <summary>
        /// Leaves TypeName null.
        /// </summary>
        protected BooleanEntity() { }

        /// <summary>
        /// TypeName has no setter, so this constructor is the only place it gets a value.
        /// </summary>
        protected BooleanEntity(string typeName)
        {
            TypeName = typeName;
        }

        /// <summary>
        /// Each subclass returns its own persistence definition here.
        /// </summary>
        public abstract IElementDefinition ElementDefinition { get; }

        /// <inheritdoc />
        public abstract System.Guid DefinitionId { get; }

        /// <inheritdoc />
        public abstract IConfigurationNode ConfigurationNode { get; }

        /// <inheritdoc />
        public abstract IDevice Device { get; }

        /// <inheritdoc />
        public abstract string Name { get; }

        /// <inheritdoc />
        public abstract bool IsActive { get; }

        /// <inheritdoc />
        public string TypeName { get; }

        /// <inheritdoc />
        public abstract string SerializationDisplayedIdentifier { get; }
    }
}
