using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
	public interface IProfibusSlot : IConfigurationNode
	{
		uint DestinationAddress { get; set; }

		XmsiProfibusSlotFormat SlotFormat { get; set; }

		int SlotNumber { get; set; }

		XmsiProfibusSlotType SlotType { get; set; }

		int SlotLength { get; }
	}
}
