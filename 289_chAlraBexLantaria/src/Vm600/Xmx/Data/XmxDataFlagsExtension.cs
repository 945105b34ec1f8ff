using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Data
{
	public static partial class XmxDataFlagsExtension
	{
		private const XmxDataFlags FAILURE_MASK = XmxDataFlags.Eodna | XmxDataFlags.Idna;

		private const XmxDataFlags UNCERTAIN_MASK = XmxDataFlags.OutOfScale | XmxDataFlags.Eoas | XmxDataFlags.Das | XmxDataFlags.Dase | XmxDataFlags.Midme | XmxDataFlags.Assocf | XmxDataFlags.Socf | XmxDataFlags.Msc | XmxDataFlags.Oorh | XmxDataFlags.Oorl | XmxDataFlags.Risat | XmxDataFlags.Sat;

		private const XmxDataFlags FAILURE_MASK_WITHOUT_SPEED = XmxDataFlags.Eodna;

		private const XmxDataFlags UNCERTAIN_MASK_WITHOUT_SPEED = XmxDataFlags.OutOfScale | XmxDataFlags.Midme | XmxDataFlags.Socf | XmxDataFlags.Risat | XmxDataFlags.Sat;

		public static LantariaQuality ToLantariaQuality(this XmxDataFlags flags, bool ignoreSpeedRelatedFlags = false)
		{
			XmxDataFlags failureMask = ignoreSpeedRelatedFlags ? FAILURE_MASK_WITHOUT_SPEED : FAILURE_MASK;
			if ((flags & failureMask) != 0)
			{
				return LantariaQuality.Bad;
			}
			XmxDataFlags uncertainMask = ignoreSpeedRelatedFlags ? UNCERTAIN_MASK_WITHOUT_SPEED : UNCERTAIN_MASK;
			if ((flags & uncertainMask) == 0)
			{
				return LantariaQuality.Good;
			}
			return LantariaQuality.Uncertain;
		}
	}
}
