/*
 * Stores ints in an array that starts with 16 slots and doubles when full, so the 17th Add grows
 * it to 32. Add returns the new item's index, and ToArray copies only the used slots. It also
 * declares binary tree nodes and a tree that holds a Root and a Current node.
 */
namespace BigQuery.Object{internal class IntList{private int[]items;private int count;public int Count{get{return count;}}[System.Runtime.CompilerServices.IndexerName("Item")]public int this[int index]{get{return items[index];}}public IntList(){items=new int[16];}public int Add(int value){if(count==items.Length){int[]c=new int[count*2];System.Array.Copy(items,0,c,0,count);items=c;}items[count]=value;return count++;}public int[]ToArray(){int[]c=new int[count];System.Array.Copy(items,0,c,0,count);return c;}}}namespace BigQuery.Object.Embedding{
internal sealed class TreeNode{internal bool IsLeaf;internal ushort Value;internal TreeNode Left;internal TreeNode Right;public TreeNode(){}}
internal sealed class Tree{internal TreeNode Root;internal TreeNode Current;public Tree(){}}}
