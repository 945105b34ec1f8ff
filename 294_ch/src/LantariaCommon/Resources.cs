using ch.AlraBex.Lantaria.Resources;

namespace LantariaCommon;

public static class Resources
{
	private const string ResourceType = "LantariaCommonResourcesAPI";

	public static string GetString(string name)
	{
		return LantariaResourceHelper.GetString(new LantariaResourceIdentifier(ResourceType, Guid.Empty, name));
	}
}
