namespace Lantaria.Discovery.Bonjour
{
    public static class ServerInformations
    {
        public const string MDNS_TRAILER = "MDNS : ";
    }
}
