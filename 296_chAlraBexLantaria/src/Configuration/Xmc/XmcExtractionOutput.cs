namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
	public class XmcExtractionOutput
	{
		public XmcExtractionProcessing Extraction { get; }

		public int Index { get; }

		public XmcExtractionOutput(XmcExtractionProcessing extraction, int index)
		{
			Extraction = extraction;
			Index = index;
		}

		public override bool Equals(object obj)
		{
			if (obj is XmcExtractionOutput other)
			{
				if (Extraction == other.Extraction)
				{
					return Index == other.Index;
				}
				return false;
			}
			return false;
		}

		public override int GetHashCode()
		{
			return ((Extraction != null) ? Extraction.GetHashCode() : 0) ^ Index;
		}
	}
}
