/*
 * Immutable pair passed as one argument: a root node of type T and an ICopyable<T> parent, both
 * set only by the constructor.
 */
namespace ch.AlraBex.Lantaria
{
    public class PasteTargetInformation<T>
    {
        public T ReferenceOwnerRootNode { get; }
        public ICopyable<T> Parent { get; }

        public PasteTargetInformation(T referenceOwnerRootNode, ICopyable<T> parent)
        {
            ReferenceOwnerRootNode = referenceOwnerRootNode;
            Parent = parent;
        }
    }
}
