using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Configurators.Common.Wizard.ConfigurationConflict
{
    public class ConfigurationConflictWizardViewModel : LantariaViewModel, ICustomDialogViewModel
    {
        public ConfigurationConflictWizardViewModel(IEnumerable<ConfigurationMetadata> configurations)
        {
            Configurations = configurations.ToList();
            OkCommand = new DelegateCommand(() => DialogResult = true);
            CancelCommand = new DelegateCommand(() => DialogResult = false);
        }

        public IList<ConfigurationMetadata> Configurations { get; }

        public ConfigurationMetadata SelectedConfiguration
        {
            get => GetValue<ConfigurationMetadata>();
            set => SetValue(value);
        }

        public bool? DialogResult
        {
            get => GetValue<bool?>();
            set => SetValue(value);
        }

        public DelegateCommand OkCommand { get; }

        public DelegateCommand CancelCommand { get; }
    }
}
