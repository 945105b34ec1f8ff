/*
 * Groups two TreeNode references, First and Second, in one object.
 */
namespace Lantaria.DataRepository.Database.Opc.BinaryFormat
{
    internal sealed class TreePair
    {
        internal TreeNode First;

        internal TreeNode Second;
    }
}
