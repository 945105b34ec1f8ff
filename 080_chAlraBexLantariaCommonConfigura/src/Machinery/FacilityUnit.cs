/*
 * FacilityUnit is a configuration node that holds a collection of FacilityUnitChild nodes, and it
 * is itself a FacilityUnitChild, so units can nest inside units. Every constructor calls
 * Initialize, so the collection exists before GetChildren, RemoveReference or CopyFrom touch it.
 * Each of those overrides calls into the base class and adds handling for the children collection.
 * The static constructor builds the persistence definition. It has one collection property stored
 * under the same key the FacilityUnitChildren property reads and writes, chains to
 * FacilityUnitChild's definition, and rebuilds instances through the private Guid constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Misc;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
	[ProtoContract(AsReferenceDefault=true)]
	[UniqueValidationClass("FacilityUnitParent", "Name", false, false, "C3C4381D-53E7-4395-B9AB-5F7A04EF40A0", Level=ValidationResultLevel.SavingError)]
	public class FacilityUnit : FacilityUnitChild, IFacilityUnitParent, IConfigurationNode, ILantariaCloneable, ICloneable, ch.AlraBex.Lantaria.Common.Configuration.Validation.IConfigurationValidable, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable, IConfigurationSerializationReferenceable, ch.AlraBex.Lantaria.Persistance.Definitions.IIdentifiableDefinedObject, ch.AlraBex.Lantaria.Persistance.Definitions.IDefinedObject, ch.AlraBex.Lantaria.Persistance.Definitions.IDefinitionCapableObject, ISupportAutoNaming, INode, IElementDescriptor, INotifyPropertyChanged, IConfigurationNodeChild
	{
		public static readonly PersistedElementDefinition<FacilityUnit> PersistanceDefinition;
		/// <summary>
		/// A new ResourceManager is created on every read, and it is bound to the FacilityUnitChild
		/// type rather than to FacilityUnit.
		/// </summary>
		private static System.Resources.ResourceManager PropertyResourceManager
		{
			get
			{
				return new System.Resources.ResourceManager(typeof(FacilityUnitChild));
			}
		}

		protected override ConfigurationNodeType NodeType
		{
			get
			{
				return ConfigurationNodeTypeProvider.FacilityUnit;
			}
		}

		public override IElementDefinition ElementDefinition
		{
			get
			{
				return FacilityUnit.PersistanceDefinition;
			}
		}

		/// <summary>
		/// A facility unit has no rotation direction of its own, so GetMachineryRotationDirection
		/// below also yields NotApplicable.
		/// </summary>
		public override bool HasRotationDirection
		{
			get
			{
				return false;
			}
		}

		public override RotationDirection RotationDirection
		{
			get
			{
				return RotationDirection.NotApplicable;
			}
		}

		public override RotationDirection GetMachineryRotationDirection() => RotationDirection;

		/// <summary>
		/// The value lives in the base value store under this key, and the key must stay identical
		/// to the one in the static constructor's CollectionDefinition, or persistence and property
		/// access would address different slots.
		/// </summary>
		[ProtoMember(1)]
		public ItemCollection<FacilityUnitChild> FacilityUnitChildren
		{
			get
			{
				return base.GetValue<ItemCollection<FacilityUnitChild>>("FacilityUnitChildren_0A7B82CD-F188-4776-A7D5-35FD7D5436D9");
			}
			set
			{
				base.SetValue<ItemCollection<FacilityUnitChild>>(value, "FacilityUnitChildren_0A7B82CD-F188-4776-A7D5-35FD7D5436D9");
			}
		}

		/// <summary>
		/// Even without an id, Initialize runs so the children collection is never null.
		/// </summary>
		protected FacilityUnit()
		{
			this.Initialize();
		}

		public FacilityUnit(IIdProvider idProvider) : base(idProvider)
		{
			this.Initialize();
		}

		/// <summary>
		/// Only the persistence definition's factory lambda reaches this constructor, handing it
		/// the stored id.
		/// </summary>
		private FacilityUnit(Guid id) : base(id)
		{
			this.Initialize();
		}

		/// <summary>
		/// A child is removed only when it is a FacilityUnitChild whose Id is present in the
		/// collection; the base class then gets its turn in every case.
		/// </summary>
		public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
		{
			bool flag = false;
			if (objToRemove is FacilityUnitChild && this.FacilityUnitChildren.Contains(objToRemove.Id))
			{
				this.FacilityUnitChildren.Remove((FacilityUnitChild)((object)objToRemove));
				flag = true;
			}
			// This node is added to modifiedObjects at most once, even when several removals in
			// one pass touch it.
			if (flag && !modifiedObjects.Contains(this))
			{
				modifiedObjects.Add(this);
			}
			base.RemoveReference(objToRemove, modifiedObjects);
		}

		protected override void GetChildren(List<IConfigurationNode> children)
		{
			// Base children, including any registered state entities, come first, followed by each
			// child unit in collection order.
			base.GetChildren(children);
			foreach (FacilityUnitChild current in this.FacilityUnitChildren)
			{
				children.Add(current);
			}
		}

		/// <summary>
		/// Clones are appended to the collection that Initialize created, and the cloneManager
		/// supplies each one; a source that is not a FacilityUnit copies only base state.
		/// </summary>
		protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
		{
			base.CopyFrom(sourceNode, cloneManager);
			FacilityUnit facilityUnit = sourceNode as FacilityUnit;
			if (facilityUnit != null)
			{
				foreach (FacilityUnitChild current in facilityUnit.FacilityUnitChildren)
				{
					this.FacilityUnitChildren.Add(cloneManager.GetClone<FacilityUnitChild>(current));
				}
			}
		}

		private void Initialize()
		{
			this.FacilityUnitChildren = new ItemCollection<FacilityUnitChild>();
		}

		static FacilityUnit()
		{
			string name = "FacilityUnit_8BA9EF14-3C94-4B27-8124-8E634503E1DB";
			IPropertyDefinition<FacilityUnit>[] properties = new IPropertyDefinition<FacilityUnit>[]
			{
				new CollectionDefinition<FacilityUnit, FacilityUnitChild>("FacilityUnitChildren_0A7B82CD-F188-4776-A7D5-35FD7D5436D9", (FacilityUnit n) => n.FacilityUnitChildren, delegate(FacilityUnit n, FacilityUnitChild v)
				{
					n.FacilityUnitChildren.Add(v);
				}, delegate(FacilityUnit n, FacilityUnitChild v)
				{
					n.FacilityUnitChildren.Remove(v);
				}, true)
			};
			FacilityUnit.PersistanceDefinition = new PersistedElementDefinition<FacilityUnit>(name, properties, (Guid id) => new FacilityUnit(id), FacilityUnitChild.PersistanceDefinition, null);
		}
	}
}
