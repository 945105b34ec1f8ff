using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export.Nodes
{
    /// <summary>
    /// Represents a subnode entry.
    /// </summary>
    public class ExportedSubNodesEntry
    {
        /// <summary>
        /// The list of <see cref="ExportedNode"/>.
        /// </summary>
        public IEnumerable<ExportedNode> Items { get; }

        /// <summary>
        /// States if this entry represent a group or not.
        /// </summary>
        public bool IsGroup { get; }

        /// <summary>
        /// Items is not copied. It reflects whatever the given enumerable yields each time it is
        /// enumerated.
        /// </summary>
        public ExportedSubNodesEntry(IEnumerable<ExportedNode> exportedNodeItems, bool isGroup)
        {
            Items = exportedNodeItems;
            IsGroup = isGroup;
        }
    }
}
