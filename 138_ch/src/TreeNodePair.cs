/// <summary>
/// Mutable holder that carries two tree nodes together as one object.
/// </summary>
sealed class TreeNodePair
{

    internal TreeNode First, Second;
}
