using System;
using System.Windows.Forms;
using Image = System.Drawing.Image;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions
{
    public abstract class BaseConfiguratorTreeNodeAction : IConfiguratorTreeNodeAction
    {
        protected BaseConfiguratorTreeNodeAction(Guid identifier, bool changeConfiguration)
        {
            Identifier = identifier;
            ChangeConfiguration = changeConfiguration;
        }

        protected BaseConfiguratorTreeNodeAction(string identifier, bool changeConfiguration) : this(new Guid(identifier), changeConfiguration)
        {
        }

        public Guid Identifier { get; }

        public bool ChangeConfiguration { get; }

        public abstract string Text { get; }

        public virtual Image Icon => null;

        public virtual int SortIndex => 0;

        public abstract void Execute(IWin32Window owner, IConfiguratorTreeNode node);

        public virtual bool CanExecute()
        {
            return true;
        }

        public bool Equals(IConfiguratorTreeNodeAction other)
        {
            return other is BaseConfiguratorTreeNodeAction action && action.Identifier == Identifier;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IConfiguratorTreeNodeAction);
        }

        public override int GetHashCode()
        {
            return Identifier.GetHashCode();
        }
    }
}
