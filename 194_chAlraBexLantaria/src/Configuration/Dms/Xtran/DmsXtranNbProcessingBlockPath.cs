/*
 * Abstract base for configuration nodes that hang under an Xtran Nb processing block and take
 * their context from that parent. The parent is read from the stored "Parent" value, and the
 * protected helpers pull the point, physical quantity and measurement range from its input
 * channel. Name and description are fixed, and parent lookups resolve to the same block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Dms;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    public abstract class DmsXtranNbProcessingBlockPath : ConfigurationNode
    {
        /// <summary>
        /// Persisted under "XtranNbProcessingBlockPath" with no properties of its own, chaining to
        /// the base node definition.
        /// </summary>
        public static readonly PersistedElementDefinition<DmsXtranNbProcessingBlockPath> PersistanceDefinition =
            new PersistedElementDefinition<DmsXtranNbProcessingBlockPath>("XtranNbProcessingBlockPath",
                                                                                new IPropertyDefinition<DmsXtranNbProcessingBlockPath>[0],
                                                                                ConfigurationNode.PersistanceDefinition,
                                                                                null);
				
        /// <summary>
        /// Each helper here yields null when there is no parent block or it has no input channel.
        /// </summary>
        protected Common.Configuration.Machinery.IPoint Point => ProcessingBlock?.InputChannel;
        protected PhysicalQuantity PhysicalQuantity => ProcessingBlock?.InputChannel?.PhysicalQuantity;
        protected PhysicalValue DefaultMaxFullDisplayValue => ProcessingBlock?.InputChannel?.MaxMeasurementRangeValue;
        protected PhysicalValue DefaultMinFullDisplayValue => ProcessingBlock?.InputChannel?.MinMeasurementRangeValue;

        /// <summary>
        /// The name always mirrors the node type's name, and assignments are silently ignored.
        /// </summary>
        public override string Name { get { return NodeType.Name; } set { } }

        public override string Description { get { return string.Empty; } set { } }

        [DependsOnProperty("Parent")]
        public DmsXtranNbProcessingBlock ProcessingBlock
        {
            get { return GetValue<DmsXtranNbProcessingBlock>("Parent"); }
        }

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        protected DmsXtranNbProcessingBlockPath()
        {
        }

        protected DmsXtranNbProcessingBlockPath(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// True only if the Dms global device type is among the given devices, so an empty array
        /// gives false.
        /// </summary>
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            return (new List<DeviceType>(devices).Contains(DmsGlobalProvider.DeviceType));
        }

        /// <summary>
        /// A node with no parent block adds nothing, leaving the list unchanged.
        /// </summary>
        protected override void GetParents(List<IConfigurationNode> parents)
        {
            if (ProcessingBlock != null)
            {
                parents.Add(ProcessingBlock);
            }
        }

        /// <summary>
        /// The view is ignored, and the result is null when no parent block is set.
        /// </summary>
        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            return ProcessingBlock;
        }
    }
}
