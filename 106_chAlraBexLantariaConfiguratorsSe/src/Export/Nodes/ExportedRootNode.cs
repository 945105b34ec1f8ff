/*
 * An exported node with a header; ExportedNode.GetAllRootNodes collects these from anywhere in a
 * node tree.
 */
namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export.Nodes
{
    public class ExportedRootNode : ExportedNode
    {
        public string Header { get; }

        public ExportedRootNode(string name, string header) : base(name)
        {
            Header = header;
        }
    }
}
