using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Scope
{
    public class ConfigurationTreeNode
    {
        public IConfigurationNode ConfigurationNode { get; private set; }

        public ConfigurationTreeNodeType TreeNodeType { get; private set; }

        public List<ConfigurationTreeNode> Children { get; private set; }

        public bool HasChildren
        {
            get { return Children.Count > 0; }
        }

        public ConfigurationTreeNode(IConfigurationNode configurationNode, ConfigurationTreeNodeType treeNodeType)
        {
            ConfigurationNode = configurationNode ?? throw new ArgumentNullException("configurationNode");
            TreeNodeType = treeNodeType ?? throw new ArgumentNullException("treeNodeType");
            Children = new List<ConfigurationTreeNode>();
        }
    }
}
