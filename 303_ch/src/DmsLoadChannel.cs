/*
 * Exposes one static, read-only configuration node type, declared outside any namespace.
 */
using ch.AlraBex.Lantaria.Common.Configuration;

internal class DmsLoadChannel
{
	public static readonly ConfigurationNodeType DmsXtranInputChannel = new ConfigurationNodeType("");
}
