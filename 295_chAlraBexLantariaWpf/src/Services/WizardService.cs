/*
 * Runs a wizard over a model. It builds the wizard view model and shows it as a custom dialog
 * sized by the descriptor's options, unless the view model already has a DialogResult right after
 * construction. The filled model is returned only on a true result; false or null yields null.
 */
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Wizard;
namespace ch.AlraBex.Lantaria.Wpf.Services;
public class WizardService : IWizardService
{
    private readonly IDialogService _dialogService;
    public WizardService(IDialogService dialogService) => _dialogService = dialogService;
    public T? ShowWizard<T>(WizardDescriptor<T> wizardDescriptor, T modelToFill, IWizardSession<T> wizardSession)
        where T : class
    {
        var lantariaWizardViewModel = new LantariaWizardViewModel<T>(wizardDescriptor, modelToFill, wizardSession);
        bool? showDialog;
        if (lantariaWizardViewModel.DialogResult.HasValue)
        {
            showDialog = lantariaWizardViewModel.DialogResult;
        }
        else
        {
            showDialog = _dialogService.ShowCustomDialog(lantariaWizardViewModel, wizardDescriptor.Options);
        }
        if (showDialog.GetValueOrDefault())
        {
            return modelToFill;
        }
        return default;
    }
}
