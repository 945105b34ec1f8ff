using System;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
	public static class XmsiExtractedDataStatusBitExtension
	{
		public static string ToLocalizedString(this XmsiExtractedDataStatusBit statusBit)
		{
			switch (statusBit)
			{
			case XmsiExtractedDataStatusBit.Overflow:
				return Properties.Resources.XmsiExtractedDataStatusBit_Overflow;
			case XmsiExtractedDataStatusBit.DataHealthy:
				return Properties.Resources.XmsiExtractedDataStatusBit_DataHealthy;
			default:
				throw new NotSupportedException();
			}
		}
	}
}
