using System.Collections.Generic;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ch.AlraBex.Lantaria.Controls;

/// <summary>
/// Helpers that save and restore which nodes are expanded or selected in a tree list.
/// </summary>
public static class TreeListExtension
{
	/// <summary>
	///     Gets the expanded tree list nodes.
	/// </summary>
	/// <param name="treeList">The tree list.</param>
	/// <returns>The expanded tree list nodes.</returns>
	public static IEnumerable<TreeListNode> GetExpandedTreeListNodes( this TreeList treeList )
	{
		var foundNodeList = new List<TreeListNode>();
		foreach (TreeListNode node in treeList.Nodes)
		{
			node.GetExpandedTreeListNodes( foundNodeList );
		}
		return foundNodeList;
	}

	/// <summary>
	///     Gets the collapsed tree list nodes.
	/// </summary>
	/// <param name="treeList">The tree list.</param>
	/// <returns>The collapsed tree list nodes.</returns>
	public static IEnumerable<TreeListNode> GetCollapsedTreeListNodes( this TreeList treeList )
	{
		var foundNodeList = new List<TreeListNode>();
		foreach (TreeListNode node in treeList.Nodes)
		{
			node.GetCollapsedTreeListNodes( foundNodeList );
		}
		return foundNodeList;
	}

	/// <summary>
	///     Sets the expanded tree nodes.
	/// </summary>
	/// <typeparam name="TObj">The type of the objects inside the tree nodes.</typeparam>
	/// <typeparam name="TKey">The type of the key.</typeparam>
	/// <param name="treeList">The tree list.</param>
	/// <param name="expandedKeys">The expanded keys.</param>
	/// <param name="collapsedKeys">The collapsed keys.</param>
	/// <param name="getKey">The get key function.</param>
	public static void SetExpandedTreeNodes<TObj, TKey>( this TreeList treeList,
	                                                     IEnumerable<TKey> expandedKeys, IEnumerable<TKey> collapsedKeys,
	                                                     Func<TObj, TKey> getKey )
		where TObj : class
	{
		foreach (TreeListNode node in treeList.Nodes)
		{
			node.ExpandTreeNodes( expandedKeys, collapsedKeys, getKey );
		}
	}

	/// <summary>
	///     Sets the selected tree nodes.
	/// </summary>
	/// <typeparam name="TObj">The type of the objects inside the tree nodes.</typeparam>
	/// <typeparam name="TKey">The type of the key.</typeparam>
	/// <param name="treeList">The tree list.</param>
	/// <param name="keys">The keys.</param>
	/// <param name="getKey">The get key function.</param>
	public static void SetSelectedTreeNodes<TObj, TKey>( this TreeList treeList,
	                                                     IEnumerable<TKey> keys, Func<TObj, TKey> getKey )
		where TObj : class
	{
		// Selection and focus are cleared first so nodes from an earlier state do not stay
		// selected; no node keeps focus afterwards.
		treeList.Selection.Clear();
		treeList.FocusedNode = null;
		foreach (TreeListNode node in treeList.Nodes)
		{
			node.SelectTreeNodes( keys, getKey );
		}
	}
}
