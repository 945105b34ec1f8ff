/*
 * Defines the XMV card as a configuration device, along with the rule that decides which VM600
 * rack slots may hold it. The rule finds the rack that owns a slot and takes that rack type's
 * usable slot numbers. It then removes any numbers that its own table lists for that rack type.
 * The device class ties the card to its node type, device type, network node identifier and
 * persistence definition, and it builds its default name from its slot index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;
using ch.AlraBex.Lantaria.Configuration.Utils.DeviceRule;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using Vm600Rack = ch.AlraBex.Lantaria.Vm600.Configuration.Vm600Rack;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;
using Packages = ch.AlraBex.Lantaria.Localization.Packages;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	internal class XmvRule : DeviceRule
	{
		public XmvRule()
			: base(XmxConfigurationNodeTypeProvider.XmvDevice)
		{
		}

		public override bool IsTargetAllowed(ISlot slot)
		{
			// A null slot, a slot with no owning collection, or an owner that is not a Vm600Rack
			// all leave this null, so the method returns false.
			Vm600Rack vm600Rack = ((slot != null) ? slot.OwningCollection?.Owner : null) as Vm600Rack;
			// Example: on a Standard rack, slot 2 is refused even if the rack type lists it as
			// usable. A rack type missing from the table keeps all its usable slots.
			return vm600Rack != null && vm600Rack.RackType.GetUsableSlotNumbers().Except(this.GetUnusableSlotNumbers(vm600Rack.RackType)).Contains(slot.Index);
		}

		private IEnumerable<int> GetUnusableSlotNumbers(Vm600RackType rackType)
		{
			int[] array;
			if (!this._unusableSlotNumbersForRackTypes.TryGetValue(rackType, out array))
			{
				return Enumerable.Empty<int>();
			}
			return array;
		}

		/// <summary>
		/// new int[1] is a one-element array holding 0, so micro racks lose slot 0.
		/// </summary>
		private readonly Dictionary<Vm600RackType, int[]> _unusableSlotNumbersForRackTypes = new Dictionary<Vm600RackType, int[]>
		{
			{
				Vm600RackType.Vm600MicroRack,
				new int[1]
			},
			{
				Vm600RackType.Standard,
				new int[] { 0, 1, 2, 15, 16, 17, 18, 19, 20 }
			}
		};
	}

	[LocalizedDisplayName(typeof(Packages.Vm600.Xmx), "Xmv_Name")]
	public class XmvDevice : XmxDevice
	{
		protected override ConfigurationNodeType NodeType
		{
			get
			{
				return XmxConfigurationNodeTypeProvider.XmvDevice;
			}
		}

		public override DeviceType DeviceType
		{
			get
			{
				return GlobalProvider.XmvDeviceType;
			}
		}

		public override IElementDefinition ElementDefinition
		{
			get
			{
				return XmvDevice.PersistanceDefinition;
			}
		}

		public override Guid NetworkNodeIdentifier
		{
			get
			{
				return XmvDeviceNetworkNodeProvider.Identifier;
			}
		}

		public XmvDevice()
		{
			base.IsAutoNaming = true;
		}

		internal XmvDevice(Guid id)
			: base(id)
		{
		}

		public override string GetDefaultName()
		{
			// With slot index 4 this gives the localized XMV name followed by " 4". The ?? only
			// matters when there is no slot.
			return ((this.Slot != null) ? string.Format("{0} {1}", Packages.Vm600.Xmx.Xmv_Name, this.Slot.Index) : Packages.Vm600.Xmx.Xmv_Name) ?? string.Empty;
		}

		public override bool CanPasteSettings(object sourceObj, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
		{
			return sourceObj is XmvDevice;
		}

		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			return new List<DeviceType>(devices).Contains(GlobalProvider.XmvDeviceType);
		}

		public static readonly PersistedElementDefinition<XmvDevice> PersistanceDefinition = new PersistedElementDefinition<XmvDevice>("XmvDevice", Array.Empty<IPropertyDefinition<XmvDevice>>(), (Guid id) => new XmvDevice(id), XmxDevice.PersistanceDefinition, null);
	}
}
