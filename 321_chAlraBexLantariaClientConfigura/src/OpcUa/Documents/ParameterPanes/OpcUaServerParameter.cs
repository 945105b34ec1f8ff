using ch.AlraBex.Lantaria.Configuration.OpcUa;

namespace ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Documents.ParameterPanes
{
    internal static class OpcUaServerParameter
    {
        public const string Name = nameof(OpcUaServer.Name);

        public const string Description = nameof(OpcUaServer.Description);

        public const string State = nameof(OpcUaServer.IsDisabled);

        public const string UpdateRate = nameof(OpcUaServer.UpdateRate);

        public const string Port = nameof(OpcUaServer.TcpPort);
    }
}
