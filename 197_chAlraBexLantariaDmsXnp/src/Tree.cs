/// <summary>
/// Children are held by reference; null marks a missing branch.
/// </summary>
sealed class StaticTree
{
    internal bool header;
    internal ushort root_data;
    internal StaticTree left_index;
    internal StaticTree right_index;
}

sealed class Table
{
    internal StaticTree next_data;
    internal StaticTree carry_data;
}
