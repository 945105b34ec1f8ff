/// <summary>
/// Stores ints in an array that starts with 16 slots and doubles in size when full, with Add
/// returning the slot each value went to; TreeNode and Tree hold a binary tree whose leaves carry a
/// ushort value.
/// </summary>
internal class IntList {
	private int[] items;
	private int count;

	public int Count {
		get {
			return count;
		}
	}

	public int this[int index] {
		get {
			return items[index];
		}
	}

	public IntList() {
		items = new int[16];
	}

	public int Add(int value) {
		if (count == items.Length) {
			int[] grown = new int[count * 2];
			System.Array.Copy(items, 0, grown, 0, count);
			items = grown;
		}
		items[count] = value;
		// Post-increment returns the slot just written, so the first Add returns 0 and leaves
		// count at 1.
		return count++;
	}

	public int[] ToArray() {
		int[] result = new int[count];
		System.Array.Copy(items, 0, result, 0, count);
		return result;
	}
}

internal sealed class TreeNode {
	internal bool IsLeaf;
	internal ushort Value;
	internal TreeNode Left;
	internal TreeNode Right;
}

internal sealed class Tree {
	internal TreeNode Root;
	internal TreeNode Current;
}
