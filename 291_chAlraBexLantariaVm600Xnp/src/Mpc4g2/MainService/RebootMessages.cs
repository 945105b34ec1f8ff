using ch.AlraBex.Lantaria.Xnp;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
	class RebootRequestMessage : XnpMessage
	{
		public RebootRequestMessage(byte numberOfSeconds)
		{
			CommandResponseId = 0x5004;
			StatusId = 0;
			Sections.Add(new XnpSection(XnpWordSize.Word8, new byte[1] { numberOfSeconds }));
		}
	}

	class RebootResponseMessage : XnpMessage
	{
		public RebootResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			HasMoreFragment = hasMoreFragment;
			StatusId = statusId;
			Sections = sectionCollection;
			CommandResponseId = 0x5004;
		}

		public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			return new RebootResponseMessage(hasMoreFragment, statusId, sectionCollection);
		}
	}
}
