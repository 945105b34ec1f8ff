/*
 * Keeps a growable int list whose backing array doubles when full, and declares a binary tree node
 * and a pair of nodes.
 */
using System;

                                                         class IntList {
  int[] ith;
  int i;
  public int Length {
    get {
      return i;
    }
  }
  public int this[int index] {
    get {
      return ith[index];
    }
  }
  public IntList() {
    ith = new int[16];
  }
  /// <summary>
  /// Appends the value and returns its index; when all 16 starting slots are used, the array grows
  /// to 32 and the old items are copied first.
  /// </summary>
  public int Add(int ch) {
    if (i == ith.Length) {
      int[] jth = new int[i * 2];
      Array.Copy(ith, 0, jth, 0, i);
                                                                ith = jth;
    }
    ith[i] = ch;
    return i++;
  }
  /// <summary>
  /// Returns a copy trimmed to Length, so spare capacity is dropped.
  /// </summary>
  public int[] ToArray() {
    int[] jth = new int[i];
    Array.Copy(ith, 0, jth, 0, i);
    return jth;
  }
}
sealed class TreeNode
{
    internal bool IsLeaf;
    internal ushort Symbol;
    internal TreeNode Left;
    internal TreeNode Right;

    public TreeNode()
    {
    }
}
sealed class NodePair {
  internal TreeNode First;
  internal TreeNode Second;
  public NodePair() {
  }
}
