/*
 * Layouts for three panes: one on top over two below, or two on the left beside one on the right.
 */
namespace ch.AlraBex.Lantaria.Client
{
	public enum TriplePaneLayoutType
	{
		OneTopTwoBottomPanesLayout,
		TwoLeftOneRightLayout
	}
}
