namespace ch.AlraBex.Lantaria.OpcUa.DataServer
{
    public static class DataServerNamespaceNameProvider
    {
        public const string PreviousNamespaceName = Namespaces.DataServer;

        public static readonly string ShortNamespaceName = new Uri(PreviousNamespaceName).Segments.Last();

        public static readonly string ManufacturerName = new Uri(PreviousNamespaceName).Host;
    }
}
