/*
 * Collects integers in an array that doubles when full, with Add returning each value's position
 * and GetArray copying out only the filled slots; beside it sit a node type with a flag, a symbol
 * and two node links, and a holder for two nodes.
 */
using System;

namespace SolviRex.DataInterfaces.Device
{
    internal class HuffmanTree
    {
        private int[] freq;
        private int freqindex;

        public int Size
        {
            get
            {
                return freqindex;
            }
        }
        public int this[int index]
        {
            get
            {
                return freq[index];
            }
        }

        public HuffmanTree()
        {
            freq = new int[16];
        }

        public int Add(int val)
        {
            // Capacity starts at 16, so the 17th Add copies the 16 values into a 32-slot array.
            if (freqindex == freq.Length)
            {
                int[] newfreq = new int[freqindex * 2];
                Array.Copy(freq, 0, newfreq, 0, freqindex);
                freq = newfreq;
            }
            freq[freqindex] = val;
            // Returns the slot just written, then advances the count, so the first Add returns 0.
            return freqindex++;
        }

        public int[] GetArray()
        {
            int[] ret = new int[freqindex];
            Array.Copy(freq, 0, ret, 0, freqindex);
            return ret;
        }

    }
    internal sealed class Node
    {
        internal bool flag;
        internal ushort symbol;
        internal Node ln, rn;
    }
    internal sealed class HuffmanForest
    {
        internal Node first;
        internal Node second;
    }
}
