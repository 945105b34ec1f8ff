using System;

namespace QuaneFen.Dependency.Utilities
{
    /// <summary>
    /// Growable list where entry i holds the parent index of vertex i, so a vertex is identified by
    /// the order it was added.
    /// </summary>
    class Hierarchy
    {
        int[] adjacency;
        int numVerticies;

        public int NumVertices
        {
            get { return numVerticies; }
        }

        public int this[int index]
        {
            get { return adjacency[index]; }
        }

        public Hierarchy()
        {
            this.adjacency = new int[16];
        }

        public int AddVertex(int parent)
        {
            // This is just your standard dynamically sized array routine adapted to
            // just these two lines.
            if (this.numVerticies == this.adjacency.Length)
            {
                // Doubling from the initial 16 gives capacities 16, 32, 64, keeping appends
                // amortized constant; the starting capacity is never zero, so doubling always
                // grows.
                int[] intArray = new int[this.numVerticies * 2];
                Array.Copy(this.adjacency, 0, intArray, 0, this.numVerticies);
                this.adjacency = intArray;
            }
            this.adjacency[this.numVerticies] = parent;
            // Returns the new vertex's index, then advances the count.
            return this.numVerticies++;
        }

        public int[] ToArray()
        {
            int[] intArray = new int[this.numVerticies];
            // Copies only the used entries, dropping spare capacity.
            Array.Copy(this.adjacency, 0, intArray, 0, this.numVerticies);
            return intArray;
        }
    }
}
