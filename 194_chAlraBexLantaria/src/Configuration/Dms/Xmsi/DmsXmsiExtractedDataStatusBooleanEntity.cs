/*
 * Exposes one status bit of a scalar component fieldbus register, either Overflow or DataHealthy,
 * as a boolean entity. The constructor maps the bit to one of two fixed Guids that becomes the
 * DefinitionId. Persistence stores the register and that Guid. On load it finds the matching
 * entity among the register's BooleanEntities. Name and the serialization identifier come from the
 * bit's localized string. The device is found by walking from the register through its scalar
 * component, data entity and processing block to the module.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Definitions.Types;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    public class DmsXmsiExtractedDataStatusBooleanEntity : DmsBooleanEntity
    {
        /// <summary>
        /// Per instance rather than static because it depends on which bit the entity represents.
        /// </summary>
        private readonly Guid _definitionId;
        private readonly XmsiExtractedDataStatusBit _extractedDataStatusBit;
        private readonly IDmsScalarComponentFieldbusRegister _register;
        /// <summary>
        /// Fixed ids let a persisted reference find the same bit's entity again on the register
        /// after reloading.
        /// </summary>
        private static readonly Guid _overflowGuid = new Guid("{0E2863C5-7057-4FCD-B9F3-F3E994606F2D}");
        private static readonly Guid _datahealthyGuid = new Guid("{0BB2B1B6-3C56-4CDA-B158-6CAD6DF3FCAD}");

        /// <summary>
        /// Keyed by the register; First throws if the register exposes no entity whose DefinitionId
        /// matches the stored Guid.
        /// </summary>
        public static readonly ProvidedElementDefinition<DmsXmsiExtractedDataStatusBooleanEntity, IDmsScalarComponentFieldbusRegister, Guid>
            PersistanceDefinition =
                new ProvidedElementDefinition<DmsXmsiExtractedDataStatusBooleanEntity, IDmsScalarComponentFieldbusRegister, Guid>("DmsExtractedDataStatusBooleanEntity",
                                                                                                           entity => entity.Register,
                                                                                                           (entity, node) => entity.DefinitionId,
                                                                                                           (node, guid) =>
                                                                                                           (DmsXmsiExtractedDataStatusBooleanEntity)node.BooleanEntities.First(e => e.DefinitionId == guid));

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
            // Only the bit's name, so it is the same for every register;
            // SerializationDisplayedIdentifier adds the register path to tell them apart.
            get { return _extractedDataStatusBit.ToLocalizedString(); }
        }

        public XmsiExtractedDataStatusBit ExtractedDataStatusBit
        {
            get { return _extractedDataStatusBit; }
        }

        public override Guid DefinitionId
        {
            get { return _definitionId; }
        }

        public IDmsScalarComponentFieldbusRegister Register
        {
            get
            {
                return _register;
            }
        }

        public override bool IsActive
        {
            get { return ConfigurationNode.IsActive; }
        }

        public override string SerializationDisplayedIdentifier
        {
            get
            {
                IEnumerable<IConfigurationNode> childrenNodes;
                // Joins the register's hardware-view hierarchy string, a dot and the bit name,
                // giving "<register path>.<bit name>"; the child nodes returned through the out
                // parameter are not used.
                return ConfigurationNode.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out childrenNodes, false, null, null) + "." + _extractedDataStatusBit.ToLocalizedString();
            }
        }

        public override IConfigurationNode ConfigurationNode
        {
            get { return Register; }
        }

        public override IDevice Device
        {
            // Each link in this chain must be set, or reading Device fails.
            get { return Register.ScalarComponent.DataEntity.ProcessingBlock.Module; }
        }

        #endregion override public Properties

        #region constructors

        /// <summary>
        /// Leaves register, bit and id unset; only the other constructor fills them.
        /// </summary>
        internal DmsXmsiExtractedDataStatusBooleanEntity() : base(Properties.Resources.DmsXmsiExtractedDataStatusBooleanEntity_TypeName)
        {
        }

        internal DmsXmsiExtractedDataStatusBooleanEntity(IDmsScalarComponentFieldbusRegister register, XmsiExtractedDataStatusBit extractedDataStatusBit) : base(Properties.Resources.DmsXmsiExtractedDataStatusBooleanEntity_TypeName)
        {
            _register = register;
            // Overflow maps to _overflowGuid and DataHealthy to _datahealthyGuid. Any other value
            // throws ArgumentOutOfRangeException before the bit is stored.
            switch (extractedDataStatusBit)
            {
                case XmsiExtractedDataStatusBit.Overflow:
                    _definitionId = _overflowGuid;
                    break;
                case XmsiExtractedDataStatusBit.DataHealthy:
                    _definitionId = _datahealthyGuid;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("extractedDataStatusBit");
            }
            // Reached only for one of the two supported bits.
            _extractedDataStatusBit = extractedDataStatusBit;
        }

        #endregion constructors
    }
}
