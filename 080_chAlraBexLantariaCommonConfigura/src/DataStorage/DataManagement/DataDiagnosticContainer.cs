using System;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement
{
    /// <summary>
    /// Common base for data diagnostic nodes; it adds no persisted properties of its own and only
    /// chains to the ConfigurationNode definition.
    /// </summary>
    public  abstract class DataDiagnosticContainer : ConfigurationNode
    {
        /// <summary>
        /// Definitions for persistence of <see cref="DataDiagnosticContainer"/> instances.
        /// </summary>
        public static readonly PersistedElementDefinition<DataDiagnosticContainer> PersistanceDefinition =
            new PersistedElementDefinition<DataDiagnosticContainer>("DataDiagnosticContainer",
                new IPropertyDefinition<DataDiagnosticContainer>[]
                {  }, persistedElementDefinition: ConfigurationNode.PersistanceDefinition);

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Gets the parent of this node as a <see cref="DataDiagnosticContainer"/>.
        /// </summary>
        /// <value>A reference to the <see cref="DataDiagnosticContainer" />.</value>
        [DependsOnProperty(nameof(Parent))]
        public DataDiagnosticContainer DataDiagnosticContainerParent => GetValue<DataDiagnosticContainer>();

        /// <summary>
        /// Initializes a new instance of the <see cref="DataDiagnosticContainer"/> class.
        /// </summary>
        public DataDiagnosticContainer()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="DataDiagnosticContainer"/> class.
        /// </summary>
        public DataDiagnosticContainer(Guid id) : base(id)
        {
        }
    }
}
