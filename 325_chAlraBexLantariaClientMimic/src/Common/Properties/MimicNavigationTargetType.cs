/*
 * Kind of navigation target: none, a document or an external document.
 */
namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Properties
{
	public enum MimicNavigationTargetType
	{
		None,
		Document,
		ExternalDocument
	}
}
