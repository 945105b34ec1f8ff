/*
 * Tree-node action that imports states from a CSV file through a three-page wizard. Execute asks
 * for a file, lets the subclass build an import descriptor wired to three private callbacks, and
 * then shows the options, feedback and progress pages modally. The descriptor reports each
 * imported group or state through those callbacks. The callbacks pass it, together with the
 * configurator tree factory, to the handlers given at construction. The wizard, the progress page
 * and the descriptor are kept in fields because the callbacks and the completion handler use them
 * while the wizard is open.
 */
using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.WizardControls.ConfigurationImport;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Forms.Wizard;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using Resources = ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources;

public abstract class ImportStatesGroupTreeNodeAction : BaseConfiguratorTreeNodeAction
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(ImportStatesGroupTreeNodeAction));
    /// <summary>
    /// Only the handlers passed to the chosen constructor are set. The first constructor sets the
    /// state handler alone, and the second sets the group handler and the group-plus-state handler.
    /// The descriptor a subclass builds must only call callbacks whose handler was set.
    /// </summary>
    private readonly Action<StatesGroup, IConfiguratorTreeFactory> _addStatesGroupHandler;
    private readonly Action<LantariaStateEntity, IConfiguratorTreeFactory> _addStateEntityHandler;
    private readonly Action<StatesGroup, LantariaStateEntity, IConfiguratorTreeFactory> _addStateEntityToSpecificStatesGroupHandler;
    private WizardDialog _wizardDialog;
    private ImportProgressWizardControl _importProgressWizardPane;
    private ImportActionDescriptor _importActionDescriptor;

    protected abstract ImportActionDescriptor CreateImportActionDescriptor(string filename, Action<LantariaStateEntity> addStateEntity, Action<StatesGroup> addStatesGroup, Action<StatesGroup, LantariaStateEntity> addStateEntityToSpecificStatesGroup);

    public override string Text => Resources.TreeNode_StatesGroup_Import;

    protected ImportStatesGroupTreeNodeAction(Guid identifier, bool changeConfiguration, Action<LantariaStateEntity, IConfiguratorTreeFactory> addStateEntityHandler) : base(identifier, changeConfiguration)
    {
        _addStateEntityHandler = addStateEntityHandler;
    }

    protected ImportStatesGroupTreeNodeAction(Guid identifier, bool changeConfiguration, Action<StatesGroup, IConfiguratorTreeFactory> addStatesGroupHandler, Action<StatesGroup, LantariaStateEntity, IConfiguratorTreeFactory> addStateEntityToSpecificStatesGroupHandler) : base(identifier, changeConfiguration)
    {
        _addStatesGroupHandler = addStatesGroupHandler;
        _addStateEntityToSpecificStatesGroupHandler = addStateEntityToSpecificStatesGroupHandler;
    }

    public override void Execute(IWin32Window owner, IConfiguratorTreeNode node)
    {
        // The passed owner is replaced by the currently active window, which then owns the file
        // dialog.
        owner = LantariaMessageBox.GetActiveWindow();

        OpenFileDialog openFileDialog = new OpenFileDialog
        {
            Filter = Resources.FileFilter_CSV,
            Title = Resources.StatesGroupImport_Title
        };

        if (openFileDialog.ShowDialog(owner) == DialogResult.OK)
        {
            WizardDialog wizard = _wizardDialog = new WizardDialog
            {
                Text = Resources.StatesGroupImport_Title
            };
            // The outer try disposes the wizard even when building the descriptor or the pages
            // throws.
            try
            {
                _importActionDescriptor = CreateImportActionDescriptor(openFileDialog.FileName, AddStateEntity, AddStatesGroup, AddStateEntityToSpecificStatesGroup);

                // Pages are added in the order the wizard shows them: options, then feedback, then
                // progress.
                _wizardDialog.UserControls.Add(new ImportOptionsWizardControl(_importActionDescriptor));
                _wizardDialog.UserControls.Add(new ImportFeedbackWizardControl(_importActionDescriptor));
                _wizardDialog.UserControls.Add(_importProgressWizardPane = new ImportProgressWizardControl(_importActionDescriptor));
                _importProgressWizardPane.ImportCompleted += OnImportProgressWizardPaneImportCompleted;
                try
                {
                    // Exceptions from the wizard are logged and not rethrown. The inner finally
                    // then disposes the descriptor and detaches the completion handler from the
                    // progress page.
                    _wizardDialog.ShowDialog();
                }
                catch (Exception e)
                {
                    _logger.Error(e);
                }
                finally
                {
                    _importActionDescriptor.Dispose();
                    _importProgressWizardPane.ImportCompleted -= OnImportProgressWizardPaneImportCompleted;
                }
            }
            finally
            {
                wizard?.Dispose();
            }
        }
    }

    private void AddStatesGroup(StatesGroup statesGroup)
    {
        // Runs the handler through the wizard dialog's Execute together with the logger.
        // _wizardDialog must already be set, and Execute sets it before the descriptor exists.
        _wizardDialog.Execute(() => _addStatesGroupHandler(statesGroup, ConfiguratorTreeFactory.Instance), _logger);
    }

    private void AddStateEntity(LantariaStateEntity stateEntity)
    {
        _wizardDialog.Execute(() => _addStateEntityHandler(stateEntity, ConfiguratorTreeFactory.Instance), _logger);
    }

    private void AddStateEntityToSpecificStatesGroup(StatesGroup statesGroup, LantariaStateEntity stateEntity)
    {
        _wizardDialog.Execute(() => _addStateEntityToSpecificStatesGroupHandler(statesGroup, stateEntity, ConfiguratorTreeFactory.Instance), _logger);
    }

    private void OnImportProgressWizardPaneImportCompleted(object sender, EventArgs eventArgs)
    {
        // Once the import completes, it can no longer be cancelled, only finished. The descriptor
        // is disposed here as soon as the import ends, and again in Execute's finally block.
        _importProgressWizardPane.AllowCancel = false;
        _wizardDialog.FinishButton.Enabled = true;

        _importActionDescriptor?.Dispose();
    }
}
