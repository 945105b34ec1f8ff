using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
	public interface IProfinetSlot : IConfigurationNode
	{
		uint DestinationAddress { get; set; }

		XmsiProfinetSlotFormat SlotFormat { get; set; }

		int SlotNumber { get; set; }

		XmsiProfinetSlotType SlotType { get; set; }

		int SlotLength { get; set; }
	}
}
