/*
 * Holds two TreeNode references, First and Second, in one object.
 */
namespace Lantaria.DataManagement.Hdf {
    sealed class TreeNodePair {
        internal TreeNode First;
        internal TreeNode Second;
    }
}
