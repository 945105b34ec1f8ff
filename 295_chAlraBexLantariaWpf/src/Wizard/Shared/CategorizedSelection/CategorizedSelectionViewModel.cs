using ch.AlraBex.Lantaria.Model;

namespace ch.AlraBex.Lantaria.Wpf.Wizard.Shared.CategorizedSelection;

public class CategorizedSelectionViewModel<TModel, TElement> : LantariaWizardPageViewModel<TModel>
    where TModel : class
{
    private readonly Action<TElement> _elementSelected;

    public CategorizedSelectionViewModel(LantariaWizardViewModel<TModel> parentViewModel, string categoryTitle, IDictionary<ISortedElementDescriptor, IEnumerable<TElement>> categories, Action<TElement> elementSelected)
        : base(parentViewModel)
    {
        _elementSelected = elementSelected;
        CategoryTitle = categoryTitle;
        Categories = categories;
        AllowNext = AllowFinish = false;
    }

    public string CategoryTitle { get; }

    public IDictionary<ISortedElementDescriptor, IEnumerable<TElement>> Categories { get; }

    public TElement SelectedElement
    {
        get => GetValue<TElement>();
        set
        {
            if (SetValue(value))
            {
                _elementSelected(value);
                AllowNext = AllowFinish = value != null;
            }
        }
    }
}
