using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.PowerConsumption;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Configuration.EventArgs;

namespace ch.AlraBex.Lantaria.Vm600.Configuration
{
	public abstract partial class Vm600Card : ConfigurationNode, IVm600Card, IDevice, IConfigurationNodeSlotElement
	{
		public static readonly PersistedElementDefinition<Vm600Card> PersistanceDefinition = new PersistedElementDefinition<Vm600Card>(nameof(Vm600Card), Array.Empty<IPropertyDefinition<Vm600Card>>(), ConfigurationNode.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		[DependsOnProperty(nameof(Parent))]
		public ISlot Slot => GetValue<ISlot>(nameof(Slot));

		public Vm600Rack Rack => Slot?.OwningCollection?.Owner as Vm600Rack;

		public int SlotNumber => Slot?.Index ?? -1;

		int? IDevice.SlotNumber => Slot?.Index;

		public bool CanRemove => true;

		public abstract DeviceType DeviceType { get; }

		public abstract CurrentConsumption DeviceCurrentConsumption { get; }

		public virtual IEnumerable<IInputChannel> InputChannels => Enumerable.Empty<IInputChannel>();

		public virtual int NumberOfDynamicInput => 0;

		public virtual int NumberOfPoweredDynamicInput => 0;

		public virtual CurrentConsumption ConsumptionPerDynamicInput { get; } = new CurrentConsumption();

		public virtual int NumberOfDcInput => 0;

		public virtual int NumberOfPoweredDcInput => 0;

		public virtual CurrentConsumption ConsumptionPerDcInput { get; } = new CurrentConsumption();

		public virtual int NumberOfTachoInput => 0;

		public virtual int NumberOfPoweredTachoInput => 0;

		public virtual CurrentConsumption ConsumptionPerTacho { get; } = new CurrentConsumption();

		public virtual int NumberOfRelays => 0;

		public virtual CurrentConsumption ConsumptionPerRelay { get; } = new CurrentConsumption();

		public virtual int NumberOfDcOutputs => 0;

		public virtual CurrentConsumption ConsumptionPerDcOutput { get; } = new CurrentConsumption();

		public virtual IReadOnlyList<ISlotCollection> SlotCollections => Array.Empty<ISlotCollection>();

		public event EventHandler<IVm600Card, Vm600CardElementChanged> CardElementChanged;

		protected Vm600Card()
		{
		}

		protected Vm600Card(Guid id)
			: base(id)
		{
		}

		public IEnumerable<T> GetInputChannels<T>() where T : IInputChannel
		{
			return InputChannels.OfType<T>();
		}

		public virtual void GetProcessingBlocks<TProcessingBlock>(List<TProcessingBlock> list, Func<TProcessingBlock, bool> filter) where TProcessingBlock : ProcessingBlock
		{
			List<IConfigurationNode> children = new List<IConfigurationNode>();
			GetChildren(children);
			list.AddRange(GetAllDescendants(children).OfType<TProcessingBlock>().Where(p => filter == null || filter(p)).Distinct());
		}

		public IEnumerable<TProcessingBlock> GetProcessingBlocks<TProcessingBlock>() where TProcessingBlock : ProcessingBlock
		{
			return GetProcessingBlocks<TProcessingBlock>(null);
		}

		public IEnumerable<TProcessingBlock> GetProcessingBlocks<TProcessingBlock>(Func<TProcessingBlock, bool> filter) where TProcessingBlock : ProcessingBlock
		{
			List<TProcessingBlock> list = new List<TProcessingBlock>();
			GetProcessingBlocks(list, filter);
			return list;
		}

		public virtual void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities) where TEntity : class, IDataEntity
		{
			List<IConfigurationNode> children = new List<IConfigurationNode>();
			GetChildren(children);
			foreach (TEntity entity in GetAllDescendants(children).OfType<TEntity>())
			{
				entities[entity.Id] = entity;
			}
		}

		public Dictionary<Guid, TEntity> GetEntities<TEntity>() where TEntity : class, IDataEntity
		{
			Dictionary<Guid, TEntity> entities = new Dictionary<Guid, TEntity>();
			GetEntities(entities);
			return entities;
		}

		public virtual bool CanPaste(ICopyableObject objectToPaste, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
		{
			if (!(pasteTargetInformation is PasteSlotInformation<ICopyableObject> slotInformation) || slotInformation.Slot.OwningCollection == null || !(objectToPaste is IConfigurationNode node))
			{
				return false;
			}
			if (slotInformation.Slot.OwningCollection.IsUnlimitedNumberOfSlots)
			{
				return node.Type.Is(slotInformation.Slot.OwningCollection.GetSupportedNodeTypeAtIndex(0));
			}
			int slotIndex = slotInformation.Slot.Index;
			return slotIndex >= 0 && slotIndex < slotInformation.Slot.OwningCollection.Count && node.Type.Is(slotInformation.Slot.OwningCollection.GetSupportedNodeTypeAtIndex(slotIndex));
		}

		public virtual bool CanPasteSettings(object sourceObj, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
		{
			return sourceObj != null && sourceObj.GetType() == GetType();
		}

		public virtual void Paste(ICopyableObject objectToPaste, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
		{
			if (pasteTargetInformation is PasteSlotInformation<ICopyableObject> slotInformation && objectToPaste is IConfigurationNode node)
			{
				ISlotCollection targetCollection = SlotCollections.FirstOrDefault(c => c.SupportedNodeTypes.Any(t => node.Type.Is(t)));
				if (targetCollection == null)
				{
					return;
				}
				if (targetCollection.IsUnlimitedNumberOfSlots && slotInformation.Slot.Index == -1)
				{
					targetCollection.Add(slotInformation.Slot);
				}
				targetCollection.InsertObject(slotInformation.Slot.Index, objectToPaste);
			}
			else
			{
				Paste(objectToPaste);
			}
		}

		public void AddSlotElement(ISlot slot, IConfigurationNodeSlotElement slotElement)
		{
			slot.Object = slotElement;
			RaiseCardElementChanged();
		}

		public void RemoveSlotElement(IConfigurationNodeSlotElement slotElement)
		{
			foreach (ISlotCollection slotCollection in SlotCollections)
			{
				ISlot slot = slotCollection.Cast<ISlot>().FirstOrDefault(s => ReferenceEquals(s.Object, slotElement));
				if (slot != null)
				{
					slot.Object = null;
					RaiseCardElementChanged();
					return;
				}
			}
		}

		protected void RaiseCardElementChanged()
		{
			CardElementChanged?.Invoke(this, new Vm600CardElementChanged(this));
		}

		protected override void GetChildren(List<IConfigurationNode> children)
		{
			foreach (ISlotCollection slotCollection in SlotCollections.Where(c => c != null))
			{
				foreach (ISlot slot in slotCollection.Cast<ISlot>())
				{
					children.Add(slot);
				}
			}
		}

		protected override bool IsInView(ConfigurationView view)
		{
			return ConfigurationView.Hardware.Equals(view);
		}

		private static IEnumerable<IConfigurationNode> GetAllDescendants(IEnumerable<IConfigurationNode> nodes)
		{
			foreach (IConfigurationNode node in nodes.Where(n => n != null))
			{
				yield return node;
				foreach (IConfigurationNode descendant in GetAllDescendants(node.GetChildren()))
				{
					yield return descendant;
				}
			}
		}
	}
}
