using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Dialogs
{
    public class IntegerInputDialogViewModel : LantariaViewModel, ICustomDialogViewModel
    {
        public IntegerInputDialogViewModel(string title, string text, int value)
        {
            Title = title;
            Text = text;
            Value = value;
            OkCommand = new DelegateCommand(() => DialogResult = true);
            CancelCommand = new DelegateCommand(() => DialogResult = false);
        }

        public string Title { get; }

        public string Text { get; }

        public int Value
        {
            get => GetValue<int>();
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
