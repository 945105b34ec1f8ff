using Vm600Texts = ch.AlraBex.Lantaria.Localization.Packages.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Configuration
{
	public static class Vm600RackSubTypeProvider
	{
		public static readonly Vm600RackSubTypeDefinition C56S = new Vm600RackSubTypeDefinition("C56S", Vm600Texts.Vm600_RackSubType_C56S, Vm600Texts.Vm600_RackSubType_C56S_Description);
	}
}
