/*
 * An abstract processing block that takes its resource id, data entities and per-entity resource
 * ids from subclasses, and serves entity lookups, child listing and display names from them.
 * Entities and EntityResourceIds act as parallel arrays: the resource id for the entity at index i
 * is the one at index i. Name is read once from the system resource strings keyed by ResourceId
 * and then cached. Description is re-read on every access. The Name, Description and IsDisabled
 * setters do nothing, so the block always reports itself as checked and enabled.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
	public abstract class XmcDeviceProcessingBlock : ProcessingBlock
	{
		/// <summary>
		/// Cache behind Name. It is filled on the first read that finds it null or empty, and the
		/// Name setter never writes it.
		/// </summary>
		private string _name;

		public static readonly PersistedElementDefinition<XmcDeviceProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<XmcDeviceProcessingBlock>("AE472D35-CF3D-49bb-B031-10790B93A134", new ObjectDefinition.PropertyDefinition.IPropertyDefinition<XmcDeviceProcessingBlock>[0], ProcessingBlock.PersistanceDefinition, new string[]
		{
			global::StringTable.Get(40770),
			global::StringTable.Get(40777),
			global::StringTable.Get(40113)
		});

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		protected abstract Guid ResourceId { get; }

		protected abstract XmcDeviceScalarDataEntity[] Entities { get; }

		protected abstract Guid[] EntityResourceIds { get; }

		[DependsOnProperty("Parent")]
		public XmcCard Card => GetValue<XmcCard>(global::StringTable.Get(40676));

		public override string Name
		{
			get
			{
				if (string.IsNullOrEmpty(_name))
				{
					_name = ConfigurationNode.GetSystemNodeResourceString(ResourceId, global::StringTable.Get(40729));
				}
				return _name;
			}
			set
			{
			}
		}

		public override string Description
		{
			get
			{
				return ConfigurationNode.GetSystemNodeResourceString(ResourceId, global::StringTable.Get(40732));
			}
			set
			{
			}
		}

		public override CheckState CheckState => CheckState.Checked;

		public override bool IsDisabled
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		protected override ConfigurationNodeType NodeType => XmcConfigurationNodeTypeProvider.XmcProcessingBlock;

		protected XmcDeviceProcessingBlock()
		{
		}

		protected XmcDeviceProcessingBlock(Guid id)
			: base(id)
		{
		}

		/// <summary>
		/// Adds each entity whose runtime type is TEntity, keyed by its Id. Null slots fail the
		/// type test and are skipped. Dictionary.Add throws on a duplicate key, so the caller's
		/// dictionary must not already hold any of these ids.
		/// </summary>
		public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
		{
			for (int i = 0; i < Entities.Length; i++)
			{
				if ((object)Entities[i] is TEntity)
				{
					entities.Add(Entities[i].Id, Entities[i] as TEntity);
				}
			}
		}

		protected override void GetChildren(List<IConfigurationNode> children)
		{
			base.GetChildren(children);
			// Entity children are added after the base class's children, and null slots in
			// Entities are left out.
			for (int i = 0; i < Entities.Length; i++)
			{
				if (Entities[i] != null)
				{
					children.Add(Entities[i]);
				}
			}
		}

		/// <summary>
		/// Finds the entity with the same Id and returns the EntityResourceIds entry at the same
		/// index. This only works while both arrays stay aligned and EntityResourceIds is at least
		/// as long as Entities. When no entity matches, it throws NotSupportedException.
		/// </summary>
		internal Guid GetDataEntityResourceId(XmcDeviceScalarDataEntity entity)
		{
			for (int i = 0; i < Entities.Length; i++)
			{
				if (Entities[i].Id.Equals(entity.Id))
				{
					return EntityResourceIds[i];
				}
			}
			throw new NotSupportedException();
		}

		/// <summary>
		/// Matches by Id rather than by reference and returns -1 when nothing matches. For example,
		/// a match on the third entity returns 2.
		/// </summary>
		internal int IndexOf(XmcDeviceScalarDataEntity dataEntity)
		{
			for (int i = 0; i < Entities.Length; i++)
			{
				if (Entities[i].Id.Equals(dataEntity.Id))
				{
					return i;
				}
			}
			return -1;
		}

		internal abstract PhysicalQuantity GetDataEntityPhysicalQuantity(XmcDeviceScalarDataEntity entity);

		internal abstract PhysicalValue GetMaxFullDisplayValue(XmcDeviceScalarDataEntity dataEntity);

		internal abstract PhysicalValue GetMinFullDisplayValue(XmcDeviceScalarDataEntity dataEntity);
	}
}
