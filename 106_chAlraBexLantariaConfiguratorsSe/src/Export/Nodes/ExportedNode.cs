using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export.Nodes
{
    /// <summary>
    /// Represents an exported configuration node
    /// </summary>
    public class ExportedNode : ExportedNodePropertiesOwner
    {
        /// <summary>
        /// Keyed by section name. Adding the same name twice throws.
        /// </summary>
        private readonly Dictionary<string, ExportedNodeSection> _sections = new();

        /// <summary>
        /// Gets the name of the node.
        /// </summary>
        /// <value>A <see cref="string"/> value that represents the name of the node.</value>
        public string Name { get; }

        /// <summary>
        /// Gets sections.
        /// </summary>
        /// <value>A <see cref="IEnumerable{T}"/> value that represents the sections.</value>
        public IEnumerable<ExportedNodeSection> Sections => _sections.Values;

        /// <summary>
        /// Gets the title of the node.
        /// </summary>
        /// <value>A <see cref="string"/> value that represents the title of the node.</value>
        public string Title { get; set; }

        /// <summary>
        /// Gets if the title should be used.
        /// </summary>
        /// <value>A <see cref="bool"/> value that represents whether the title should be used or not.</value>
        public bool UseTitle { get; set; }

        /// <summary>
        /// Gets all properties (also from the sections)
        /// </summary>
        /// <value>
        /// A <see cref="IEnumerable{T}"/> representing all properties.
        /// </value>
        public IEnumerable<ExportedNodeProperty> AllProperties => Properties.Union(Sections.SelectMany(s => s.Properties));

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportedNode"/> class.
        /// </summary>
        /// <param name="name">The name of the node.</param>
        public ExportedNode(string name)
        {
            Name      = name;
            // Titles are shown by default. Callers must opt out explicitly.
            UseTitle = true;
        }

        /// <summary>
        /// Allows to add a section to the exported node.
        /// </summary>
        /// <param name="name">The name of the section.</param>
        /// <returns>The created <see cref="ExportedNodeSection"/>.</returns>
        public ExportedNodeSection AddSection(string name)
        {
            var section = new ExportedNodeSection(name);
            _sections.Add(name, section);
            return section;
        }

        /// <summary>
        /// Gets all of the exported root nodes.
        /// </summary>
        /// <param name="exportedNodes">The list of the exported nodes.</param>
        /// <returns>An <see cref="IEnumerable{T}"/> of all exported root nodes.</returns>
        public static IEnumerable<ExportedRootNode> GetAllRootNodes(IEnumerable<ExportedNode> exportedNodes)
        {
            var result = new List<ExportedRootNode>();

            // The search is depth first and pre-order, so a root node comes before any root nodes
            // nested inside it.
            GetAllRootNodes(exportedNodes, result);

            return result;
        }

        private static void GetAllRootNodes(IEnumerable<ExportedNode> exportedNodes,
                                            ICollection<ExportedRootNode>       exportedRootNodes)
        {
            foreach (var exportedNode in exportedNodes)
            {
                if (exportedNode is ExportedRootNode rootNode)
                {
                    exportedRootNodes.Add(rootNode);
                }

                // Descends into nested root nodes as well. No visited set is kept, so a node that
                // is reachable twice is listed twice, and a cycle would recurse without end.
                GetAllRootNodes(exportedNode.SubNodes.SelectMany(subNodeEntry => subNodeEntry.Value.Items), exportedRootNodes);

                // Sub nodes held inside sections are searched too, after the node's direct sub
                // nodes.
                GetAllRootNodes(exportedNode.Sections.SelectMany(section => section.SubNodes.Values)
                                            .SelectMany(subNodeEntry => subNodeEntry.Items),
                                exportedRootNodes);
            }
        }
    }
}
