/*
 * Serves as the abstract base for processing blocks that also act as machinery points. It persists
 * a point name that falls back to the block's Name when unset. It keeps a two-way link between the
 * block and a machinery node's Points collection. The parent it reports depends on the view: the
 * machinery view defers to the base class, and every other view returns the device.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Generic
{
	public abstract class GenericProcessingBlock : ProcessingBlock, IPoint
	{
		/// <summary>
		/// This backing field is changed only through AssociatedMachineryNode, whose setter keeps
		/// the node's Points in step.
		/// </summary>
		private MachineryConfigurationNode _associatedMachineryNode;
		private string _pointName;

		#region Properties

		#region Persistance Definition
		public static readonly PersistedElementDefinition<GenericProcessingBlock> PersistanceDefinition =
			new PersistedElementDefinition<GenericProcessingBlock>("GenericProcessingBlock",
				new ObjectDefinition<GenericProcessingBlock, string>(
					"PointName",
					processingBlock => processingBlock.PointName,
					(processingBlock, s) => processingBlock.PointName = s,
					true),
				ProcessingBlock.PersistanceDefinition);
		#endregion

		protected override ConfigurationNodeType NodeType
		{
			get { return GenericConfigurationNodeTypeProvider.GenericProcessingBlock; }
		}

		public override IElementDefinition ElementDefinition
		{
			get { return PersistanceDefinition; }
		}

		/// <summary>
		/// Gets the <see cref="GenericDevice"/> to which this <see cref="GenericProcessingBlock"/> is plugged to
		/// </summary>
		[DependsOnProperty("Parent")]
		public GenericDevice Device
		{
			// Read from the property store under the key "Device"; it can be null, which
			// GetParents checks.
			get { return GetValue<GenericDevice>("Device"); }
		}

		public string PointName
		{
			get
			{
				// A null or empty name is replaced by Name on first read and cached. If Name is
				// "A" at that read and later becomes "B", PointName still returns "A".
				if (string.IsNullOrEmpty(this._pointName))
				{
					this._pointName = this.Name;
				}
				return _pointName;
			}
			set { _pointName = value; }
		}

		public MachineryConfigurationNode AssociatedMachineryNode
		{
			get
			{
				return _associatedMachineryNode;
			}
			set
			{
				// Assigning the same node does nothing. Otherwise the block leaves the old node's
				// Points and joins the new one's, and the Contains checks prevent duplicate
				// entries. Assigning null only detaches.
				if (_associatedMachineryNode != value)
				{
					if (_associatedMachineryNode != null && _associatedMachineryNode.Points.Contains(this))
					{
						_associatedMachineryNode.Points.Remove(this);
					}

					_associatedMachineryNode = value;

					if (value != null && !value.Points.Contains(this))
					{
						value.Points.Add(this);
					}
				}
			}
		}

		public abstract PointType PointType { get; }
        #endregion Properties

        #region Construction and destruction

		protected GenericProcessingBlock()
		{
		}

        protected GenericProcessingBlock(Guid id)
			:base(id)
		{
		}

        #endregion

        #region Methods

		bool IPoint.CanBeAssociated(MachineryConfigurationNode configurationNode)
		{
			// Every machinery node is accepted.
			return true;
		}
		protected override void GetParents(List<IConfigurationNode> parents)
		{
			// An unplugged block with no Device reports no parents.
			if (Device != null)
			{
				parents.Add(Device);
			}
		}

		public override IConfigurationNode GetParent(ConfigurationView view)
		{
			// Outside the Machinery view this returns Device, which may be null.
			return view.Equals(ConfigurationView.Machinery) ? base.GetParent(view) : this.Device;
		}

		Dictionary<Guid, TEntity> IPoint.GetEntities<TEntity>()
		{
			return base.GetEntities<TEntity>();
		}
        #endregion Methods
    }
}
