using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Definitions.Types;

namespace ch.AlraBex.Lantaria.Configuration.Dms.ComposedEntity
{
    /// <summary>
    /// A class representing a composed entity for DMS.
    /// </summary>
    public class ComposedEntity : DmsBooleanEntity
    {
        #region Constructors

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="dmsInputChannel">The DMS input channel.</param>
        internal ComposedEntity(IDmsInputChannel dmsInputChannel)
        {
            // Leaves Module null and DefinitionId empty, so members that read Module throw when
            // this instance is used.
            DmsInputChannel = dmsInputChannel;
        }

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="module">The parent module (must not be null).</param>
        /// <param name="dsi">The DSI (may be null).</param>
        /// <param name="definitionId">The guid of the def that identify the entity.</param>
        internal ComposedEntity(DmsModule module, Dsi dsi, Guid definitionId, IDmsInputChannel dmsInputChannel)
        {
            // Only the module is checked; the input channel is stored as given, and Name and
            // SerializationDisplayedIdentifier read from it.
            Module = module ?? throw new ArgumentNullException(nameof(module));
            DefinitionId = definitionId;
            DmsInputChannel = dmsInputChannel;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Gets the <see cref="IElementDefinition" /> of the instance of
        /// the type that holds the object.
        /// </summary>
        /// <value>
        /// The element definition.
        /// </value>
        public override IElementDefinition ElementDefinition
        {
            // Persistence resolves the entity through the static definition below, not per
            // instance.
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// Gets the ID that uniquely identifies the entity in a module.
        /// </summary>
        /// <value>
        /// The definition ID.
        /// </value>
        /// <remarks>
        /// <para>
        /// The <see cref="DefinitionId"/> is guaranteed to be unique amongst all
        /// input, output, boolean and HAI entities of a module instance.
        /// </para>
        /// <para>
        /// No such guarantee exists for microboards, input/output channels or placeholders.
        /// </para>
        /// </remarks>
        public override Guid DefinitionId { get; }

        /// <summary>
        /// Module that owns entity.
        /// </summary>
        public DmsModule Module { get; }

        /// <summary>
        /// Gets the configuration node.
        /// </summary>
        /// <value>
        /// The configuration node.
        /// </value>
        public override IConfigurationNode ConfigurationNode => Module;

        /// <summary>
        /// Gets the input channel.
        /// </summary>
        /// <value>
        /// The input channel.
        /// </value>
        public IDmsInputChannel DmsInputChannel { get; }
        /// <summary>
        /// Gets the name of the entity.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public override string Name => DmsInputChannel.Name;

        /// <summary>
        /// Gets the serialization displayed identifier.
        /// </summary>
        /// <value>
        /// The serialization displayed identifier.
        /// </value>
        public override string SerializationDisplayedIdentifier => Module.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _, false, null, null) + ConfigurationNodeExtension.HIERARCHY_SEPARATOR + DmsInputChannel.Name;

        /// <summary>
        /// Gets a value indicating whether the device is active.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is active; otherwise, <c>false</c>.
        /// </value>
        public override bool IsActive => Module.IsActive;

        /// <summary>
        /// The owning module serves as device, configuration node and source of the active state,
        /// so deactivating the module deactivates the entity.
        /// </summary>
        public override IDevice Device => Module;

        #endregion Public Properties

        #region Properties

        /// <summary>
        /// The element definition.
        /// </summary>
        public static readonly ProvidedElementDefinition<ComposedEntity, DmsModule, Guid> PersistanceDefinition =
            new(
                nameof(ComposedEntity),
                static entity => entity.Module,
                static (entity, _) => entity.DefinitionId,
                static (node, guid) => (ComposedEntity)node.BooleanEntities.First(e => e.DefinitionId == guid)
            );

        #endregion Properties
    }
}
