/*
 * View model for a custom dialog. It exposes a nullable dialog result and a sign command, and
 * running that command sets the result to true.
 */
using System.Runtime.CompilerServices;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Dialogs
{
    /// <summary>
    /// ViewModel for the SilModuleLockDialog.
    /// </summary>
    public class SilModuleLockDialogViewModel : LantariaViewModel, ICustomDialogViewModel
    {
        /// <summary>
        /// Starts as null. Within this class only HandleSign assigns it, and it always assigns
        /// true.
        /// </summary>
        public bool? DialogResult { get => GetValue<bool?>(); set => SetValue(value); }
        public DelegateCommand SignCommand { get; }

        public SilModuleLockDialogViewModel()
        {
            SignCommand = new DelegateCommand(HandleSign);
        }

        private void HandleSign()
        {
            DialogResult = true;
        }
    }
}
