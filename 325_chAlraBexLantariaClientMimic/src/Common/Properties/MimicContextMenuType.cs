/*
 * Says whether a context menu opens on a left or right click.
 */
namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Properties
{
	public enum MimicContextMenuType
	{
		LeftClickContextMenu,
		RightClickContextMenu
	}
}
