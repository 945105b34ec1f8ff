/*
 * FacilityUnitChild is the abstract base for nodes that hang under an IFacilityUnitParent. It
 * keeps the parent link and a list of state entities, and protobuf ignores both. Parent is the
 * general node-level view of FacilityUnitParent, and assigning it casts the value to
 * IFacilityUnitParent. Subclasses register state entities, which GetChildren then reports after
 * the base children. The persistence definition adds no properties and only chains to
 * MachineryConfigurationNode's.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Misc;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
	[ProtoContract(AsReferenceDefault=true)]
	public abstract class FacilityUnitChild : MachineryConfigurationNode
	{
		[ProtoIgnore]
		private IFacilityUnitParent _parent;
		[ProtoIgnore]
		private readonly List<ILantariaStateEntity> _stateEntities = new List<ILantariaStateEntity>();
		public static readonly PersistedElementDefinition<FacilityUnitChild> PersistanceDefinition;
		public override IConfigurationNode Parent
		{
			get
			{
				return this.FacilityUnitParent;
			}
			set
			{
				// A node that does not implement IFacilityUnitParent throws InvalidCastException
				// here; null passes the cast.
				this.FacilityUnitParent = (IFacilityUnitParent)((object)value);
			}
		}

		public override IElementDefinition ElementDefinition
		{
			get
			{
				return FacilityUnitChild.PersistanceDefinition;
			}
		}

		public virtual IFacilityUnitParent FacilityUnitParent
		{
			get
			{
				return this._parent;
			}
			// Only code inside this assembly can reassign the parent directly.
			internal set
			{
				this._parent = value;
			}
		}

		protected FacilityUnitChild()
		{
		}

		protected FacilityUnitChild(IIdProvider idProvider) : base(idProvider)
		{
		}

		protected FacilityUnitChild(Guid id) : base(id)
		{
		}

		/// <summary>
		/// Registered entities become children of this node; MachineUnit adds its alarm entity
		/// through this during Initialize.
		/// </summary>
		protected void AddStateEntity(ILantariaStateEntity stateEntity)
		{
			this._stateEntities.Add(stateEntity);
		}

		protected override void GetChildren(List<IConfigurationNode> children)
		{
			base.GetChildren(children);
			children.AddRange(this._stateEntities);
		}

		/// <summary>
		/// The parent list is filled only from _parent, and the base implementation is not called.
		/// </summary>
		protected override void GetParents(List<IConfigurationNode> parents)
		{
			parents.Add(this._parent);
		}

		static FacilityUnitChild()
		{
			// An empty property array is passed, so only inherited properties are persisted for
			// this level.
			FacilityUnitChild.PersistanceDefinition = new PersistedElementDefinition<FacilityUnitChild>("FacilityUnitChild_65C84CFC-51FF-482F-8B06-74356291DEB2", new IPropertyDefinition<FacilityUnitChild>[0], MachineryConfigurationNode.PersistanceDefinition, null);
		}
	}
}
