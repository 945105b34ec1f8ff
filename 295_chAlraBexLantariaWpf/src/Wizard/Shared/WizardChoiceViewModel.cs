namespace ch.AlraBex.Lantaria.Wpf.Wizard.Shared;

public class WizardChoiceViewModel<TModel, TChoice> : LantariaWizardPageViewModel<TModel>
    where TModel : class
{
    private readonly Action<TChoice> _choiceSelected;

    public WizardChoiceViewModel(LantariaWizardViewModel<TModel> parentViewModel, IEnumerable<WizardOneChoice<TChoice>> choices, Action<TChoice> choiceSelected, string noChoiceAvailableText = null)
        : base(parentViewModel)
    {
        _choiceSelected = choiceSelected;
        Choices = choices.OrderBy(c => c.DisplayPriority).ToList();
        NoChoiceAvailableText = noChoiceAvailableText;
        AllowNext = AllowFinish = false;
    }

    public IList<WizardOneChoice<TChoice>> Choices { get; }

    public string NoChoiceAvailableText { get; }

    public bool HasChoices => Choices.Count > 0;

    public WizardOneChoice<TChoice> SelectedChoice
    {
        get => GetValue<WizardOneChoice<TChoice>>();
        set
        {
            if (SetValue(value))
            {
                _choiceSelected(value == null ? default : value.Value);
                AllowNext = AllowFinish = value != null;
            }
        }
    }
}
