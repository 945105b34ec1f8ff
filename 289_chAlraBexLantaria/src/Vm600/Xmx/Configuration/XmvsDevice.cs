/*
 * Defines the XMVS card as a configuration device, paired with a placement rule for VM600 rack
 * slots. The rule reaches the slot's rack through its owning collection and starts from the slots
 * the rack type calls usable. It then subtracts the numbers held for that type in a private table.
 * The device class fixes its node type, device type, network node identifier and persisted
 * element, and it names itself by its slot index.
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
	internal class XmvsRule : DeviceRule
	{
		public XmvsRule()
			: base(XmxConfigurationNodeTypeProvider.XmvsDevice)
		{
		}

		public override bool IsTargetAllowed(ISlot slot)
		{
			// Any break in the chain gives null and so false: no slot, no owning collection, or an
			// owner that is not a Vm600Rack.
			Vm600Rack vm600Rack = ((slot != null) ? slot.OwningCollection?.Owner : null) as Vm600Rack;
			// Example: slot 16 of a Standard rack is rejected. A slot number that the rack type
			// does not report as usable is rejected whatever the table holds.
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
		/// The micro rack entry is a single zero, so only slot 0 is taken out there.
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

	[LocalizedDisplayName(typeof(Packages.Vm600.Xmx), "Xmvs_Name")]
	public class XmvsDevice : XmxDevice
	{
		protected override ConfigurationNodeType NodeType
		{
			get
			{
				return XmxConfigurationNodeTypeProvider.XmvsDevice;
			}
		}

		public override DeviceType DeviceType
		{
			get
			{
				return GlobalProvider.XmvsDeviceType;
			}
		}

		public override IElementDefinition ElementDefinition
		{
			get
			{
				return XmvsDevice.PersistanceDefinition;
			}
		}

		public override Guid NetworkNodeIdentifier
		{
			get
			{
				return XmvsDeviceNetworkNodeProvider.Identifier;
			}
		}

		public XmvsDevice()
		{
			base.IsAutoNaming = true;
		}

		internal XmvsDevice(Guid id)
			: base(id)
		{
		}

		public override string GetDefaultName()
		{
			// Without a slot the bare localized XMVS name is used. With slot 7 it becomes that
			// name plus " 7".
			return ((this.Slot != null) ? string.Format("{0} {1}", Packages.Vm600.Xmx.Xmvs_Name, this.Slot.Index) : Packages.Vm600.Xmx.Xmvs_Name) ?? string.Empty;
		}

		public override bool CanPasteSettings(object sourceObj, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
		{
			return sourceObj is XmvsDevice;
		}

		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			// Example: passing only XMV types gives false, and an empty argument list also gives
			// false.
			return new List<DeviceType>(devices).Contains(GlobalProvider.XmvsDeviceType);
		}

		public static readonly PersistedElementDefinition<XmvsDevice> PersistanceDefinition = new PersistedElementDefinition<XmvsDevice>("XmvsDevice", Array.Empty<IPropertyDefinition<XmvsDevice>>(), (Guid id) => new XmvsDevice(id), XmxDevice.PersistanceDefinition, null);
	}
}
