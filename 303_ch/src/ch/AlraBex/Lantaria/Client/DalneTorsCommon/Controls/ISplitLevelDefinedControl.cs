/*
 * Delegate for a handler that is called with the node type of the added split level.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
	public delegate void SplitLevelAddedDelegate(ConfigurationNodeType splitLevel);
}
