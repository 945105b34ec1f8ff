/*
 * Defines one shared, read-only configuration node type, Telvodex2Card, which references the
 * common RackCompatibleCard type.
 */
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configuration.Belrevia
{
	public static class ConfigurationNodeTypeProvider
	{
		/// <summary>
		/// The name comes from nameof, so renaming the field also renames the node type.
		/// </summary>
		public static readonly ConfigurationNodeType Telvodex2Card = new ConfigurationNodeType(nameof(Telvodex2Card), 1, new ConfigurationNodeType[1]
		{
			Common.Configuration.ConfigurationNodeTypeProvider.RackCompatibleCard
		});

		internal static void Register()
		{
		}
	}
}
