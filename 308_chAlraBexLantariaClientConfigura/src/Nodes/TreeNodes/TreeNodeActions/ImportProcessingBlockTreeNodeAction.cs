using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.WizardControls.ConfigurationImport;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Forms.Wizard;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using Resources = ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources;

public abstract class ImportProcessingBlockTreeNodeAction : BaseConfiguratorTreeNodeAction
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(ImportProcessingBlockTreeNodeAction));
    private readonly Action<ProcessingBlock, IConfiguratorTreeFactory> _addProcessingBlockHandler;
    private readonly Action<DataEntity, IConfiguratorTreeFactory> _addDataEntityHandler;
    private readonly Action<ProcessingBlock, DataEntity, IConfiguratorTreeFactory> _addDataEntityToSpecificProcessingBlockHandler;
    private WizardDialog _wizardDialog;
    private ImportProgressWizardControl _importProgressWizardPane;
    private ImportActionDescriptor _importActionDescriptor;

    protected abstract ImportActionDescriptor CreateImportActionDescriptor(string filename, Action<DataEntity> addDataEntity, Action<ProcessingBlock> addProcessingBlock, Action<ProcessingBlock, DataEntity> addDataEntityToSpecificProcessingBlock);

    public override string Text => Resources.TreeNode_ProcessingBlock_Import;

    protected ImportProcessingBlockTreeNodeAction(Guid identifier, bool changeConfiguration, Action<DataEntity, IConfiguratorTreeFactory> addDataEntityHandler) : base(identifier, changeConfiguration)
    {
        _addDataEntityHandler = addDataEntityHandler;
    }

    protected ImportProcessingBlockTreeNodeAction(Guid identifier, bool changeConfiguration, Action<ProcessingBlock, IConfiguratorTreeFactory> addProcessingBlockHandler, Action<ProcessingBlock, DataEntity, IConfiguratorTreeFactory> addDataEntityToSpecificProcessingBlockHandler) : base(identifier, changeConfiguration)
    {
        _addProcessingBlockHandler = addProcessingBlockHandler;
        _addDataEntityToSpecificProcessingBlockHandler = addDataEntityToSpecificProcessingBlockHandler;
    }

    public override void Execute(IWin32Window owner, IConfiguratorTreeNode node)
    {
        owner = LantariaMessageBox.GetActiveWindow();

        OpenFileDialog openFileDialog = new OpenFileDialog
        {
            Filter = Resources.FileFilter_CSV,
            Title = Resources.ProcessingBlockImport_Title
        };

        if (openFileDialog.ShowDialog(owner) == DialogResult.OK)
        {
            WizardDialog wizard = _wizardDialog = new WizardDialog
            {
                Text = Resources.ProcessingBlockImport_Title
            };
            try
            {
                _importActionDescriptor = CreateImportActionDescriptor(openFileDialog.FileName, AddDataEntity, AddProcessingBlock, AddDataEntityToSpecificProcessingBlock);

                _wizardDialog.UserControls.Add(new ImportOptionsWizardControl(_importActionDescriptor));
                _wizardDialog.UserControls.Add(new ImportFeedbackWizardControl(_importActionDescriptor));
                _wizardDialog.UserControls.Add(_importProgressWizardPane = new ImportProgressWizardControl(_importActionDescriptor));
                _importProgressWizardPane.ImportCompleted += OnImportProgressWizardPaneImportCompleted;
                try
                {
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

    private void AddProcessingBlock(ProcessingBlock processingBlock)
    {
        _wizardDialog.Execute(() => _addProcessingBlockHandler(processingBlock, ConfiguratorTreeFactory.Instance), _logger);
    }

    private void AddDataEntity(DataEntity dataEntity)
    {
        _wizardDialog.Execute(() => _addDataEntityHandler(dataEntity, ConfiguratorTreeFactory.Instance), _logger);
    }

    private void AddDataEntityToSpecificProcessingBlock(ProcessingBlock processingBlock, DataEntity dataEntity)
    {
        _wizardDialog.Execute(() => _addDataEntityToSpecificProcessingBlockHandler(processingBlock, dataEntity, ConfiguratorTreeFactory.Instance), _logger);
    }

    private void OnImportProgressWizardPaneImportCompleted(object sender, EventArgs eventArgs)
    {
        _importProgressWizardPane.AllowCancel = false;
        _wizardDialog.FinishButton.Enabled = true;

        _importActionDescriptor?.Dispose();
    }
}
