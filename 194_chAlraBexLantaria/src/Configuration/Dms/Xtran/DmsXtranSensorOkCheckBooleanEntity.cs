/*
 * A boolean entity tied to one DmsXtran input channel, which supplies its activity, device and
 * configuration node. Its persistence definition saves the entity as its channel plus definition
 * id, and on load finds it again by matching that id among the provider's boolean entities.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Definitions.Types;
using ch.AlraBex.Lantaria.Properties;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    public class DmsXtranSensorOkCheckBooleanEntity : DmsBooleanEntity
    {
        private readonly Guid _definitionId;
        private readonly DmsXtranInputChannel _inputChannel;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;
        public override Guid DefinitionId => _definitionId;

        public DmsXtranInputChannel InputChannel => _inputChannel;
        public override IConfigurationNode ConfigurationNode => InputChannel;
        public override string Name => TypeName;
        /// <summary>
        /// The identifier is the channel's hardware hierarchy string, then "/" and the type name.
        /// </summary>
        public override string SerializationDisplayedIdentifier => InputChannel.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _, false, null, null) + "/" + TypeName;
        public override bool IsActive => InputChannel.IsActive;
        public override IDevice Device => InputChannel.Module;

        /// <summary>
        /// This constructor leaves the input channel null, so only members that don't read
        /// InputChannel, such as Name, work on such an instance.
        /// </summary>
        internal DmsXtranSensorOkCheckBooleanEntity() : base(Properties.Resources.DmsXtranSensorOkCheckBooleanEntity_TypeName) { }
        internal DmsXtranSensorOkCheckBooleanEntity(DmsXtranInputChannel inputChannel, Guid definitionId) :
            base(Properties.Resources.DmsXtranSensorOkCheckBooleanEntity_TypeName)
        {
            _inputChannel = inputChannel ?? throw new ArgumentNullException(nameof(inputChannel));
            _definitionId = definitionId;
        }

        /// <summary>
        /// When resolving, First throws if no entity has the stored id, and the cast throws if the
        /// match is another entity type.
        /// </summary>
        public static readonly ProvidedElementDefinition<DmsXtranSensorOkCheckBooleanEntity, IBooleanEntityProvider, Guid> PersistanceDefinition =
            new ProvidedElementDefinition<DmsXtranSensorOkCheckBooleanEntity, IBooleanEntityProvider, Guid>("SensorOkCheck",
                entity => entity.InputChannel,
                (entity, node) => entity.DefinitionId,
                (node, guid) => (DmsXtranSensorOkCheckBooleanEntity)node.BooleanEntities.First(e => e.DefinitionId == guid)
                );
    }
}
