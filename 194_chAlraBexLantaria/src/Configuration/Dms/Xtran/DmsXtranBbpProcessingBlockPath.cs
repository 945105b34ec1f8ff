/*
 * An abstract configuration node that hangs under a processing block and exposes values taken from
 * that block's input channel: the physical quantity and the default min and max display values.
 * Each of these returns null when the block or its channel is missing. The node's only parent is
 * ProcessingBlock. Name and Description are fixed, and setting them has no effect.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Dms;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
	public abstract class DmsXtranBbpProcessingBlockPath : ConfigurationNode
	{
		/// <summary>
		/// The persisted definition adds no properties of its own and chains to the base
		/// ConfigurationNode definition.
		/// </summary>
		public static readonly PersistedElementDefinition<DmsXtranBbpProcessingBlockPath> PersistanceDefinition = new PersistedElementDefinition<DmsXtranBbpProcessingBlockPath>("DmsXtranBbpProcessingBlockPath", new IPropertyDefinition<DmsXtranBbpProcessingBlockPath>[0], ConfigurationNode.PersistanceDefinition, null);

		protected IPoint Point
		{
			get
			{
				return this.ProcessingBlock.DoIfNotNull((DmsXtranBbpProcessingBlock pb) => pb.InputChannel, null);
			}
		}

		public override string Name
		{
			get
			{
				// The name always follows the concrete node type, so the empty setter discards any
				// assignment.
				return NodeType.Name;
			}
			set
			{
			}
		}

		public override string Description
		{
			get
			{
				return string.Empty;
			}
			set
			{
			}
		}

		public PhysicalQuantity PhysicalQuantity
		{
			get
			{
				DmsXtranBbpProcessingBlock processingBlock = this.ProcessingBlock;
				if (processingBlock == null)
				{
					return null;
				}
				DmsXtranDynamicInputChannel inputChannel = processingBlock.InputChannel;
				if (inputChannel == null)
				{
					return null;
				}
				return inputChannel.PhysicalQuantity;
			}
		}

		/// <summary>
		/// The default upper display bound is the channel's maximum measurement range value, and
		/// the lower bound below is its minimum.
		/// </summary>
		public PhysicalValue DefaultMaxFullDisplayValue
		{
			get
			{
				DmsXtranBbpProcessingBlock processingBlock = this.ProcessingBlock;
				if (processingBlock == null)
				{
					return null;
				}
				DmsXtranDynamicInputChannel inputChannel = processingBlock.InputChannel;
				if (inputChannel == null)
				{
					return null;
				}
				return inputChannel.MaxMeasurementRangeValue;
			}
		}

		public PhysicalValue DefaultMinFullDisplayValue
		{
			get
			{
				DmsXtranBbpProcessingBlock processingBlock = this.ProcessingBlock;
				if (processingBlock == null)
				{
					return null;
				}
				DmsXtranDynamicInputChannel inputChannel = processingBlock.InputChannel;
				if (inputChannel == null)
				{
					return null;
				}
				return inputChannel.MinMeasurementRangeValue;
			}
		}

		[DependsOnProperty("Parent")]
		public DmsXtranBbpProcessingBlock ProcessingBlock
		{
			get
			{
				// This is fetched from the base node's value store under the "ProcessingBlock"
				// key, not from a field.
				return base.GetValue<DmsXtranBbpProcessingBlock>("ProcessingBlock");
			}
		}

		public override IElementDefinition ElementDefinition
		{
			get
			{
				return DmsXtranBbpProcessingBlockPath.PersistanceDefinition;
			}
		}

		protected DmsXtranBbpProcessingBlockPath()
		{
		}

		protected DmsXtranBbpProcessingBlockPath(Guid id) : base(id)
		{
		}

		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			// This returns true only when the DMS device type is among the arguments, so an empty
			// array gives false.
			return new List<DeviceType>(devices).Contains(DmsGlobalProvider.DeviceType);
		}

		protected override void GetParents(List<IConfigurationNode> parents)
		{
			if (this.ProcessingBlock != null)
			{
				// Without a block, the list is left unchanged and the node reports no parents.
				parents.Add(this.ProcessingBlock);
			}
		}

		public override IConfigurationNode GetParent(ConfigurationView view)
		{
			// The view is ignored, so every view sees the same parent.
			return this.ProcessingBlock;
		}
	}
}
