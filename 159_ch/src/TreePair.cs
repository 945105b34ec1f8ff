/*
 * Holds two tree node references together as First and Second.
 */
#pragma warning disable 1591

internal sealed class TreePair
{ 
    internal TreeNode First;

    internal TreeNode Second;
}
