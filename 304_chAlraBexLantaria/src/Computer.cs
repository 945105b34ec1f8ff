using System;

namespace ch.AlraBex.Lantaria
{
    public class Computer : IComparable
    {
        internal Computer(string name)
        {
            this.Name = name;
        }

        public string Name { get; }

        /// <summary>
        /// Compares the specified object to this object.
        /// </summary>
        /// <param name="obj">The object to compare.</param>
        /// <returns>The integer value resulting from the comparison.</returns>
        /// <exception cref="ArgumentException"><paramref name="obj" /> is not an object of this type.</exception>
        public int CompareTo(object obj)
        {
            if (obj is Computer computer)
            {
                // Culture-sensitive, case-sensitive ordering by Name, used when a domain sorts its
                // computers.
                return string.Compare(Name, computer.Name);
            }

            // Null or any other type throws, because obj is Computer is false for both.
            throw new ArgumentException("Computer expected.");
        }
    }
}
