using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Configurators.Common.UserControls.CommonConfigurationNodeBrowser
{
    public class ConfigurationNodeBrowserViewModel : LantariaViewModel, ICustomDialogViewModel
    {
        public ConfigurationNodeBrowserViewModel(IEnumerable<ConfigurationNodeType> displayedNodeTypes, Func<IConfigurationNode, bool> targetNodeSelector, IConfigurationNode rootNode)
        {
            DisplayedNodeTypes = displayedNodeTypes;
            TargetNodeSelector = targetNodeSelector;
            RootNode = rootNode;
            OkCommand = new DelegateCommand(() => DialogResult = true, CanSelect);
            CancelCommand = new DelegateCommand(() => DialogResult = false);
        }

        public IEnumerable<ConfigurationNodeType> DisplayedNodeTypes { get; }

        public Func<IConfigurationNode, bool> TargetNodeSelector { get; }

        public IConfigurationNode RootNode { get; }

        public Func<IConfigurationNode, string> NodeValidator { get; set; }

        public ConfigurationView ConfigurationView { get; set; }

        public IConfigurationNode SelectedNode
        {
            get => GetValue<IConfigurationNode>(nameof(SelectedNode));
            set
            {
                SetValue(value, nameof(SelectedNode));
                ErrorMessage = value == null ? null : NodeValidator?.Invoke(value);
                OkCommand?.RaiseCanExecuteChanged();
            }
        }

        public string ErrorMessage
        {
            get => GetValue<string>(nameof(ErrorMessage));
            private set => SetValue(value, nameof(ErrorMessage));
        }

        public bool? DialogResult
        {
            get => GetValue<bool?>(nameof(DialogResult));
            set => SetValue(value, nameof(DialogResult));
        }

        public DelegateCommand OkCommand { get; }

        public DelegateCommand CancelCommand { get; }

        private bool CanSelect()
        {
            return SelectedNode != null && (TargetNodeSelector == null || TargetNodeSelector(SelectedNode)) && string.IsNullOrEmpty(ErrorMessage);
        }
    }
}
