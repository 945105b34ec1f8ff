namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion
{
	internal class ChannelFormula
	{
		public string Formula { get; set; }
		public string FormulaText { get; set; }
		public double MinValue { get; set; }
		public double MaxValue { get; set; }
		public List<ChannelFormula> ChannelFormulaPool { get; set; }
	}
}
