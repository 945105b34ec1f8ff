/*
 * Context-menu action that creates a child configuration node of one node type under a tree node.
 * Creation and pasting are delegated to the two handlers given at construction, each of which
 * receives this action and the configurator tree factory. The returned tree node, if any, is
 * activated, and the configuration is flagged as changed. The action also supplies the menu text
 * and the default name for created objects.
 */
using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using Resources = ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources;

public class NewChildTreeNodeAction : BaseConfiguratorTreeNodeAction
{
    #region Private Fields

    private readonly ConfigurationNodeType m_type;
    private readonly NewChildTreeNodeActionHandler m_newHandler;
    private readonly PasteChildTreeNodeActionHandler m_pasteHandler;
    private readonly Func<string> m_customTextGetter;
    private readonly Func<bool> _canExecute;
    #endregion

    #region Public Properties

    public Guid TypeId => m_type.Id;

    /// <summary>
    /// A custom text getter replaces the default text, which formats the node type's name into a
    /// resource string.
    /// </summary>
    public override string Text => m_customTextGetter == null
                                       ? string.Format(Resources.CreationFromParentText, m_type.Name)
                                       : m_customTextGetter();

    #endregion

    #region Constructor

    /// <summary>
    /// Leaves the custom text and the execute condition unset, so the default text is used and
    /// CanExecute is always true.
    /// </summary>
    public NewChildTreeNodeAction(ConfigurationNodeType nodeType, Guid guid, NewChildTreeNodeActionHandler newHandler, PasteChildTreeNodeActionHandler pasteHandler) : this(nodeType, guid, newHandler, pasteHandler, null, null)
    {
    }

    public NewChildTreeNodeAction(ConfigurationNodeType nodeType, Guid guid, NewChildTreeNodeActionHandler newHandler, PasteChildTreeNodeActionHandler pasteHandler, Func<string> customTextGetter, Func<bool> canExecute = null) : base(guid, true)
    {
        if (nodeType == null)
        {
            throw new ArgumentNullException(nameof(nodeType));
        }

        if (newHandler == null)
        {
            throw new ArgumentNullException(nameof(newHandler));
        }

        if (pasteHandler == null)
        {
            throw new ArgumentNullException(nameof(pasteHandler));
        }

        m_type = nodeType;
        m_newHandler = newHandler;
        m_pasteHandler = pasteHandler;
        m_customTextGetter = customTextGetter;
        _canExecute = canExecute;
    }

    #endregion

    #region Public Methods

    public override void Execute(IWin32Window guiOwner, IConfiguratorTreeNode parentNode)
    {
        IConfiguratorTreeNode newTreeNode = m_newHandler(this, guiOwner, parentNode, ConfiguratorTreeFactory.Instance);
        newTreeNode?.ActivateNode();
        // Set even when the handler returned no node.
        Helper.HasChanges = true;
    }

    public override bool CanExecute()
    {
        // Without a condition delegate, the action is always executable.
        return _canExecute?.Invoke() ?? true;
    }

    public virtual string DefaultObjectName => m_type.Name;

    public void Execute(IConfiguratorTreeNode parentNode, IConfigurationNode configurationNode)
    {
        IConfiguratorTreeNode newTreeNode = m_pasteHandler(this, parentNode, configurationNode, ConfiguratorTreeFactory.Instance);
        newTreeNode?.ActivateNode();
        Helper.HasChanges = true;
    }

    /// <summary>
    /// Naming is delegated to ConfigurationAutoNaming with DefaultObjectName, which is the node
    /// type's name unless overridden.
    /// </summary>
    public virtual string GetCreatedObjectName(IConfiguratorTreeNode parentConfiguratorTreeNode)
    {
        return ConfigurationAutoNaming.GetCreatedObjectName(parentConfiguratorTreeNode, DefaultObjectName);
    }

    /// <summary>
    /// Picks an identifier cyclically: objectIndex 5 with three identifiers gives index 5 % 3 = 2,
    /// and a negative index always gives the first identifier. identifiers must not be empty,
    /// otherwise the modulo or the array index throws.
    /// </summary>
    public static int GetNextCreatedObjectId(int objectIndex, int[] identifiers)
    {
        int selectedIdIndex = 0;
        if (objectIndex >= 0)
        {
            selectedIdIndex = objectIndex % identifiers.Length;
        }

        return identifiers[selectedIdIndex];
    }
    #endregion
}
