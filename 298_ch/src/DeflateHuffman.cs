/*
 * Builds and uses DEFLATE-style Huffman tables: the fixed literal/length and distance codes,
 * canonical codes from bit lengths, decode trees, and the base/extra-bit tables that map match
 * lengths and distances to symbols. The static constructor fills every shared table and the fixed
 * tree before any member runs. Length-limited code lengths come from symbol frequencies through
 * the nested package-merge class, and CodesFromLengths turns them into canonical codes.
 * WeightedSum and FixedCodeBitCount give the bit cost of symbol counts under given lengths or
 * under the fixed codes. RunLengthEncode compresses a code-length sequence, and RepeatExtraBits
 * says how many bits each repeat symbol's extra value needs.
 */
using System;

internal sealed class DeflateHuffman
{
    internal static HuffmanCode[] FixedLiteralCodes;
    internal static HuffmanCode[] FixedDistanceCodes;
    /// <summary>
    /// Decode trees for the fixed codes: First walks literal/length codes, Second walks distance
    /// codes.
    /// </summary>
    internal static BinaryNodePair FixedTree;
    /// <summary>
    /// Order in which the 19 code-length-alphabet lengths are stored in a dynamic block header.
    /// </summary>
    internal static readonly int[] CodeLengthOrder;
    /// <summary>
    /// Indexed by literal/length symbol minus 257, so symbol 257 covers length 3 and symbol 285
    /// covers length 258.
    /// </summary>
    internal static readonly int[] LengthBase;
    internal static readonly int[] LengthExtraBits;
    internal static readonly int[] DistanceBase;
    internal static readonly int[] DistanceExtraBits;
    static DeflateHuffman()
    {
        FixedLiteralCodes = new HuffmanCode[288];
        FixedDistanceCodes = new HuffmanCode[32];
        CodeLengthOrder = new int[19]
        {
            16, 17, 18, 0, 8, 7, 9, 6, 10, 5, 11, 4, 12, 3, 13, 2, 14, 1, 15
        };
        LengthBase = new int[29]
        {
            3, 4, 5, 6, 7, 8, 9, 10, 11, 13, 15, 17, 19, 23, 27, 31,
            35, 43, 51, 59, 67, 83, 99, 115, 131, 163, 195, 227, 258
        };
        // Indices 0-7 stay 0, then each group of four gains a bit (8-11 get 1 … 24-27 get 5), and
        // index 28 (length 258) is left at 0.
        LengthExtraBits = new int[29];
        int extraBits = 0;
        for (int index = 8; index < 28; ++index)
        {
            if (index % 4 == 0) ++extraBits;
            LengthExtraBits[index] = extraBits;
        }

        DistanceBase = new int[30]
        {
            1, 2, 3, 4, 5, 7, 9, 13, 17, 25, 33, 49, 65, 97, 129, 193,
            257, 385, 513, 769, 1025, 1537, 2049, 3073, 4097, 6145, 8193, 12289, 16385, 24577
        };
        // Indices 0-3 stay 0, then each pair gains a bit, so 4-5 get 1 and 28-29 get 13.
        DistanceExtraBits = new int[30];
        extraBits = 0;
        for (int index = 4; index < 30; ++index)
        {
            if (index % 2 == 0) ++extraBits;
            DistanceExtraBits[index] = extraBits;
        }

        // Fixed literal codes in four bands: 0-143 get 8-bit codes from 48, 144-255 get 9-bit
        // codes from 400, 256-279 get 7-bit codes from 0, and 280-287 get 8-bit codes from 192.
        for (int symbol = 0; symbol <= 143; ++symbol)
        {
            FixedLiteralCodes[symbol].Code = 48 + symbol;
            FixedLiteralCodes[symbol].Length = 8;
        }

        for (int symbol = 144; symbol <= 255; ++symbol)
        {
            FixedLiteralCodes[symbol].Code = 400 + symbol - 144;
            FixedLiteralCodes[symbol].Length = 9;
        }

        for (int symbol = 256; symbol <= 279; ++symbol)
        {
            FixedLiteralCodes[symbol].Code = symbol - 256;
            FixedLiteralCodes[symbol].Length = 7;
        }

        for (int symbol = 280; symbol <= 287; ++symbol)
        {
            FixedLiteralCodes[symbol].Code = 192 + symbol - 280;
            FixedLiteralCodes[symbol].Length = 8;
        }

        for (int symbol = 0; symbol <= 31; ++symbol)
        {
            FixedDistanceCodes[symbol].Code = symbol;
            FixedDistanceCodes[symbol].Length = 5;
        }

        FixedTree = BuildTreePair(FixedLiteralCodes, FixedDistanceCodes);
    }

    /// <summary>
    /// Bit cost of counts under per-symbol lengths; weights must be at least as long as counts.
    /// </summary>
    internal static int WeightedSum(int[] counts, int[] weights)
    {
        int index = default;
        int sum = 0;
        for (; index < counts.Length; ++index) sum += counts[index] * weights[index];
        return sum;
    }

    /// <summary>
    /// Bits the fixed codes would spend on these counts, excluding extra bits; the arrays may hold
    /// at most 288 and 32 entries.
    /// </summary>
    internal static int FixedCodeBitCount(int[] literalCounts, int[] distanceCounts)
    {
        int index = default;
        int sum = 0;
        for (; index < literalCounts.Length; ++index) sum += literalCounts[index] * FixedLiteralCodes[index].Length;
        int distanceIndex;
        for (distanceIndex = 0; distanceIndex < distanceCounts.Length; ++distanceIndex) sum += distanceCounts[distanceIndex] * FixedDistanceCodes[distanceIndex].Length;
        return sum;
    }

    internal static HuffmanCode[] CodesFromLengths(int[] lengths)
    {
        int index = default;
        HuffmanCode[] codes = new HuffmanCode[lengths.Length];
        for (; index < lengths.Length; ++index) codes[index].Length = lengths[index];

        AssignCodes(codes);
        return codes;
    }

    /// <summary>
    /// Assigns canonical codes in place: shorter codes come first, and within one length codes rise
    /// with symbol index. Example lengths {2,1,3,3} give nextCodes 0, 2, 6 for lengths 1-3, so the
    /// codes are 2, 0, 6, 7.
    /// </summary>
    internal static void AssignCodes(HuffmanCode[] codes)
    {
        int symbol = default;
        int code = default;
        int index = default;
        int bits = default;
        // Needs a non-empty array; the longest length sizes the count tables.
        int maxLength = codes[0].Length;
        int lengthIndex;
        for (lengthIndex = 1; lengthIndex < codes.Length; ++lengthIndex) if (maxLength < codes[lengthIndex].Length) maxLength = codes[lengthIndex].Length;

        int[] lengthCounts = new int[maxLength + 1];
        for (index = 0; index < codes.Length; ++index) lengthCounts[codes[index].Length]++;

        // Unused symbols must not count as codes, or every code start would shift.
        lengthCounts[0] = 0;
        int[] nextCodes = new int[maxLength + 1];
        for (bits = 1; bits <= maxLength; ++bits)
        {
            // Addition binds tighter than the shift, so this is (code + count of the previous
            // length) doubled.
            code = (code + lengthCounts[bits - 1] << 1);
            nextCodes[bits] = code;
        }

        for (symbol = 0; symbol < codes.Length; ++symbol)
        {
            int length = codes[symbol].Length;
            // Zero-length symbols keep whatever Code they already held.
            if (length != 0)
            {
                codes[symbol].Code = nextCodes[length];
                nextCodes[length]++;
            }
        }
    }

    internal static BinaryNodePair BuildTreePair(HuffmanCode[] literalCodes, HuffmanCode[] distanceCodes)
    {
        return new BinaryNodePair
        {
            First = BuildTree(literalCodes),
            Second = BuildTree(distanceCodes)
        };
    }

    /// <summary>
    /// Collects only symbols with a nonzero length, then builds the tree from the root at depth 0
    /// and prefix 0.
    /// </summary>
    internal static BinaryNode BuildTree(HuffmanCode[] codes)
    {
        int symbol = default;
        int count = default;
        SymbolCode symbolCode = default;
        SymbolCode[] symbolCodes = new SymbolCode[codes.Length];
        for (; symbol < codes.Length; ++symbol)
        {
            if (codes[symbol].Length <= 0)
            {
                continue;
            }

            symbolCode = default;
            symbolCode.Symbol = (ushort)symbol;
            symbolCode.Code = codes[symbol];
            symbolCodes[count++] = symbolCode;
        }

        return BuildSubtree(symbolCodes, count, 0, 0);
    }

    /// <summary>
    /// Every code passed in shares the first depth bits, equal to prefix; codes are split on their
    /// next bit, most significant first.
    /// </summary>
    private static BinaryNode BuildSubtree(SymbolCode[] symbolCodes, int count, int prefix, int depth)
    {
        SymbolCode[] oneCodes = new SymbolCode[count];
        SymbolCode[] zeroCodes = new SymbolCode[count];
        int oneCount = 0;
        int zeroCount = 0;
        BinaryNode node = new BinaryNode
        {
            IsLeaf = false
        };
        for (int index = 0; index < count; ++index)
        {
            SymbolCode symbolCode = symbolCodes[index];
            // A code that ends exactly here makes this node a leaf, and no children are built
            // under it.
            if (symbolCode.Code.Length == depth && symbolCode.Code.Code == prefix)
            {
                node.IsLeaf = true;
                node.Value = symbolCode.Symbol;
                continue;
            }

            // Shifting by Length - depth - 1 brings the bit at this depth to the bottom; for a
            // 7-bit code at depth 0 that is bit 6.
            if ((symbolCode.Code.Code >> symbolCode.Code.Length - depth - 1 &
                 1) != 0)
            {
                oneCodes[oneCount++] = symbolCode;
            }
            else
            {
                zeroCodes[zeroCount++] = symbolCode;
            }
        }

        if (!node.IsLeaf)
        {
            // Left follows a 0 bit and Right a 1 bit; a branch no code uses stays null.
            if (zeroCount > 0) node.Left = BuildSubtree(zeroCodes, zeroCount, prefix << 1, depth + 1);
            if (oneCount > 0)
                node.Right = BuildSubtree(oneCodes, oneCount, prefix << 1 | 1, depth + 1);
        }

        return node;
    }

    /// <summary>
    /// Example: symbol 269 gives base 19 with 2 extra bits, covering lengths 19-22.
    /// </summary>
    internal static void DecodeLength(int symbol, out int lengthBase, out int extraBits)
    {
        lengthBase = LengthBase[symbol - 257];
        extraBits = LengthExtraBits[symbol - 257];
    }

    internal static void EncodeLength(int length, out int symbol, out int extraValue, out int extraBits)
    {
        // Expects a length from 3 to 258. A miss returns the complement of the insertion point, so
        // ~index - 1 is the largest base not above the length. Example: length 20 misses before 23
        // (index 13), lands on index 12, base 19, symbol 269, extra value 1 in 2 bits.
        int index = Array.BinarySearch(LengthBase, length);
        if (index < 0) index = ~index - 1;
        symbol = index + 257;
        extraValue = length - LengthBase[index];
        extraBits = LengthExtraBits[index];
    }

    internal static void EncodeDistance(int distance, out int symbol, out int extraValue, out int extraBits)
    {
        // Same search for distances 1-32768. Example: 100 falls between 97 and 129, so symbol 13,
        // extra value 3, 5 extra bits.
        int index = Array.BinarySearch(DistanceBase, distance);
        if (index < 0) index = ~index - 1;
        symbol = index;
        extraValue = distance - DistanceBase[index];
        extraBits = DistanceExtraBits[index];
    }

    internal static int[] ComputeCodeLengths(int[] frequencies, int maxLength)
    {
        return PackageMerge.ComputeLengths(frequencies, maxLength);
    }

    /// <summary>
    /// Caps code lengths at 15 bits.
    /// </summary>
    internal static int[] ComputeCodeLengths(int[] frequencies)
    {
        return PackageMerge.ComputeLengths(frequencies, 15);
    }

    /// <summary>
    /// Extra bits that follow repeat symbol 16, 17 or 18; every other symbol has none.
    /// </summary>
    internal static int RepeatExtraBits(int symbol)
    {
        switch (symbol)
        {
            case 16:
                return 2;
            case 17:
                return 3;
            case 18:
                return 7;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Output mixes symbols and raw values: each 16, 17 or 18 is followed by its repeat count minus
    /// the minimum, so a reader must use RepeatExtraBits rather than treat that value as a symbol.
    /// </summary>
    internal static int[] RunLengthEncode(int[] lengths, int offset, int count)
    {
        IntList output = new IntList();
        int position = 0;
        int runLength;
        for (; position < count; position += runLength)
            if (lengths[offset + position] == 0)
            {
                runLength = 1;
                // A zero run is capped at 138, the most one 18 can express.
                while (position + runLength < count && runLength < 138 &&
                       lengths[offset + position + runLength] == 0)
                    ++runLength;
                // One or two zeros are cheaper as literals; 3-10 use 17 (value 0-7), and 11-138
                // use 18 (value 0-127).
                if (runLength < 3)
                {
                    if (runLength >= 1) output.Add(0);

                    if (runLength >= 2) output.Add(0);
                }
                else if (runLength < 11)
                {
                    output.Add(17);
                    output.Add(runLength - 3);
                }
                else
                {
                    output.Add(18);
                    output.Add(runLength - 11);
                }
            }
            else
            {
                int length = lengths[offset + position++];
                output.Add(length);
                // Up to six copies of the value just emitted can follow as one 16. Example:
                // 5,5,5,5,5 gives 5, 16, 1.
                for (runLength = 0; position + runLength < count && runLength < 6; ++runLength)
                    if (lengths[offset + position + runLength] != length)
                        break;

                if (runLength >= 3)
                {
                    output.Add(16);
                    output.Add(runLength - 3);
                }
                else
                {
                    // Fewer than three copies are not worth a 16; zeroing the run means only the
                    // literal already consumed advances position.
                    runLength = 0;
                }
            }


        return output.ToArray();
    }

    private sealed class PackageMerge
    {
        /// <summary>
        /// Returns a length per symbol in the original order; zero-frequency symbols get length 0.
        /// </summary>
        internal static int[] ComputeLengths(int[] frequencies, int maxLength)
        {
            int[] sorted = default;
            int firstNonZero = default;
            int index = default;
            int[] order = new int[frequencies.Length];
            for (index = 0; index < order.Length; ++index) order[index] = index;

            sorted = new int[frequencies.Length];
            Array.Copy(frequencies, sorted, frequencies.Length);
            // Sorts frequencies ascending and permutes the symbol indices with them, so order maps
            // sorted slots back to symbols.
            Array.Sort(sorted, order);
            for (firstNonZero = 0; firstNonZero < sorted.Length && sorted[firstNonZero] == 0; ++firstNonZero)
            {
            }

            int[] nonZero = new int[sorted.Length - firstNonZero];
            Array.Copy(sorted, firstNonZero, nonZero, 0, nonZero.Length);
            // No used symbol yields no lengths; a single used symbol still needs one bit, so it
            // gets length 1.
            int[] sortedLengths = nonZero.Length switch
            {
                0 => new int[0],
                1 => new int[1]
                {
                    1
                },
                _ => PackageMergeLengths(nonZero, maxLength),
            };
            int[] lengths = new int[frequencies.Length];
            for (index = 0; index < sortedLengths.Length; ++index) lengths[order[index + firstNonZero]] = sortedLengths[index];

            return lengths;
        }

        /// <summary>
        /// Expects ascending nonzero frequencies, at least two. Example with maxLength 2 and
        /// {1,1,2,4}: level 1 is 1,1,2,2(package),4,6; taking six items gives each symbol 1 and
        /// leaves two packages, which take all four items of level 0, so all lengths end at 2.
        /// </summary>
        private static int[] PackageMergeLengths(int[] frequencies, int maxLength)
        {
            int[] lengths = new int[frequencies.Length];
            int symbolCount = lengths.Length;
            int[][] levels = new int[maxLength][];
            // Pairs adjacent items into packages; an odd last item is left unpackaged.
            int[] packages = new int[frequencies.Length / 2];
            for (int i = 0; i < packages.Length; i++) packages[i] = frequencies[i * 2] + frequencies[i * 2 + 1];

            levels[0] = frequencies;
            for (int j = 1; j < maxLength; j++)
            {
                int[] merged = Merge(packages, frequencies);
                levels[j] = merged;
                packages = new int[merged.Length / 2];
                for (int k = 0; k < packages.Length; k++)
                    packages[k] = merged[k * 2] + merged[k * 2 + 1];
            }

            // Package-merge keeps 2n-2 items from the top list, so the scan starts with n-1 items
            // to take in pairs.
            int active = symbolCount - 1;
            int level = maxLength - 1;
            while (level >= 0)
            {
                int[] items = levels[level];
                int packageCount = 0;
                int symbol = 0;
                int item = 0;
                while (item < active * 2)
                {
                    // Original frequencies come up in order, so an item equal to the next
                    // unclaimed one is that symbol and deepens its code by one; any other item is
                    // a package, and each package chosen makes two items count at the level below.
                    if (symbol < frequencies.Length && frequencies[symbol] == items[item])
                    {
                        lengths[symbol]++;
                        symbol++;
                    }
                    else
                    {
                        packageCount++;
                    }

                    item++;
                }

                active = packageCount;
                level--;
            }

            return lengths;
        }

        private static int[] Merge(int[] first, int[] second)
        {
            int firstIndex = default;
            int secondIndex = default;
            int outputIndex = 0;
            int[] merged = new int[first.Length + second.Length];
            firstIndex = 0;
            secondIndex = 0;
            while (firstIndex < first.Length && secondIndex < second.Length)
            {
                // Strict comparison means ties take from second, the original frequencies, so a
                // symbol precedes an equal-valued package, which the selection scan relies on.
                if (first[firstIndex] < second[secondIndex])
                {
                    merged[outputIndex++] = first[firstIndex++];
                }
                else
                {
                    merged[outputIndex++] = second[secondIndex++];
                }
            }

            while (firstIndex < first.Length) merged[outputIndex++] = first[firstIndex++];

            while (secondIndex < second.Length) merged[outputIndex++] = second[secondIndex++];

            return merged;
        }
    }

    /// <summary>
    /// Keeps a symbol's index with its code while BuildSubtree splits codes between branches.
    /// </summary>
    private struct SymbolCode
    {
        internal HuffmanCode Code;

        internal ushort Symbol;
    }
}
