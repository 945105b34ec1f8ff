/*
 * Shows event definitions as a checkable tree whose levels come from splitting each definition
 * name on " / ". Setting Definitions rebuilds the tree through DecomposeDefinitions and BuildTree,
 * which store each definition's pair in the Tag of the node where its path ends. Check states flow
 * both ways: a user's check is pushed to all descendants, and ancestors are recomputed from their
 * children. SelectedDefinitions reads or writes those states through the node Tags. A right-click
 * popup expands or collapses the subtrees of the selected nodes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Common.Configuration.EqualityComparers;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ch.AlraBex.Lantaria.Client.Documents.EventList.Controls;

public partial class EventDefinitionTreeControl:XtraUserControl {

    /// <summary>
    /// Counts only root nodes, but any node at all implies at least one root.
    /// </summary>
    public bool HasNodes => m_treeList.Nodes.Count > 0;

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ILantariaEventDefinition[] Definitions {
        // Collects definitions depth-first, parents before children, from nodes whose Tag holds
        // definitions. Intermediate path segments add nothing unless some definition ends there.
        get {
            var definitions = new List<ILantariaEventDefinition>();
            foreach (TreeListNode node in m_treeList.Nodes) {
                GetDefinitionsDown(node, definitions);
            }
            return definitions.ToArray();
        }
        set {
            // Clearing first is required because BuildTree only appends; a null value yields an
            // empty tree.
            m_treeList.Nodes.Clear();
            BuildTree(DecomposeDefinitions(value), null);
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ILantariaEventDefinition[] SelectedDefinitions {
        // A tagged node counts as selected when it is Checked or Indeterminate, and then all
        // definitions in its Tag are returned together.
        get {
            var definitions = new List<ILantariaEventDefinition>();
            foreach (TreeListNode node in m_treeList.Nodes) {
                GetCheckStateDown(node, definitions);
            }
            return definitions.ToArray();
        }
        set {
            // Null is treated as an empty selection, which unchecks every tagged node.
            value ??= [];
            foreach (TreeListNode node in m_treeList.Nodes) {
                SetCheckStateDown(node, value);
            }
        }
    }

    public EventDefinitionTreeControl() {
        InitializeComponent();
    }

    /// <summary>
    /// Expands every root and all its descendants, unlike the popup commands, which act only on
    /// selected nodes.
    /// </summary>
    public void ExpandAll() {
        for (int i = 0; i < m_treeList.Nodes.Count; i++) {
            m_treeList.Nodes[i].Expanded = true;
            ExpandNodeDown(m_treeList.Nodes[i]);
        }
    }

    /// <summary>
    /// Pairs each definition with a queue of its name segments; BuildTree consumes one segment per
    /// tree level. For example, "Alarm / Door / Open" becomes the queue Alarm, Door, Open.
    /// </summary>
    private static IEnumerable<KeyValuePair<ILantariaEventDefinition, Queue<String>>> DecomposeDefinitions(
        IEnumerable<ILantariaEventDefinition>? definitions)
    {
        if (definitions is null) {
            return new List<KeyValuePair<ILantariaEventDefinition, Queue<String>>>(0);
        }
        var result = new List<KeyValuePair<ILantariaEventDefinition, Queue<String>>>(
            definitions.Count());

        foreach (var definition in definitions) {
            // The separator includes the surrounding spaces, so "A/B" stays a single segment. A
            // name without the separator gives a one-segment queue.
            var path = definition.Name.Split(new[] { " / " }, StringSplitOptions.None);
            var pathQueue = new Queue<String>(path.Length);
            foreach (var part in path) {
                pathQueue.Enqueue(part);
            }
            result.Add(new KeyValuePair<ILantariaEventDefinition, Queue<String>>(definition, pathQueue));
        }
        return result;
    }

    /// <summary>
    /// The GroupBy key selector dequeues a segment as it runs, so each sequence passed here must be
    /// enumerated only once per level. A second enumeration would remove another segment from every
    /// queue.
    /// </summary>
    private void BuildTree(IEnumerable<KeyValuePair<ILantariaEventDefinition, Queue<String>>> definitions,
        TreeListNode? parentNode) 
    {
        // Groups come out in order of first appearance, so siblings keep the order of the input.
        // Example: "A / B", "A / C" and "A" all fall into group "A", leaving the queues [B], [C]
        // and empty.
        foreach (IGrouping<String, KeyValuePair<ILantariaEventDefinition, Queue<String>>> nodeName in
                 definitions.GroupBy(p => p.Value.Dequeue())) 
        {
            var node = m_treeList.AppendNode(nodeName.Key, parentNode);
            node.SetValue(m_colTree.AbsoluteIndex, nodeName.Key);

            // Pairs with segments left become child nodes, and pairs with an empty queue end at
            // this node. In the example, B and C are built under A, and the pair for "A" goes into
            // A's Tag, so a node can both hold definitions and have children.
            foreach (var subDefinitions in nodeName.GroupBy(p => p.Value.Count > 0)) {
                if (subDefinitions.Key) {
                    BuildTree(subDefinitions, node);
                } else {
                    // Several definitions with the same full name share one node, and all of them
                    // are stored in its Tag.
                    node.Tag = subDefinitions.ToArray();
                }
            }
        }
    }

    /// <summary>
    /// Checks a tagged node when any of its definitions matches one in value under
    /// EventDefinitionEqualityComparer. Ancestors are recomputed only when a state actually
    /// changes. Children are visited after their parent, so a node with both a Tag and children
    /// takes the state derived from its children once any of them changes.
    /// </summary>
    private static void SetCheckStateDown(TreeListNode node, IEnumerable<ILantariaEventDefinition> value)
    {
        if (node.Tag is not null) {
            var nodes = ((KeyValuePair<ILantariaEventDefinition, Queue<String>>[])node.Tag).Select(
                keyValuePair => keyValuePair.Key).ToArray();

            var flag = value.Intersect(nodes, Singleton<EventDefinitionEqualityComparer>.Instance)
                .FirstOrDefault() is not null;

            if (flag && node.CheckState != CheckState.Checked) {
                node.CheckState = CheckState.Checked;
                UpdateCheckStateUp(node);
            } else if (!flag && node.CheckState != CheckState.Unchecked) {
                node.CheckState = CheckState.Unchecked;
                UpdateCheckStateUp(node);
            }
        }
        foreach (TreeListNode child in node.Nodes) {
            SetCheckStateDown(child, value);
        }
    }

    private static void GetCheckStateDown(TreeListNode node, List<ILantariaEventDefinition> definitions)
    {
        // Untagged nodes contribute nothing but are still descended into, so selections below
        // plain segment nodes are found.
        if (node.Tag is not null && node.CheckState != CheckState.Unchecked) {
            var nodes = ((KeyValuePair<ILantariaEventDefinition, Queue<String>>[])node.Tag).Select(
                keyValuePair => keyValuePair.Key).ToArray();

            definitions.AddRange(nodes);
        }
        foreach (TreeListNode child in node.Nodes) {
            GetCheckStateDown(child, definitions);
        }
    }

    private static void GetDefinitionsDown(TreeListNode node, List<ILantariaEventDefinition> definitions)
    {
        // Ignores check state and uses a type pattern, so a Tag of another type is skipped rather
        // than cast.
        if (node.Tag is KeyValuePair<ILantariaEventDefinition, Queue<String>>[] pairs) {
            definitions.AddRange(pairs.Select(keyValuePair => keyValuePair.Key));
        }
        foreach (TreeListNode child in node.Nodes) {
            GetDefinitionsDown(child, definitions);
        }
    }

    /// <summary>
    /// Copies the node's state to every descendant, so checking a segment checks every definition
    /// beneath it.
    /// </summary>
    private static void UpdateCheckStateDown(TreeListNode node)
    {
        foreach (TreeListNode child in node.Nodes) {
            child.CheckState = node.CheckState;
            UpdateCheckStateDown(child);
        }
    }

    /// <summary>
    /// Recomputes each ancestor from its direct children, up to the root; a root node returns at
    /// once.
    /// </summary>
    private static void UpdateCheckStateUp(TreeListNode node)
    {
        var parentNode = node.ParentNode;
        if (parentNode is null) {
            return;
        }
        parentNode.CheckState = DetermineCheckState(parentNode.Nodes);
        UpdateCheckStateUp(parentNode);
    }

    /// <summary>
    /// Returns Indeterminate as soon as a child is Indeterminate or both Checked and Unchecked
    /// children have been seen. Example: Checked, Checked, Unchecked returns Indeterminate at the
    /// third child. All Checked gives Checked, and an empty collection gives Unchecked.
    /// </summary>
    private static CheckState DetermineCheckState(TreeListNodes nodes) 
    {
        if (nodes.Count == 0) {
            return CheckState.Unchecked;
        }
        int checkedCount = 0, uncheckedCount = 0;
        foreach (TreeListNode node in nodes) {
            switch (node.CheckState) {
                case CheckState.Checked:
                    checkedCount++;
                    if (uncheckedCount > 0) {
                        return CheckState.Indeterminate;
                    }
                    break;
                case CheckState.Indeterminate:
                    return CheckState.Indeterminate;
                case CheckState.Unchecked:
                    uncheckedCount++;
                    if (checkedCount > 0) {
                        return CheckState.Indeterminate;
                    }
                    break;
            }
        }
        // Reaching here means no mix was seen, so the children are either all Checked or all
        // Unchecked.
        if (checkedCount == nodes.Count) {
            return CheckState.Checked;
        }
        return CheckState.Unchecked;
    }

    private void OnAfterCheckNode(Object sender, NodeEventArgs e)
    {
        // The user's new state is pushed to the whole subtree, then ancestors are recomputed to
        // reflect it.
        UpdateCheckStateDown(e.Node);
        UpdateCheckStateUp(e.Node);
    }

    private void OnBeforeCheckNode(Object sender, CheckNodeEventArgs e)
    {
        // The designer allows indeterminate states for display, but a click must not produce one.
        // A proposed Indeterminate becomes Unchecked when the node was Checked, and Checked
        // otherwise.
        if (e.State == CheckState.Indeterminate) {
            if (e.PrevState == CheckState.Checked) {
                e.State = CheckState.Unchecked;
            } else {
                e.State = CheckState.Checked;
            }
        }
    }

    private void OnMouseUp(Object sender, MouseEventArgs e)
    {
        // The popup opens only for a right-click on a cell of a node that has children; leaves and
        // other hit areas get no menu.
        if (e.Button != MouseButtons.Right) {
            return;
        }

        TreeListNode? node = null;
        var hitInfo = m_treeList.CalcHitInfo(e.Location);
        if (hitInfo.HitInfoType == HitInfoType.Cell) {
            node = hitInfo.Node;
        }
        if (node is null || node.HasChildren == false) {
            return;
        }
        // Selecting the node makes it a target of OnExpandAll and OnCollapseAll, which act on the
        // selection.
        node.Selected = true;
        m_popupMenuTreeList.ShowPopup(MousePosition);
    }

    private void OnExpandAll(Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
        // Expands each selected node and its entire subtree, not just the first level below it.
        for (int i = 0; i < m_treeList.Selection.Count; i++) {
            m_treeList.Selection[i].Expanded = true;
            ExpandNodeDown(m_treeList.Selection[i]);
        }
    }

    private static void ExpandNodeDown(TreeListNode node)
    {
        // The caller expands the starting node itself; this expands every descendant below it.
        foreach (TreeListNode child in node.Nodes) {
            child.Expanded = true;
            ExpandNodeDown(child);
        }
    }

    private void OnCollapseAll(Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
        // Collapses each selected node and every descendant, so expanding it again later shows
        // only one level.
        for (int i = 0; i < m_treeList.Selection.Count; i++) {
            m_treeList.Selection[i].Expanded = false;
            CollapseNodeDown(m_treeList.Selection[i]);
        }
    }

    private static void CollapseNodeDown(TreeListNode node)
    {
        foreach (TreeListNode child in node.Nodes) {
            child.Expanded = false;
            CollapseNodeDown(child);
        }
    }
}
