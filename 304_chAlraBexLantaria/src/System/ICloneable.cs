/*
 * A typed Clone alongside the non-generic ICloneable, so callers need no cast from object.
 */
namespace System
{
    public interface ICloneable<T> : ICloneable
    {
        T Clone();
    }
}
