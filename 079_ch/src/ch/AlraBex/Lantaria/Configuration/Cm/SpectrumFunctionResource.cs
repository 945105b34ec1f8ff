namespace ch.AlraBex.Lantaria.Configuration.Cm
{
	public static class SpectrumFunctionResource
	{
		public const string SpectrumFunction = "SpectrumFunction";
	}
}
