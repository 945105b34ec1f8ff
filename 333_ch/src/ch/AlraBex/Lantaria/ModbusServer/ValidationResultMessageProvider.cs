using System.Resources;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.ModbusServer
{
	internal static class ValidationResultMessageProvider
	{
		static ValidationResultMessageProvider()
		{
			var provider = new ResourceManager(typeof(ValidationResultMessageProvider));
			LantariaResourceHelper.RegisterResourceProvider(ValidationResultLevelProvider.Provider_NamespaceName, provider);
		}

		public static void Register()
		{
		}
	}
}
