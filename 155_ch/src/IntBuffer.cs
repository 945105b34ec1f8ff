using System;

/// <summary>
/// Growable array of ints.
/// </summary>
internal class IntBuffer {

    int[] items;
    int count;

    public IntBuffer () {
        items = new int[16];
    }

    /// <summary>
    /// Number of items in array
    /// </summary>
    public int Count {
        get {
            return count;
        }
    }

    /// <summary>
    /// Only indices below Count hold added values; slots from Count up to capacity read as zero.
    /// </summary>
    public int this[int index] {
        get {
            return items[index];
        }
    }

    /// <summary>
    /// Append the item and return its index
    /// </summary>
    public int Add (int value) {

        // Doubling keeps appends amortized constant time; starting at 16, capacity goes 16, 32,
        // 64.
        if (count == items.Length) {
            int[] grown = new int[count*2];
            System.Array.Copy (items, 0, grown, 0, count);
            items = grown;
        }

        items[count] = value;
        return count++;
    }

    /// <summary>
    /// Copies just the used slots, so callers never see spare capacity.
    /// </summary>
    public int[] ToArray() {
        var result = new int[count];
        System.Array.Copy(items, 0, result, 0, count);
        return result;
    }
}
