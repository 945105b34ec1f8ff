/*
 * A collection that is iterated through a callback or through a copied snapshot, not through a
 * live enumerator.
 */
namespace ch.AlraBex.Lantaria
{
    public interface IConcurrentEnumerable<T>
    {
        void ForEach(Action<T> action);
        IEnumerable<T> ToIEnumerableCopy();
    }
}
