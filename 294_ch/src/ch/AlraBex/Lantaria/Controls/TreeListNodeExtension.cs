/*
 * Recursive helpers that walk a TreeListNode and all its descendants depth-first, visiting each
 * parent before its children. They collect expanded or collapsed nodes into a caller's collection,
 * force the expansion state, or restore expansion and selection from keys read out of each node's
 * data record.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;

namespace ch.AlraBex.Lantaria.Controls;

public static class TreeListNodeExtension
{
	#region Public

	public static void CollapseAllRecursive( this TreeListNode node )
	{
		CollapseRecursive( node );
	}

	public static void ExpandAllRecursive( this TreeListNode node )
	{
		ExpandRecursive( node );
	}

	public static void GetExpandedTreeListNodes( this TreeListNode node, ICollection<TreeListNode> list )
	{
		// Nodes are appended in pre-order to the caller's list, which is never cleared, so
		// repeated calls accumulate.
		if (node.Expanded)
		{
			list.Add( node );
		}
		foreach (TreeListNode child in node.Nodes)
		{
			child.GetExpandedTreeListNodes( list );
		}
	}

	public static void GetCollapsedTreeListNodes( this TreeListNode node, ICollection<TreeListNode> list )
	{
		if (!node.Expanded)
		{
			list.Add( node );
		}
		foreach (TreeListNode child in node.Nodes)
		{
			child.GetCollapsedTreeListNodes( list );
		}
	}

	public static void ExpandTreeNodes<TObj, TKey>( this TreeListNode node,
	                                                IEnumerable<TKey> expandedKeys, IEnumerable<TKey> collapsedKeys,
	                                                Func<TObj, TKey> getKey )
		where TObj : class
	{
		if (node.TreeList.GetDataRecordByNode( node ) is TObj obj)
		{
			// A node is expanded if its key is in expandedKeys or absent from collapsedKeys, so
			// unknown keys expand; for example, key 5 in neither list gives true. Nodes whose
			// record is not a TObj keep their state, but their children are still visited.
			node.Expanded = expandedKeys.Contains( getKey( obj ) ) || !collapsedKeys.Contains( getKey( obj ) );
		}

		foreach (TreeListNode child in node.Nodes)
		{
			child.ExpandTreeNodes( expandedKeys, collapsedKeys, getKey );
		}
	}

	public static void SelectTreeNodes<TObj, TKey>( this TreeListNode node, IEnumerable<TKey> keys,
	                                                Func<TObj, TKey> getKey )
		where TObj : class
	{
		// This only sets Selected to true; clearing any earlier selection is left to the caller.
		if (node.TreeList.GetDataRecordByNode( node ) is TObj obj && keys.Contains( getKey( obj ) ))
		{
			node.Selected = true;
		}

		foreach (TreeListNode child in node.Nodes)
		{
			child.SelectTreeNodes( keys, getKey );
		}
	}

	#endregion

	#region Private

	private static void CollapseRecursive( TreeListNode node )
	{
		node.Expanded = false;
		foreach (TreeListNode child in node.Nodes)
		{
			CollapseRecursive( child );
		}
	}

	private static void ExpandRecursive( TreeListNode node )
	{
		node.ExpandAll();
		foreach (TreeListNode child in node.Nodes)
		{
			ExpandRecursive( child );
		}
	}

	#endregion
}
