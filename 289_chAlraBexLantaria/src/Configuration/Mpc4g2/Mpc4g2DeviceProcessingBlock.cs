using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	/// <summary>
	/// Represents a MPC4-G2 device's processing block or a DMC 2 channel.
	/// </summary>
	public abstract class Mpc4g2DeviceProcessingBlock : Mpc4g2SingleProcessingBlock, IMpc4g2StaticDataEntityOwner
	{
		#region Attributes

		private string _name;
		private readonly Dictionary<Guid, Mpc4g2DeviceScalarDataEntity> _dataEntities;

		#endregion

		#region Persistance Definition - Static

		public static readonly PersistedElementDefinition<Mpc4g2DeviceProcessingBlock>
			PersistanceDefinition =
				new PersistedElementDefinition<Mpc4g2DeviceProcessingBlock>(
					"Mpc4G2DeviceSingleProcessingBlock",
					new IPropertyDefinition<Mpc4g2DeviceProcessingBlock>[] { },
					Mpc4g2SingleProcessingBlock.PersistanceDefinition);

		#endregion

		#region Properties

		protected abstract Guid ResourceId { get; }

		internal abstract PhysicalQuantity GetDataEntityPhysicalQuantity(Mpc4g2DeviceScalarDataEntity entity);

		internal abstract PhysicalValue GetMaxFullDisplayValue(Mpc4g2DeviceScalarDataEntity dataEntity);

		internal abstract PhysicalValue GetMinFullDisplayValue(Mpc4g2DeviceScalarDataEntity dataEntity);

		public abstract PhysicalQuantity GetDefaultPhysicalQuantity(ScalarComponentDimension dimension, IMpc4g2StaticDataEntity dataEntity);

		/// <summary>
		/// Every read builds a new read-only wrapper over the live dictionary. Changes made through
		/// SetDataEntity are visible, but callers cannot edit it.
		/// </summary>
		protected ReadOnlyDictionary<Guid, Mpc4g2DeviceScalarDataEntity> DataEntities { get { return new ReadOnlyDictionary<Guid, Mpc4g2DeviceScalarDataEntity>(_dataEntities); } }
		
		#endregion

		#region Constructor

		protected Mpc4g2DeviceProcessingBlock()
		{
			_dataEntities = new Dictionary<Guid, Mpc4g2DeviceScalarDataEntity>();
		}

		protected Mpc4g2DeviceProcessingBlock(Guid id) : base(id)
		{
			_dataEntities = new Dictionary<Guid, Mpc4g2DeviceScalarDataEntity>();
		}

		#endregion

		#region Name - Virtual

		/// <summary>
		/// Gets the name of the <see cref="Mpc4g2DeviceProcessingBlock"/>. This is a system name taken from the resources.
		/// </summary>
		/// <value>
		/// The name of the <see cref="Mpc4g2DeviceProcessingBlock"/>.
		/// </value>
		public override string Name
		{
			get
			{
				// The resource name is cached once it is non-empty. An empty lookup is retried on
				// every read.
				if (string.IsNullOrEmpty(_name))
				{
					_name = GetSystemNodeResourceString(ResourceId, "Name");
				}
				return _name;
			}
			// The setter ignores assignments because the name always comes from the resources.
			set
			{
			}
		}

		#endregion

		#region Description - Virtual

		public override string Description
		{
			get { return GetSystemNodeResourceString(ResourceId, "Description"); }
			// The description is read from the resources on every access and is never cached.
			// Assignments are ignored.
			set { }
		}

		#endregion

		#region Check State - Virtual

		/// <summary>
		/// Gets the check state of the <see cref="Mpc4g2DeviceProcessingBlock"/>.
		/// As a system element which doesn't accept custom input, the channel is always valid by definition.
		/// </summary>
		/// <value>The check state of the <see cref="Mpc4g2DeviceProcessingBlock"/>.
		/// <para>It is always set to <see cref="CheckState.Checked"/>.</para>
		/// </value>
		public override CheckState CheckState => CheckState.Checked;

		#endregion

		#region Channel

		/// <summary>
		/// A device block is owned by the device, not by a channel, so any access to Channel
		/// throws.
		/// </summary>
		public override Mpc4g2Channel Channel => throw new NotSupportedException();

		#endregion

		#region Device

		[DependsOnProperty("Parent")]
		public override Mpc4g2Device Device
		{
			get { return Parent as Mpc4g2Device; }
		}

		#endregion

		#region Element Definition

		public override IElementDefinition ElementDefinition { get { return PersistanceDefinition; } }

		#endregion

		#region Disabled

		/// <summary>
		/// Gets or sets a value indicating whether this instance is disabled.
		/// The <see cref="Mpc4g2DeviceProcessingBlock"/> cannot be disabled.
		/// </summary>
		/// <value>
		/// Always returns <c>false</c>
		/// </value>
		public override bool IsDisabled
		{
			get { return false; }
			// ReSharper disable once ValueParameterNotUsed
			set { }
		}

		#endregion
		
		#region Activation State - Virtual

		/// <summary>
		/// IsDisabled is always false, so only Parent affects the result.
		/// </summary>
		public override ActivationState ActivationState => DetermineActivationState(IsDisabled, Parent);

		#endregion

		public override SignalCoupling Coupling => SignalCoupling.Ac;

		#region IDataEntityOwner implementation

		IInputChannel IInputChannelOwner.InputChannel => InputChannel;

		/// <summary>
		/// Gets the <see cref="Mpc4g2ProcessingBlock"/> that implements this interface.
		/// </summary>
		/// <value>
		/// The processing block.
		/// </value>
		// ReSharper disable once RedundantNameQualifier
		global::ch.AlraBex.Lantaria.Common.Configuration.Hardware.ProcessingBlock IDataEntityOwner.ProcessingBlock => ProcessingBlock;

		/// <summary>
		/// Gets the <see cref="Mpc4g2ProcessingBlock"/> that implements this interface.
		/// </summary>
		/// <value>
		/// The processing block.
		/// </value>
		public Mpc4g2ProcessingBlock ProcessingBlock => this;

		/// <summary>
		/// This aggregation must be kept in step with _dataEntities. Only SetDataEntity and
		/// InitializeDataEntities change both.
		/// </summary>
		ObservableCollectionsAggregation<IDataEntity> IDataEntityOwner.DataEntities { get { return _dataEntitiesAggregation; }}
		private readonly ObservableCollectionsAggregation<IDataEntity> _dataEntitiesAggregation = new ObservableCollectionsAggregation<IDataEntity>();

		IEnumerable<IMpc4g2StaticDataEntity> IMpc4g2StaticDataEntityOwner.Mpc4g2StaticDataEntities => DataEntities.Values;

		#endregion

		#region InputChannel - Virtual

		public override IMpc4g2InputChannel InputChannel
		{
			get
			{
				return null;
			}
		}

		#endregion

		internal Guid GetDataEntityResourceId(Mpc4g2DeviceScalarDataEntity entity)
		{
			// FirstOrDefault gives Guid.Empty when no key holds this entity, and that case throws.
			// An entity stored under Guid.Empty would therefore also throw.
			var entityResourceId = DataEntities.Where(d => Equals(d.Value, entity)).Select(d => d.Key).FirstOrDefault();
			if (entityResourceId.Equals(default(Guid)))
				throw new NotSupportedException();
			return entityResourceId;
		}

		protected override void GetChildren(List<IConfigurationNode> children)
		{
			base.GetChildren(children);
			foreach (var dataEntityTuple in DataEntities.Where(d=> d.Value != null))
			{
				children.Add(dataEntityTuple.Value);
			}
		}

		protected void SetDataEntity(Guid dataEntityIdentifierGuid, Mpc4g2DeviceScalarDataEntity value)
		{
			// The old entity's Parent is cleared only if it still points to this block, so an
			// entity already moved to another owner keeps its new owner.
			if (_dataEntities.TryGetValue(dataEntityIdentifierGuid, out var previousEntity))
			{
				if (previousEntity != null && Equals(previousEntity.Parent, this))
				{
					previousEntity.Parent = null;
				}
				// Removing the old entity from the aggregation before the replacement is added
				// keeps it from being listed twice.
				_dataEntitiesAggregation.RemoveItem(previousEntity);
			}

			// A null value is stored as a real slot, not as a removed key. GetChildren skips it,
			// but DataEntities still lists the key.
			_dataEntities[dataEntityIdentifierGuid] = value;

			if (value != null && !Equals(value.Parent, this))
			{
				value.Parent = this;
			}
			// The item is added even when value is null, so the aggregation can receive a null
			// item.
			_dataEntitiesAggregation.AddItem(value);
		}
		
		/// <summary>
		/// Each resource id gets a fresh entity, and a repeated id overwrites the dictionary entry.
		/// The earlier entity stays in the aggregation, though.
		/// </summary>
		protected void InitializeDataEntities(Guid[] entityResourceIds)
		{
			foreach (var entityResourceId in entityResourceIds)
			{
				var entity = new Mpc4g2DeviceScalarDataEntity();
				_dataEntities[entityResourceId] = entity;
				entity.Parent = this;
				
				_dataEntitiesAggregation.AddItem(entity);
			}
		}

		/// <summary>
		/// Add throws on a duplicate Id, so the caller must not have already collected these
		/// entities.
		/// </summary>
		public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
		{
			foreach (var dataEntityTuple in DataEntities.Where(dataEntityTuple => dataEntityTuple.Value is TEntity))
			{
				entities.Add(dataEntityTuple.Value.Id, dataEntityTuple.Value as TEntity);
			}
		}

		/// <summary>
		/// Appends any <see cref="IDataEntity"/> of type <typeparamref name="T"/> that are linked to <paramref name="link"/> into 
		/// <paramref name="entities"/>.
		/// </summary>
		/// <typeparam name="T">A type derived from <see cref="IDataEntity"/>.</typeparam>
		/// <param name="link">Link identifying a certain group of <see cref="IDataEntity"/>.</param>
		/// <param name="entities">Collection of entities to which matching <see cref="IDataEntity"/> will be appended.</param>
		/// <remarks>A device processing block does not, by default, have <see cref="IDataEntity"/>, but one that derives from
		/// this class can.</remarks>
		public virtual void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities)
			where T : class, IDataEntity
		{
			
		}
	}
}
