/*
 * The static constructor builds one ResourceManager for this type's resources and registers it
 * with LantariaResourceHelper under two keys read from EmbeddedStrings. Calling the empty Register
 * method makes the runtime run that constructor if it has not already run.
 */
using System.Resources;

namespace ch.AlraBex.Lantaria;

public static class XmxGlobalProvider
{
	static XmxGlobalProvider()
	{
		ResourceManager resourceManager = new ResourceManager(typeof(XmxGlobalProvider));
		Resources.LantariaResourceHelper.RegisterResourceProvider(EmbeddedStrings.GetString(17009), resourceManager);
		Resources.LantariaResourceHelper.RegisterResourceProvider(EmbeddedStrings.GetString(17349), resourceManager);
	}

	internal static void Register()
	{
	}
}
