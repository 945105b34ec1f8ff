using ch.AlraBex.Lantaria.Model;

namespace ch.AlraBex.Lantaria.Wpf.Wizard.Shared.CategorizedSelection;

public class CategorizedSelectionViewModel<TModel, TElement> : LantariaWizardPageViewModel<TModel>
    where TModel : class
{
    private readonly IDictionary<ISortedElementDescriptor, IEnumerable<TElement>> _elementsByCategory;

    private readonly Action<TElement> _elementSelected;

    public CategorizedSelectionViewModel(LantariaWizardViewModel<TModel> parentViewModel, string categoryTitle, IDictionary<ISortedElementDescriptor, IEnumerable<TElement>> elementsByCategory, Action<TElement> elementSelected)
        : base(parentViewModel)
    {
        _elementsByCategory = elementsByCategory;
        _elementSelected = elementSelected;
        CategoryTitle = categoryTitle;
        Categories = elementsByCategory.Keys.ToList();
        AllowNext = AllowFinish = false;
        SelectedCategory = Categories.FirstOrDefault();
    }

    public string CategoryTitle { get; }

    public IList<ISortedElementDescriptor> Categories { get; }

    public ISortedElementDescriptor SelectedCategory
    {
        get => GetValue<ISortedElementDescriptor>();
        set
        {
            if (SetValue(value))
            {
                Elements = value != null && _elementsByCategory.TryGetValue(value, out var elements) ? elements.ToList() : new List<TElement>();
                SelectedElement = default;
            }
        }
    }

    public IList<TElement> Elements
    {
        get => GetValue<IList<TElement>>();
        private set => SetValue(value);
    }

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
