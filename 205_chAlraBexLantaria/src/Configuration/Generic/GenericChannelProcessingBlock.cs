/*
 * Describes a single-point processing block that holds a collection of channel data entities and
 * an angle, both registered for persistence on top of the base block's definition. Each
 * constructor gives a new block an empty entity collection and a zero-degree angle. Entities feed
 * both the id-keyed entity lookup and the configuration child list, after whatever the base class
 * contributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Generic
{
	public class GenericChannelProcessingBlock
		: GenericProcessingBlock,
		  ISinglePoint,
		  IEquatable<GenericChannelProcessingBlock>
	{
		#region Properties

		#region Persistance Definition

		/// <summary>
		/// Persists the Entities collection through Add/Remove and the Angle through its
		/// getter/setter. It builds instances from an id and chains to GenericProcessingBlock's
		/// definition, so PointName is stored as well.
		/// </summary>
		public static readonly PersistedElementDefinition<GenericChannelProcessingBlock> PersistanceDefinition =
			new PersistedElementDefinition<GenericChannelProcessingBlock>("GenericProcessingBlock",
				new CollectionDefinition<GenericChannelProcessingBlock, IGenericChannelDataEntity>(
						"Entities",
					processingBlock => processingBlock.Entities,
					(processingBlock, val) => processingBlock.Entities.Add(val),
					(processingBlock, val) => processingBlock.Entities.Remove(val),
					true),
				new ObjectDefinition<GenericChannelProcessingBlock, AngleValue>(
						"Angle",
					processingBlock => processingBlock.Angle,
					(processingBlock, s) => processingBlock.Angle = s,
					true),
				id => new GenericChannelProcessingBlock(id),
				GenericProcessingBlock.PersistanceDefinition);

		#endregion

		protected override ConfigurationNodeType NodeType
		{
			get { return GenericConfigurationNodeTypeProvider.GenericChannelProcessingBlock; }
		}

		public override IElementDefinition ElementDefinition
		{
			get { return PersistanceDefinition; }
		}

		public ItemCollection<IGenericChannelDataEntity> Entities
		{
			// Entities lives in the base property store under the key "Entities" rather than in a
			// field, so the getter and setter must use the same key.
			get { return GetValue<ItemCollection<IGenericChannelDataEntity>>("Entities"); }
			set { SetValue(value, "Entities"); }
		}

		public override PointType PointType
		{
			get { return PointType.SinglePoint; }
		}

		/// <summary>
		/// Always true, because SetDefaultValues assigns an Angle in both constructors.
		/// </summary>
		bool ISinglePoint.HasAngle
		{
			get { return true; }
		}

		public AngleValue Angle { get; set; }

		#endregion Properties

		#region Construction and destruction

		/// <summary>
		/// Default construction for a generic channel processing block.
		/// </summary>
		public GenericChannelProcessingBlock()
		{
			// Initialize and SetDefaultValues run here in the same order as in the id constructor,
			// so Entities and Angle are non-null right after construction.
			this.Initialize();
			this.SetDefaultValues();
		}

		/// <summary>
		/// Constructs a new generic channel processing block with the specified <see cref="Guid"/>
		/// </summary>
		/// <param name="id">A <see cref="Guid"/> that represents the id of the processing block</param>
		public GenericChannelProcessingBlock(Guid id)
			: base(id)
		{
			this.Initialize();
			this.SetDefaultValues();
		}

		#endregion

		#region Methods

		public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
		{
			// Only entities assignable to TEntity are taken, and an Id already in the dictionary
			// is skipped rather than passed to Add, which would throw. For example, if another
			// block already added an entity with id X, this block's X is ignored and the first one
			// added wins.
			foreach (TEntity entity in this.Entities.OfType<TEntity>())
			{
				if (!entities.ContainsKey(entity.Id))
				{
					entities.Add(entity.Id, entity);
				}
			}
		}

		public bool Equals(GenericChannelProcessingBlock other)
		{
			if (other == null)
			{
				return false;
			}
			// Identity is the pair Id and Revision, so the same block at revisions 3 and 4
			// compares unequal; a null argument returns false.
			return other.Id.Equals(this.Id) && other.Revision == this.Revision;
		}
		protected override void GetChildren(List<IConfigurationNode> children)
		{
			base.GetChildren(children);
			// Entities are appended after the base children, so a caller sees the base-class nodes
			// first.
			children.AddRange(this.Entities);
		}

		private void Initialize()
		{
			this.Entities = new ItemCollection<IGenericChannelDataEntity>();
		}

		private void SetDefaultValues()
		{
			Angle = new AngleValue(0, SystemUnitsProvider.Units.Degree, AngleConvention.DefaultConvention, true);
		}

		/// <summary>
		/// The explicit IPoint implementation forwards to the base class's parameterless
		/// GetEntities.
		/// </summary>
		Dictionary<Guid, TEntity> IPoint.GetEntities<TEntity>()
		{
			return base.GetEntities<TEntity>();
		}
		#endregion Methods
	}
}
