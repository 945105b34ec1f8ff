using Vm600Texts = ch.AlraBex.Lantaria.Localization.Packages.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Configuration
{
	public static class Vm600PsuProvider
	{
		public static readonly Vm600PsuDefinition Rps1UAc = new Vm600PsuDefinition("RPS1U_AC", Vm600Texts.Vm600_Psu_RPS1U_AC, Vm600Texts.Vm600_Psu_RPS1U_AC_Description);
	}
}
