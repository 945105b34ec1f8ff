using System.Collections.ObjectModel;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using ch.AlraBex.Lantaria.Wpf.Wizard.Descriptors;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Wpf.Wizard;

public class LantariaWizardViewModel<T> : LantariaViewModel, ICustomDialogViewModel
    where T : class
{
    private readonly IWizardSession<T> _wizardSession;
    private readonly List<KeyValuePair<WizardStepDescriptor<T>, int>> _history = new();
    private WizardStepDescriptor<T> _currentStep;
    private IList<WizardPageDescriptor<T>> _currentStepPages = new List<WizardPageDescriptor<T>>();
    private int _currentPageIndex;

    public LantariaWizardViewModel(WizardDescriptor<T> wizardDescriptor, T modelToFill, IWizardSession<T> wizardSession)
    {
        Descriptor = wizardDescriptor ?? throw new ArgumentNullException(nameof(wizardDescriptor));
        _wizardSession = wizardSession ?? throw new ArgumentNullException(nameof(wizardSession));
        _wizardSession.ModelToFill = modelToFill;
        ModelToFill = modelToFill;
        Title = wizardDescriptor.Options.Title;
        AllowClose = true;
        NextCommand = new DelegateCommand(GoForward, () => CurrentPage != null && CurrentPage.AllowNext);
        BackCommand = new DelegateCommand(GoBackward, () => CurrentPage != null && CurrentPage.AllowBack && _history.Count > 0);
        FinishCommand = new DelegateCommand(Finish, () => CurrentPage != null && CurrentPage.AllowFinish);
        CancelCommand = new DelegateCommand(Cancel, () => CurrentPage == null || CurrentPage.AllowCancel);
        EnterStep(wizardDescriptor.FirstStep);
    }

    public WizardDescriptor<T> Descriptor { get; }

    public T ModelToFill { get; }

    public IWizardSession<T> WizardSession => _wizardSession;

    public string? Title
    {
        get => GetValue<string?>(nameof(Title));
        set => SetValue(value, nameof(Title));
    }

    public bool AllowClose
    {
        get => GetValue<bool>(nameof(AllowClose));
        set => SetValue(value, nameof(AllowClose));
    }

    public bool? DialogResult
    {
        get => GetValue<bool?>(nameof(DialogResult));
        private set => SetValue(value, nameof(DialogResult));
    }

    public LantariaWizardPageViewModel<T>? CurrentPage
    {
        get => GetValue<LantariaWizardPageViewModel<T>?>(nameof(CurrentPage));
        private set => SetValue(value, nameof(CurrentPage));
    }

    public ObservableCollection<LantariaWizardPageViewModel<T>> Pages { get; } = new();

    public bool IsLastPage => _currentPageIndex >= _currentStepPages.Count - 1 && !_currentStep.HasNextSteps;

    public DelegateCommand NextCommand { get; }

    public DelegateCommand BackCommand { get; }

    public DelegateCommand FinishCommand { get; }

    public DelegateCommand CancelCommand { get; }

    public void GoForward()
    {
        if (_currentPageIndex < _currentStepPages.Count - 1)
        {
            _history.Add(new KeyValuePair<WizardStepDescriptor<T>, int>(_currentStep, _currentPageIndex));
            ShowPage(_currentPageIndex + 1);
            return;
        }
        if (!_currentStep.HasNextSteps)
        {
            Finish();
            return;
        }
        _history.Add(new KeyValuePair<WizardStepDescriptor<T>, int>(_currentStep, _currentPageIndex));
        EnterStep(_currentStep.GetNextStep(_wizardSession));
    }

    public void GoBackward()
    {
        if (_history.Count == 0)
        {
            return;
        }
        var previous = _history[_history.Count - 1];
        _history.RemoveAt(_history.Count - 1);
        if (previous.Key != _currentStep)
        {
            _currentStep = previous.Key;
            _currentStepPages = _currentStep.GetPages(_wizardSession);
        }
        ShowPage(previous.Value);
    }

    private void EnterStep(WizardStepDescriptor<T> step)
    {
        while (step.TryExecuteSilentlyFunction != null && step.TryExecuteSilentlyFunction(_wizardSession))
        {
            if (!step.HasNextSteps)
            {
                _currentStep = step;
                Finish();
                return;
            }
            step = step.GetNextStep(_wizardSession);
        }
        _currentStep = step;
        _currentStepPages = step.GetPages(_wizardSession);
        ShowPage(0);
    }

    private void ShowPage(int pageIndex)
    {
        _currentPageIndex = pageIndex;
        if (CurrentPage != null)
        {
            CurrentPage.IsSelected = false;
        }
        var pageViewModel = _currentStepPages[pageIndex].CreateViewModel(ModelToFill, this);
        Pages.Clear();
        Pages.Add(pageViewModel);
        CurrentPage = pageViewModel;
        pageViewModel.ShowBack = _history.Count > 0;
        pageViewModel.ShowNext = !IsLastPage;
        pageViewModel.ShowFinish = IsLastPage;
        pageViewModel.PropertyChanged += (_, _) => RaiseCommandsCanExecuteChanged();
        pageViewModel.IsSelected = true;
        RaiseCommandsCanExecuteChanged();
    }

    private void RaiseCommandsCanExecuteChanged()
    {
        NextCommand.RaiseCanExecuteChanged();
        BackCommand.RaiseCanExecuteChanged();
        FinishCommand.RaiseCanExecuteChanged();
        CancelCommand.RaiseCanExecuteChanged();
    }

    private void Finish()
    {
        if (CurrentPage != null)
        {
            CurrentPage.IsSelected = false;
        }
        DialogResult = true;
    }

    private void Cancel()
    {
        if (CurrentPage != null)
        {
            CurrentPage.IsSelected = false;
        }
        DialogResult = false;
    }
}
