/*
 * A configuration node that takes its name and type from a wrapped node but keeps its own list of
 * MergedNode children, which both GetChildren overloads return.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Common.UserControls.CommonConfigurationNodeBrowser
{
    public class MergedNode : ConfigurationNode
    {
        private readonly IConfigurationNode _mappedNode;

        public override string Name
        {
            // Without a wrapped node, the name reads null and writes are ignored; otherwise reads
            // and writes go straight to the wrapped node.
            get => _mappedNode?.Name;
            set
            {
                if (_mappedNode != null)
                {
                    _mappedNode.Name = value;
                }
            }
        }
        
        protected override ConfigurationNodeType NodeType => _mappedNode.Type;

        public List<MergedNode> Children { get; } = new List<MergedNode>();

        #region Constructor

        public MergedNode(IConfigurationNode mappedNode)
        {
            _mappedNode = mappedNode;
        }

        #endregion

        #region Public methods

        public override ReadOnlyCollection<IConfigurationNode> GetChildren(ConfigurationView view)
        {
            // The view argument is not used. ToList copies the list, so the returned collection
            // does not follow later changes to Children.
            return Children.Cast<IConfigurationNode>().ToList().AsReadOnly();
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
            // Appends to the caller's list without clearing it first.
            children.AddRange(Children);
        }

        #endregion
    }
}
