using Vm600Texts = ch.AlraBex.Lantaria.Localization.Packages.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Configuration
{
	public static class Vm600PsuModeProvider
	{
		public static readonly Vm600PsuModeDefinition Single = new Vm600PsuModeDefinition("Single", Vm600Texts.Vm600_PsuMode_Single, Vm600Texts.Vm600_PsuMode_Single);
	}
}
