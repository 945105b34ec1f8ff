namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2.PacketDescription
{
    using ch.AlraBex.Lantaria.Xmc.Xnp.Properties;

    internal static class XmlResourceParser
    {
        public static string GetString(string name)
        {
            return Resources.ResourceManager.GetString(name, Resources.Culture) ?? name;
        }
    }
}
