/*
 * Menu action that opens a print dialog for the configuration object behind the selected tree
 * node. Execute handles only hierarchical tree nodes. It looks up a printer provider for the
 * node's configuration object, asks that provider for a printer, and shows the print form modally.
 * A missing provider or a wrong node type is only logged as a warning. Errors while showing the
 * form are logged and reported in an error message box.
 */
using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.NodePrinting;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using Resources = ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources;

/// <summary>
/// This class implements <see cref="IConfiguratorTreeNodeAction"/> to be used to print the configuration of the selected node.
/// </summary>
public class PrintConfigurationNodeTreeNodeAction : BaseConfiguratorTreeNodeAction
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(PrintConfigurationNodeTreeNodeAction));

    /// <summary>
    /// Gets the "Printer" menu string. 
    /// </summary>
    public override string Text => Resources.PrintConfigurationNodeTreeNodeAction_Text;

    /// <summary>
    /// Initialize a new instance of <see cref="PrintConfigurationNodeTreeNodeAction"/>.
    /// </summary>
    /// <param name="guid">action's identifier</param>
    public PrintConfigurationNodeTreeNodeAction(Guid guid) : base(guid, false)
    {
    }

    public override void Execute(IWin32Window owner, IConfiguratorTreeNode node)
    {
        // Logs a null name when no node is given; a null node then also fails the type check
        // below.
        _logger.Trace("PrintConfigurationNodeTreeNodeAction.Execute({0})", node == null ? null : node.Name);
        // Other kinds of tree node carry no configuration object that this action can print.
        if (node is IHierarchicalTreeNode)
        {
            IConfigurationNode configurationNode = ((IHierarchicalTreeNode)node).Object;
            // The provider is chosen per configuration object, and null means no provider was
            // found for this object.
            IConfigurationNodePrinterProvider provider = ConfigurationNodePrinterProvider.GetNodePrinter(configurationNode);
            if (provider != null)
            {
                ConfigurationNodePrinter printer = provider.GetPrinter(configurationNode);
                _logger.Trace("PrintConfigurationNodeTreeNodeAction.Execute({0}) printing using printer {1}", node.Name, printer.GetType());
                try
                {
                    ConfigurationNodePrintForm printForm = new ConfigurationNodePrintForm(printer);
                    printForm.ShowDialog(owner);
                    _logger.Trace("PrintConfigurationNodeTreeNodeAction.Execute({0}) print form displayed " , node.Name);
                }
                catch (Exception e)
                {
                    _logger.Error(e, "PrintConfigurationNodeTreeNodeAction.Execute() caught an exception while displaying the print form.");
                    LantariaMessageBox.ShowUnhandledError(Resources.Print_Failure, e);
                }
            }
            else
            {
                _logger.Warning("PrintConfigurationNodeTreeNodeAction.Execute({0}) ConfigurationNodePrinterProvider not found", node.Name);
            }
        }
        else
        {
            _logger.Warning("PrintConfigurationNodeTreeNodeAction.Execute({0}) has wrong context", node == null ? null : node.Name);
        }
    }
}
