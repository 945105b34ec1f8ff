/*
 * Holds two node references, one for each of the x and y axes.
 */
using System.Windows.Media.Media3D;

internal sealed class SparseMatrix
{
    internal SparseMatrixNode m_xAxis;
    internal SparseMatrixNode m_yAxis;
}
