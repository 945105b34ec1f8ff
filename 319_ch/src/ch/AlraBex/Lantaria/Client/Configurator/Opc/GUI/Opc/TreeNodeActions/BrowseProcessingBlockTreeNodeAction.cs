using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Opc;
using ch.AlraBex.Lantaria.Opc.Utils.Browser;

namespace ch.AlraBex.Lantaria.Client.Configurator.Opc.GUI.Opc.TreeNodeActions;

internal class BrowseProcessingBlockTreeNodeAction : BaseConfiguratorTreeNodeAction
{
    private readonly Action<ProcessingBlock, IConfiguratorTreeFactory> m_addProcessingBlock;

    private readonly Action<ProcessingBlock, DataEntity, IConfiguratorTreeFactory> m_addDataEntity;

    private readonly OpcDevice m_opcDevice;

    public BrowseProcessingBlockTreeNodeAction(Guid identifier, bool changeConfiguration,
        Action<ProcessingBlock, IConfiguratorTreeFactory> addProcessingBlock,
        Action<ProcessingBlock, DataEntity, IConfiguratorTreeFactory> addDataEntity,
        OpcDevice opcDevice)
        : base(identifier, changeConfiguration)
    {
        m_addProcessingBlock = addProcessingBlock;
        m_addDataEntity = addDataEntity;
        m_opcDevice = opcDevice;
    }

    public override string Text => Properties.Resources.BrowseProcessingBlockTreeNodeAction_Text;

    public override void Execute(IWin32Window owner, IConfiguratorTreeNode node)
    {
        using var dialog = BrowseTreeNodeActionHelper.CreateBrowserDialog(m_opcDevice);
        if (dialog.ShowDialog(owner) == DialogResult.OK)
        {
            var processingBlock = new OpcProcessingBlock();
            m_addProcessingBlock(processingBlock, ConfiguratorTreeFactory.Instance);
            processingBlock.Name = dialog.SelectedOpcItem.Name;
            var dataEntity = BrowseTreeNodeActionHelper.CreateDataEntity(processingBlock, dialog.SelectedOpcItem);
            m_addDataEntity(processingBlock, dataEntity, ConfiguratorTreeFactory.Instance);
        }
    }
}

internal class BrowseProcessingBlockDataEntityTreeNodeAction : BaseConfiguratorTreeNodeAction
{
    private readonly OpcProcessingBlock m_opcProcessingBlock;

    private readonly Action<DataEntity, IConfiguratorTreeFactory> m_addDataEntity;

    public BrowseProcessingBlockDataEntityTreeNodeAction(Guid identifier, bool changeConfiguration,
        OpcProcessingBlock opcProcessingBlock, Action<DataEntity, IConfiguratorTreeFactory> addDataEntity)
        : base(identifier, changeConfiguration)
    {
        m_opcProcessingBlock = opcProcessingBlock;
        m_addDataEntity = addDataEntity;
    }

    public override string Text => Properties.Resources.BrowseProcessingBlockDataEntityTreeNodeAction_Text;

    public override void Execute(IWin32Window owner, IConfiguratorTreeNode node)
    {
        using var dialog = BrowseTreeNodeActionHelper.CreateBrowserDialog(m_opcProcessingBlock.Device);
        if (dialog.ShowDialog(owner) == DialogResult.OK)
        {
            var dataEntity = BrowseTreeNodeActionHelper.CreateDataEntity(m_opcProcessingBlock, dialog.SelectedOpcItem);
            m_addDataEntity(dataEntity, ConfiguratorTreeFactory.Instance);
        }
    }
}

internal static class BrowseTreeNodeActionHelper
{
    public static OpcBrowserDialog CreateBrowserDialog(OpcDevice device)
    {
        var hostRights = device.UseDefaultAuthentication
            ? new OpcBrowserSecurityInformationConfiguration()
            : new OpcBrowserSecurityInformationConfiguration(device.UserName, device.UserPassword, device.UserDomain);
        var opcServerRights = device.UseOpcServerDefaultAuthentication
            ? new OpcBrowserSecurityInformationConfiguration()
            : new OpcBrowserSecurityInformationConfiguration(device.OpcServerUserName, device.OpcServerUserPassword, device.OpcServerUserDomain);
        return new OpcBrowserDialog(device.HostNameOrAddress, device.OpcServerName, hostRights, opcServerRights);
    }

    public static OpcDataEntity CreateDataEntity(OpcProcessingBlock processingBlock, OpcItem opcItem)
    {
        var dataEntity = new OpcDataEntity {IsAutoNaming = false};
        processingBlock.Entities.Add(dataEntity);
        dataEntity.Name = opcItem.Name;
        dataEntity.OpcTagName = opcItem.ItemId;
        return dataEntity;
    }
}
