using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes
{
	internal static class NodeProperties
	{
		public const string Point = nameof(IPoint.PointName);

		public const string Name = nameof(IConfigurationNode.Name);

		public const string Type = "Type";

		public const string Points = nameof(MachineryConfigurationNode.Points);
	}
}
