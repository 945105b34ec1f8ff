/*
 * Exposes the output of one logical function as a boolean data entity, identified by a definition
 * id among that function's boolean entities. Its configuration node, activity state, device and
 * displayed identifier all come from the wrapped function and its module. PersistanceDefinition
 * lets serialization store an instance as its parent function plus that id and find it again on
 * load.
 */
namespace ch.AlraBex.Lantaria.Configuration.Serialization {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
    using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
    using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
    using ch.AlraBex.Lantaria.Configuration.Dms;
    using ch.AlraBex.Lantaria.Persistance;
    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using ch.AlraBex.Lantaria.Persistance.Definitions.Types;
    using ch.AlraBex.Lantaria.Properties;

    public class DmsLogicalFunctionBooleanEntity : DmsBooleanEntity {
        private readonly Guid _definitionId;
        private readonly DmsLogicalFunction _logicalFunction;

        public override Guid DefinitionId {
            get { return _definitionId; }
        }

        public DmsLogicalFunction LogicalFunction {
            get { return _logicalFunction; }
        }

        public override IElementDefinition ElementDefinition {
            get { return PersistanceDefinition; }
        }

        public override IConfigurationNode ConfigurationNode {
            get {
                return _logicalFunction;
            }
        }

        public override string Name {
            get {
                return Resources.DmsLogicalFunctionDataEntity_Output;
            }
        }

        /// <summary>
        /// Builds the wrapped function's path in the hardware view, then appends a slash and the
        /// same output label that Name returns.
        /// </summary>
        public override string SerializationDisplayedIdentifier {
            get {
                IEnumerable<IConfigurationNode> children;
                return $"{ConfigurationNode.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out children)}/{Resources.DmsLogicalFunctionDataEntity_Output}";
            }
        }


        public override bool IsActive {
            get {
                return ConfigurationNode.IsActive;
            }
        }

        public override IDevice Device {
            get { return _logicalFunction.Module; }
        }

        /// <summary>
        /// Leaves the function and definition id at their default values; only the other
        /// constructor sets them.
        /// </summary>
        internal DmsLogicalFunctionBooleanEntity()
            : base(Resources.DmsLogicalFunctionDataEntity_TypeName) {}

        internal DmsLogicalFunctionBooleanEntity(DmsLogicalFunction logicalFunction, Guid definitionId)
            : base(Resources.DmsLogicalFunctionDataEntity_TypeName) {
            // A null function is rejected at once, since ConfigurationNode, IsActive, Device and
            // the displayed identifier all read through it.
            if (logicalFunction == null) {
                throw new ArgumentNullException(StringTable.Get(52034));
            }
            _logicalFunction = logicalFunction;
            _definitionId = definitionId;
        }

        /// <summary>
        /// Saving records the wrapped function as parent and the definition id as key. Loading
        /// takes the first boolean entity of the provider with that id and casts it, so a missing
        /// id makes First throw InvalidOperationException and an entity of another type makes the
        /// cast throw.
        /// </summary>
        public static readonly ProvidedElementDefinition<DmsLogicalFunctionBooleanEntity, IBooleanEntityProvider, Guid> PersistanceDefinition =
            new ProvidedElementDefinition<DmsLogicalFunctionBooleanEntity, IBooleanEntityProvider, Guid>(StringTable.Get(51974),
                                                    entity => entity._logicalFunction,
                                                    (entity, node) => entity.DefinitionId,
                                                    (node, guid) => (DmsLogicalFunctionBooleanEntity) node.BooleanEntities.First(e => e.DefinitionId == guid));
    }
}
