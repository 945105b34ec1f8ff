/*
 * Groups two TreeNode references, First and Second, into one object.
 */
using System.Windows.Forms;
using System.Resources;

internal sealed class TreeNodePair
{
	internal TreeNode First;

	internal TreeNode Second;

	public TreeNodePair()
	{
	}
}
