using System;
using Nevron.Nov.DataStructures;

namespace Nevron.Nov.DataStructures
{
    /// <summary>
    /// A node iterator that unsafely casts nodes to TTo from the underlying node iterator's type.
    /// </summary>
    public class NUnsafeCastIterator<TFrom, TTo> : 
		INIterator<TTo> where TTo : TFrom
    {
		private INIterator<TFrom> m_Iterator;
		private TTo m_Current;

        /// <summary>
        /// Creates a new NUnsafeCastIterator with the specified underlying node iterator.
        /// </summary>
        /// <param name="it">the underlying node iterator.</param>
        public NUnsafeCastIterator(INIterator<TFrom> it)
        {
			if (it == null)
			{
				throw new System.ArgumentNullException("it");
			}

			this.m_Iterator = it;
			// Current holds the default value until the first successful MoveNext.
			this.m_Current = default(TTo);
        }

        /// <summary>
        /// Gets the element in the collection at the current position of the enumerator.
        /// </summary>
        public TTo Current
        {
            get
            {
                return this.m_Current;
            }
        }

        /// <summary>
        /// Advances the enumerator to the next element of the collection.
        /// </summary>
        /// <returns></returns>
        public bool MoveNext()
        {
            if (this.m_Iterator.MoveNext())
            {
                // The cast goes through object so the generic conversion compiles; value types are
                // boxed and then unboxed here.
                this.m_Current = (TTo)(object)this.m_Iterator.Current;
                return true;
            }
			// Current keeps the last element after the end is reached; it is not cleared.
			return false;
        }

        /// <summary>
        /// Resets the enumerator to its initial position, which is before the first element in the collection.
        /// </summary>
        public void Reset()
        {
            // Only the underlying iterator is reset; Current keeps its old value until the next
            // MoveNext.
            this.m_Iterator.Reset();
        }
    }
}
