/// <summary>
/// Node with a value flag, an index, and north and east links.
/// </summary>
internal sealed class SparseMatrixNode
{
    internal bool m_hasValue;
    internal ushort m_index;
    internal SparseMatrixNode m_northElement;
    internal SparseMatrixNode m_eastElement;
}
