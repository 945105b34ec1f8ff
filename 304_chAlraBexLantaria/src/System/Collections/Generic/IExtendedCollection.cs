/*
 * A generic collection that can add a whole sequence at once.
 */
namespace System.Collections.Generic
{
    public interface IExtendedCollection<T> : ICollection<T>, IEnumerable<T>, System.Collections.IEnumerable
    {
        void AddRange(IEnumerable<T> collection);
    }
}
