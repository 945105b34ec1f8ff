using ch.AlraBex.Lantaria.Persistance;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	internal static class MachineConfigurationGenerator
	{
		public const string IDENTIFIED_OBJECT = XmlObject.OBJECT;
	}
}
