using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.ProcessingControls
{
    public class CutoffFrequenciesDialogViewModel : LantariaViewModel, ICustomDialogViewModel
    {
        public CutoffFrequenciesDialogViewModel(CutoffFrequenciesParameters cutoffFrequencies)
        {
            CutoffFrequencies = cutoffFrequencies;
            OkCommand = new DelegateCommand(() => DialogResult = true);
            CancelCommand = new DelegateCommand(() => DialogResult = false);
        }

        public CutoffFrequenciesParameters CutoffFrequencies { get; }

        public bool? DialogResult
        {
            get => GetValue<bool?>();
            set => SetValue(value);
        }

        public DelegateCommand OkCommand { get; }

        public DelegateCommand CancelCommand { get; }
    }
}
