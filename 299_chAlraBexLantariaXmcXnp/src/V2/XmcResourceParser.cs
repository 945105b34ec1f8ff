namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2;

using ch.AlraBex.Lantaria.Xmc.Xnp.Properties;

internal static class XmcResourceParser
{
    public static string GetString(string name)
    {
        return Resources.ResourceManager.GetString(name, Resources.Culture) ?? name;
    }
}
