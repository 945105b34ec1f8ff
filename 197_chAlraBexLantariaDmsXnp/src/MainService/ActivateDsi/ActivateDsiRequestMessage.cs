using System.Collections;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.ActivateDsi
{
	public class ActivateDsiRequestMessage : DmsMessage
	{
		public ActivateDsiRequestMessage(DsiCommandIdentifier dsiCommandIdentifier, bool on)
		{
			CommandResponseId = (ushort)CommandId.ActivateDsi;
			StatusId = 0;
			var value = new byte[8];
			var firstHalf = new BitArray(32);
			firstHalf.Set((int)dsiCommandIdentifier, true);
			firstHalf.CopyTo(value, 0);
			var secondHalf = new BitArray(32);
			secondHalf.Set((int)dsiCommandIdentifier, on);
			secondHalf.CopyTo(value, 4);
			Sections.Add(new XnpSection(XnpWordSize.Word32, value));
		}
	}
}
