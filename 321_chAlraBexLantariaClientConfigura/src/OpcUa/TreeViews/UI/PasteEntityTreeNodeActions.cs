using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.UnresolvedReferenceHandler;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators.FileMenu;
using ch.AlraBex.Lantaria.OpcUa;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.OpcUa.Client.Configuration.StateEntities;

namespace ch.AlraBex.Lantaria.Client.Configurator.OpcUa.TreeViews.UI
{
    internal static class PasteEntityTreeNodeActionHelper
    {
        private static readonly string[] SettingsExcludedProperties = new[] { "Name", "IsAutoNaming", "OpcUaNode" };

        public static bool CanPaste(ConfigurationNodeType type)
        {
            IDataObject dataObject = Clipboard.GetDataObject();
            return dataObject != null && dataObject.GetDataPresent(DataFormats.GetFormat(type.Id.ToString()).Name);
        }

        public static T GetCopy<T>(ConfigurationNodeType type) where T : class, IConfigurationNode
        {
            if (!ConfigurationClipboardHelper.TryGetConfigurationNodeFromClipboard(type.Id.ToString(), out IConfigurationNode configurationNode, out IEnumerable<ReferencingRequest> unresolvedReferences))
                return null;
            T entity = configurationNode as T;
            if (entity == null)
                return null;
            unresolvedReferences.ForEach(UnresolvedReferenceHandlerManager.HandleUnresolvedReference);
            entity.RenewIds();
            if (entity.Name.IndexOf(":", StringComparison.Ordinal) == -1)
                entity.Name += ":Copy";
            return entity;
        }

        public static void PasteSettings<T>(ConfigurationNodeType type, IEnumerable<T> entities) where T : class, IConfigurationNode
        {
            if (!ConfigurationClipboardHelper.TryGetConfigurationNodeFromClipboard(type.Id.ToString(), out IConfigurationNode configurationNode, out IEnumerable<ReferencingRequest> _))
                return;
            T source = configurationNode as T;
            if (source == null)
                return;
            foreach (T entity in entities.ToList())
                entity.CopyUsingDefinitions(source, SettingsExcludedProperties);
            Helper.HasChanges = true;
        }
    }

    internal class PasteDataEntityTreeNodeAction : BaseConfiguratorTreeNodeAction
    {
        private readonly OpcUaProcessingBlock _processingBlock;
        private readonly Action<OpcUaDataEntity, IConfiguratorTreeFactory> _pasted;

        public PasteDataEntityTreeNodeAction(Guid identifier, bool changeConfiguration, OpcUaProcessingBlock processingBlock, Action<OpcUaDataEntity, IConfiguratorTreeFactory> pasted) : base(identifier, changeConfiguration)
        {
            _processingBlock = processingBlock;
            _pasted = pasted;
        }

        public override string Text => FileMenu.Paste;

        public override bool CanExecute()
        {
            return PasteEntityTreeNodeActionHelper.CanPaste(OpcUaConfigurationNodeTypeProvider.OpcUaScalarDataEntity);
        }

        public override void Execute(IWin32Window owner, IConfiguratorTreeNode node)
        {
            OpcUaDataEntity dataEntity = PasteEntityTreeNodeActionHelper.GetCopy<OpcUaDataEntity>(OpcUaConfigurationNodeTypeProvider.OpcUaScalarDataEntity);
            if (dataEntity != null)
            {
                _processingBlock.Entities.Add(dataEntity);
                _pasted(dataEntity, ConfiguratorTreeFactory.Instance);
            }
        }
    }

    internal class PasteStateEntityTreeNodeAction : BaseConfiguratorTreeNodeAction
    {
        private readonly OpcUaStatesGroup _statesGroup;
        private readonly Action<OpcUaStateEntity, IConfiguratorTreeFactory> _pasted;

        public PasteStateEntityTreeNodeAction(Guid identifier, bool changeConfiguration, OpcUaStatesGroup statesGroup, Action<OpcUaStateEntity, IConfiguratorTreeFactory> pasted) : base(identifier, changeConfiguration)
        {
            _statesGroup = statesGroup;
            _pasted = pasted;
        }

        public override string Text => FileMenu.Paste;

        public override bool CanExecute()
        {
            return PasteEntityTreeNodeActionHelper.CanPaste(OpcUaConfigurationNodeTypeProvider.OpcUaBooleanStateEntity);
        }

        public override void Execute(IWin32Window owner, IConfiguratorTreeNode node)
        {
            OpcUaStateEntity stateEntity = PasteEntityTreeNodeActionHelper.GetCopy<OpcUaStateEntity>(OpcUaConfigurationNodeTypeProvider.OpcUaBooleanStateEntity);
            if (stateEntity != null)
            {
                _statesGroup.OpcUaStateEntities.Add(stateEntity);
                _pasted(stateEntity, ConfiguratorTreeFactory.Instance);
            }
        }
    }

    internal class PasteTextAndBoolFormattingTextDataEntityTreeNodeAction : BaseConfiguratorTreeNodeAction
    {
        private readonly OpcUaProcessingBlock _processingBlock;

        public PasteTextAndBoolFormattingTextDataEntityTreeNodeAction(Guid identifier, bool changeConfiguration, OpcUaProcessingBlock processingBlock) : base(identifier, changeConfiguration)
        {
            _processingBlock = processingBlock;
        }

        public override string Text => FileMenu.PasteSettings;

        public override bool CanExecute()
        {
            return PasteEntityTreeNodeActionHelper.CanPaste(OpcUaConfigurationNodeTypeProvider.OpcUaScalarDataEntity);
        }

        public override void Execute(IWin32Window owner, IConfiguratorTreeNode node)
        {
            PasteEntityTreeNodeActionHelper.PasteSettings(OpcUaConfigurationNodeTypeProvider.OpcUaScalarDataEntity, _processingBlock.Entities.OfType<OpcUaScalarDataEntity>());
        }
    }

    internal class PasteTextAndBoolFormattingTextStateEntityTreeNodeAction : BaseConfiguratorTreeNodeAction
    {
        private readonly OpcUaStatesGroup _statesGroup;

        public PasteTextAndBoolFormattingTextStateEntityTreeNodeAction(Guid identifier, bool changeConfiguration, OpcUaStatesGroup statesGroup) : base(identifier, changeConfiguration)
        {
            _statesGroup = statesGroup;
        }

        public override string Text => FileMenu.PasteSettings;

        public override bool CanExecute()
        {
            return PasteEntityTreeNodeActionHelper.CanPaste(OpcUaConfigurationNodeTypeProvider.OpcUaBooleanStateEntity);
        }

        public override void Execute(IWin32Window owner, IConfiguratorTreeNode node)
        {
            PasteEntityTreeNodeActionHelper.PasteSettings(OpcUaConfigurationNodeTypeProvider.OpcUaBooleanStateEntity, _statesGroup.OpcUaStateEntities.OfType<OpcUaBooleanStateEntity>());
        }
    }
}
