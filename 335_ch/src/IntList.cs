/// <summary>
/// Keeps a growable list of ints in an array that starts at 16 slots and doubles when full, so the
/// seventeenth Add copies into 32. Add returns the new item's index, and ToArray copies only the
/// first Count values. TreeNode holds a leaf flag, a ushort value and two child links, and
/// TreeNodePair holds two nodes.
/// </summary>
class IntList{private int[]items;private int count;public int Count{get{return count;}}[System.Runtime.CompilerServices.IndexerName("Item")]public int this[int index]{get{return items[index];}}public IntList(){items=new int[16];}public int Add(int value){if(count==items.Length){int[]grown=new int[count*2];System.Array.Copy(items,0,grown,0,count);items=grown;}items[count]=value;return count++;}public int[]ToArray(){int[]result=new int[count];System.Array.Copy(items,0,result,0,count);return result;}}sealed class TreeNode{internal bool IsLeaf;internal ushort Value;internal TreeNode Left;internal TreeNode Right;public TreeNode(){}}sealed class TreeNodePair{internal TreeNode First;internal TreeNode Second;public TreeNodePair(){}}
