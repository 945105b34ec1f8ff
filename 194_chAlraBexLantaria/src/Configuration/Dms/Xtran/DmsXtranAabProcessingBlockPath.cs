/*
 * Abstract configuration node that hangs under a DmsXtranAabProcessingBlock and reads its point,
 * quantity and default display range from that block's input channel. The block is looked up by
 * property name and also serves as the node's only parent, in every view. Persistence adds no
 * properties of its own and chains to the ConfigurationNode definition.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Dms;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria;
using System.Linq;
using System;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    public abstract class DmsXtranAabProcessingBlockPath : ConfigurationNode
    {
        #region Public Fields

        #region Persistance

        /// <summary>
        /// The empty property array means only the properties inherited through
        /// ConfigurationNode.PersistanceDefinition are persisted for this type.
        /// </summary>
        public static readonly PersistedElementDefinition<DmsXtranAabProcessingBlockPath> PersistanceDefinition = new PersistedElementDefinition<DmsXtranAabProcessingBlockPath>("DmsXtranAabProcessingBlockPath", new IPropertyDefinition<DmsXtranAabProcessingBlockPath>[0], ConfigurationNode.PersistanceDefinition, null);

        #endregion

        #endregion

        #region Protected Constructors
        protected DmsXtranAabProcessingBlockPath()
        {
        }
        protected DmsXtranAabProcessingBlockPath(Guid id)
            : base(id)
        {
        }
        #endregion Protected Constructors

        #region Public Properties

        /// <summary>
        /// The block's input channel itself is returned as the point; null when there is no block
        /// or no channel.
        /// </summary>
        protected IPoint Point
        {
            get
            {
                return (ProcessingBlock?.InputChannel);
            }
        }

        protected PhysicalQuantity PhysicalQuantity
        {
            get
            {
                return ProcessingBlock?.InputChannel?.PhysicalQuantity;
            }
        }

        /// <summary>
        /// The default display maximum is the channel's maximum measurement range value, or null if
        /// the block or channel is missing.
        /// </summary>
        protected PhysicalValue DefaultMaxFullDisplayValue
        {
            get
            {
                return ProcessingBlock?.InputChannel?.MaxMeasurementRangeValue;
            }
        }

        /// <summary>
        /// Counterpart of the maximum, taken from the channel's minimum measurement range value.
        /// </summary>
        protected PhysicalValue DefaultMinFullDisplayValue
        {
            get
            {
                return ProcessingBlock?.InputChannel?.MinMeasurementRangeValue;
            }
        }

        /// <summary>
        ///     Name of this node
        /// </summary>
        public override string Name
        {
            get
            {
                // Each subclass is named after its node type, so the setter below discards any
                // assigned value.
                return NodeType.Name;
            }
            set
            {
                // read-only: Path type names are not user-modifiable
            }
        }


        /// <inheritdoc />
        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        ///     The description.
        /// </value>
        public override string Description
        {
            get
            {
                // The description is always empty, and assignments are ignored.
                return string.Empty;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets the processing block.
        /// </summary>
        /// <value>
        /// The processing block.
        /// </value>
        [Lantaria.DependsOnProperty("Parent")]
        public DmsXtranAabProcessingBlock ProcessingBlock
        {
            get
            {
                // Read by property name; the attribute above ties this value to Parent.
                return GetValue<DmsXtranAabProcessingBlock>(nameof(ProcessingBlock));
            }
        }

        #endregion Public Properties

        #region Public Methods

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // The params array is copied to a list and searched for the DMS device type, so an
            // empty argument list yields false.
            return new List<DeviceType>(devices).Contains(DmsGlobalProvider.DeviceType);
        }

        #endregion Public Methods

        #region ConfigurationNode

        protected override void GetParents(List<IConfigurationNode> parents)
        {
            // A node with no block contributes no parents rather than adding null.
            if (ProcessingBlock != null)
            {
                parents.Add(ProcessingBlock);
            }
        }

        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            // The view is not consulted: every view gets the same block, which may be null.
            return ProcessingBlock;
        }

        #endregion
    }
}
