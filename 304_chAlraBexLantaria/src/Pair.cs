namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Class to represent a pair of values
    /// </summary>
    /// <typeparam name="T1">First type</typeparam>
    /// <typeparam name="T2">Second type</typeparam>
    public class Pair<T1, T2>
    {
        /// <summary>
        /// Gets or sets the item1.
        /// </summary>
        /// <value>The item1.</value>
        public T1 Item1 { get; set; }

        /// <summary>
        /// Gets or sets the item2.
        /// </summary>
        /// <value>The item2.</value>
        public T2 Item2 { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Pair{T1, T2}"/> class.
        /// </summary>
        /// <param name="item1">The item1.</param>
        /// <param name="item2">The item2.</param>
        public Pair(T1 item1, T2 item2)
        {
            // Unlike a tuple, both items can be reassigned after construction. Equality is by
            // reference, since Equals is not overridden.
            Item1 = item1;
            Item2 = item2;
        }
    }
}
