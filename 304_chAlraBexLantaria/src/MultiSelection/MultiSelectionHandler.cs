using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.MultiSelection
{
    ///<summary>
    /// You can use this class to handle multi selection in a Tree or DataGrid
    ///</summary>
    public class MultiSelectionHandler<T> where T : class
    {
        /// <summary>
        /// Takes the anchor and the clicked node and returns every node of the range; the handler
        /// does not order them.
        /// </summary>
        private readonly Func<T, T, IEnumerable<T>> _adjacentNodesGetter;

        private T _lastSelectedNode;

        private T _firstNodeInvolvedInAdjacentCollection;

        /// <summary>
        /// Builds a new handler for the selection 
        /// </summary>
        /// <param name="adjacentNodesGetter">The method to get an Enumerable of T objects, taking as input the 2 T objects in the selection's beginning and end</param>
        public MultiSelectionHandler(Func<T, T, IEnumerable<T>> adjacentNodesGetter)
        {
            _adjacentNodesGetter = adjacentNodesGetter;
        }
        /// <summary>
        /// To handle multi selection in a Tree or DataGrid
        /// </summary>
        /// <param name="selectedNodes">The list to use as a store for the new selected nodes</param>
        /// <param name="selectedNode">The node to add to the list of selected nodes</param>
        /// <param name="modifier">If specified, modifies the selection behaviour</param>
        public void HandleSelection(IList<T> selectedNodes, T selectedNode, SelectionModifier modifier = SelectionModifier.None)
        {
            switch (modifier)
            {
                case SelectionModifier.None:
                    //in this case (no modifier), select the new, deselect all other already selected.
                    HandleSimpleSelection(selectedNodes, selectedNode);
                    break;
                case SelectionModifier.MultipleIndividual:
                    //in this case (ctrl modifier), create a list where all already selected except the new one.
                    HandleMultipleIndividualSelection(selectedNodes, selectedNode);
                    break;
                case SelectionModifier.MultipleAdjacent:
                    //in this case (shift modifier), create a list where all in between the previous and the new one are selected
                    HandleMultipleAdjacentSelection(selectedNodes, selectedNode);
                    break;
                default:
                    // Only the three listed modifiers are accepted; any other value throws before
                    // the last selected node is updated.
                    throw new ArgumentOutOfRangeException(nameof(modifier), modifier, null);
            }
            _lastSelectedNode = selectedNode;
        }

        /// <summary>
        /// To handle clear multi selection in a Tree or DataGrid
        /// </summary>
        /// <param name="selectedNodes">The list to clear</param>
        public void ClearSelection(IList<T> selectedNodes)
        {
            // Both the last node and the range anchor are reset so the next range selection starts
            // from the clicked node.
            selectedNodes.Clear();
            _lastSelectedNode = null;
            _firstNodeInvolvedInAdjacentCollection = null;
        }

        private void HandleSimpleSelection(IList<T> selectedNodes, T selectedNode)
        {
            // A plain click ends any range, so the next range selection picks a fresh anchor.
            _firstNodeInvolvedInAdjacentCollection = null;
            // The removals are copied to a list first because the list cannot change while it is
            // being enumerated.
            selectedNodes.Where(n => !Equals(n, selectedNode)).ToList().ForEach(n => selectedNodes.Remove(n));
            if (!selectedNodes.Contains(selectedNode)) selectedNodes.Add(selectedNode);
        }
        
        private void HandleMultipleIndividualSelection(IList<T> selectedNodes, T selectedNode)
        {
            // A ctrl click also drops the anchor, so the next shift click anchors on this node
            // when it is still selected.
            _firstNodeInvolvedInAdjacentCollection = null;
            if (selectedNodes.Contains(selectedNode)) selectedNodes.Remove(selectedNode);
            else selectedNodes.Add(selectedNode);
        }

        private void HandleMultipleAdjacentSelection(IList<T> selectedNodes, T selectedNode)
        {
            // The anchor stays fixed over successive shift clicks, so each one replaces the range
            // instead of adding to it.
            if (_firstNodeInvolvedInAdjacentCollection == null)
            {
                // The last clicked node is used as the anchor only while it is still selected.
                // Otherwise the clicked node anchors itself, and the range is then just that node
                // if the getter returns it.
                if (_lastSelectedNode != null && selectedNodes.Contains(_lastSelectedNode))
                    _firstNodeInvolvedInAdjacentCollection = _lastSelectedNode;
                else
                    _firstNodeInvolvedInAdjacentCollection = selectedNode;
            }
            var nodes = _adjacentNodesGetter(_firstNodeInvolvedInAdjacentCollection, selectedNode );

            // The selection becomes exactly the range: nodes outside it are dropped, and missing
            // ones are added in the getter's order.
            selectedNodes.Where(n => !nodes.Contains(n)).ToList().ForEach(n => selectedNodes.Remove(n));
            nodes.Where(n => !selectedNodes.Contains(n)).ToList().ForEach(n => selectedNodes.Add(n));

        }
    }
}
