/*
 * Exposes one static, read-only configuration node type shared by its callers.
 */
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon
{
	internal class XmcLoadChannel
	{
		public static readonly ConfigurationNodeType XmcInputChannel = new ConfigurationNodeType("");
	}
}
