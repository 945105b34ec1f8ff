/*
 * Boolean entity that wraps a DmsXmsiBooleanConstant and takes its name, active state and device
 * from that constant. Persistence does not store the entity itself: it records the owning constant
 * and a fixed definition id. On load it resolves the entity by searching the constant's
 * BooleanEntities for the entity with that id.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Definitions.Types;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    public class DmsXmsiConstantBooleanEntity : DmsBooleanEntity
    {
        /// <summary>
        /// One fixed id is shared by all instances, which works because each constant exposes
        /// exactly one entity of this type.
        /// </summary>
        private static readonly Guid _definitionId = new Guid("{4FEC97D3-2C66-49D2-B8D5-9B34D611392A}");
        private readonly DmsXmsiBooleanConstant _constant;

        /// <summary>
        /// On load, First throws if the constant has no entity with the stored id; the constant's
        /// Initialize ensures there always is one.
        /// </summary>
        public static readonly ProvidedElementDefinition<DmsXmsiConstantBooleanEntity, DmsXmsiBooleanConstant, Guid> PersistanceDefinition =
            new ProvidedElementDefinition<DmsXmsiConstantBooleanEntity, DmsXmsiBooleanConstant, Guid>("DmsXmsiConstantBooleanEntity",
                                                                                                       entity => entity._constant,
                                                                                                       (entity, node) => entity.DefinitionId,
                                                                                                       (node, guid) =>
                                                                                                       (DmsXmsiConstantBooleanEntity)node.BooleanEntities.First(e => e.DefinitionId == guid));

        #region override public Properties

        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

        public override string Name
        {
            get { return ConfigurationNode.Name; }
        }

        public override bool IsActive
        {
            get { return ConfigurationNode.IsActive; }
        }

        public override string SerializationDisplayedIdentifier
        {
            // There is no serialization identifier for this entity; any read throws.
            get { throw new NotSupportedException(); }
        }

        public override Guid DefinitionId
        {
            get { return _definitionId; }
        }

        public override IConfigurationNode ConfigurationNode
        {
            get { return _constant; }
        }

        public DmsXmsiBooleanConstant Constant
        {
            get { return _constant; }
        }

        public override IDevice Device
        {
            // The device is the constant's module, so a constant without a parent module has no
            // device.
            get { return _constant.Module; }
        }

        #endregion override public Properties

        #region constructors

        /// <summary>
        /// Leaves the constant unset; the members that delegate to the constant need the other
        /// constructor.
        /// </summary>
        internal DmsXmsiConstantBooleanEntity() : base(Properties.Resources.DmsXmsiConstantBooleanEntity_TypeName)
        {
        }

        /// <summary>
        /// Stores the back-reference; DmsXmsiBooleanConstant.Initialize calls this with the owning
        /// constant.
        /// </summary>
        internal DmsXmsiConstantBooleanEntity(DmsXmsiBooleanConstant configurationNode) : base(Properties.Resources.DmsXmsiConstantBooleanEntity_TypeName)
        {
            _constant = configurationNode;
        }

        #endregion constructors
    }
}
