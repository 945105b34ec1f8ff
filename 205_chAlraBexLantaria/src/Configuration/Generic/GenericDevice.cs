using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.PowerConsumption;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Generic
{
	/// <summary>
	/// Generic hardware device.
	/// </summary>
	public class GenericDevice
		: HardwareDevice
	{
		#region Properties

		#region Persistance Definition

		/// <summary>
		/// Stored under the element name "GenericDevice" and extends the base hardware device
		/// definition. Processing blocks are persisted as a collection whose add and remove go
		/// straight to the ProcessingBlocks list, and new instances are rebuilt through the Guid
		/// constructor.
		/// </summary>
		public static readonly PersistedElementDefinition<GenericDevice> PersistanceDefinition = new PersistedElementDefinition<GenericDevice>("GenericDevice",
			new CollectionDefinition<GenericDevice, GenericProcessingBlock>(
					"ProcessingBlocks", 
				device => device.ProcessingBlocks, 
				(device, processingBlock) => device.ProcessingBlocks.Add(processingBlock), 
				(device, processingBlock) => device.ProcessingBlocks.Remove(processingBlock), 
				true),
			id => new GenericDevice(id),
			HardwareDevice.PersistanceDefinition);

		#endregion

		protected override ConfigurationNodeType NodeType
		{
			get { return GenericConfigurationNodeTypeProvider.GenericDevice; }
		}

		public override IElementDefinition ElementDefinition
		{
			get { return PersistanceDefinition; }
		}

		/// <summary>
		/// A generic device has no sub-devices, so this always yields an empty sequence.
		/// </summary>
		public override IEnumerable<IDevice> Devices
		{
			get { return Enumerable.Empty<IDevice>(); }
		}

		/// <summary>
		/// Processing blocks that the device is comprised of.
		/// </summary>
		public ItemCollection<GenericProcessingBlock> ProcessingBlocks
		{
			get { return GetValue<ItemCollection<GenericProcessingBlock>>("ProcessingBlocks"); }
			set { SetValue(value, "ProcessingBlocks"); }
		}

		/// <summary>
		/// Total number of dynamic channel, across all processing blocks, including not powered inputs.
		/// </summary>
		public override int TotalNumberOfDynamicInput { get; }

		/// <summary>
		/// Total number of powered dynamic channel, across all processing blocks.
		/// </summary>
		public override int TotalNumberOfPoweredDynamicInput { get; }

		/// <summary>
		/// Total number of DC channels, across all processing blocks, including not powered inputs.
		/// </summary>
		public override int TotalNumberOfDcInput { get; }

		/// <summary>
		/// Total number of powered DC channel, across all processing blocks.
		/// </summary>
		public override int TotalNumberOfPoweredDcInput { get; }

		/// <summary>
		/// Total number of Tacho channels, across all processing blocks, including not powered inputs.
		/// </summary>
		public override int TotalNumberOfTachoInput { get; }

		/// <summary>
		/// Total number of powered Tacho channel, across all processing blocks.
		/// </summary>
		public override int TotalNumberOfPoweredTachoInput { get; }

		/// <summary>
		/// Total number of relay boards outputs, across all processing blocks.
		/// </summary>
		public override int TotalNumberOfRelays { get; }

		/// <summary>
		/// Total number of analog outputs boards.
		/// </summary>
		public override int TotalNumberOfDcOutputs { get; }

		/// <summary>
		/// Gets the current generation per PSU.
		/// </summary>
		public override CurrentConsumption CurrentGenerationPerPsu { get; } = new CurrentConsumption();

		/// <summary>
		/// Empty array: no per-PSU efficiency values are reported for a generic device.
		/// </summary>
		public override float[] PowerEfficiencyPerPsu { get; } = new float[0];

		public override CurrentConsumption CurrentDeviceConsumption { get; } = new CurrentConsumption();

		/// <summary>
		/// Gets the system identifier of the physical device represented by this configuration node.
		/// </summary>
		public override Lantaria.SystemType SystemIdentifier { get; } = Lantaria.Generic.GenericPackageGlobalProvider.SystemType;

		#endregion Properties

		#region Construction and destruction

		/// <summary>
		/// Default construction for a generic device
		/// </summary>
		public GenericDevice()
		{
			// Both constructors must create the collection, or ProcessingBlocks would return null
			// and enumeration would throw.
			this.Initialize();
		}

		/// <summary>
		/// Creates a new instance of <see cref="GenericDevice"/> with the specified <see cref="System.Guid"/>.
		/// </summary>
		/// <param name="id"/>
			public GenericDevice(Guid id)
			: base(id)
		{
			this.Initialize();
		}

		#endregion
		#region Methods

		/// <summary>
		/// Collects entities from every processing block into the shared dictionary; each block
		/// decides how duplicate ids are handled.
		/// </summary>
		public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
		{
			foreach (GenericProcessingBlock processingBlock in this.ProcessingBlocks)
			{
				processingBlock.GetEntities(entities);
			}
		}

		/// <summary>
		/// Base children come first, followed by the processing blocks in collection order.
		/// </summary>
		protected override void GetChildren(List<IConfigurationNode> children)
		{
			base.GetChildren(children);
			children.AddRange(this.ProcessingBlocks);
		}

		public override void GetProcessingBlocks<TProcessingBlock>(List<TProcessingBlock> list, Func<TProcessingBlock, bool> filter)
		{
			// A null filter adds every block of the requested type; otherwise only blocks that
			// pass the filter are added.
			list.AddRange(filter == null ? this.ProcessingBlocks.OfType<TProcessingBlock>() : this.ProcessingBlocks.OfType<TProcessingBlock>().Where(filter));
		}

		private void Initialize()
		{
			this.ProcessingBlocks = new ItemCollection<GenericProcessingBlock>();
		}

		#endregion Methods
	}
}
