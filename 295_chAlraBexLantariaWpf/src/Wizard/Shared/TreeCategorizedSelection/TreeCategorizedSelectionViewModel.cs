using ch.AlraBex.Lantaria.Model;

namespace ch.AlraBex.Lantaria.Wpf.Wizard.Shared.TreeCategorizedSelection;

public class TreeCategorizedSelectionViewModel<TModel> : LantariaWizardPageViewModel<TModel>
    where TModel : class
{
    private readonly Action<IElementDescriptor> _elementSelected;

    public TreeCategorizedSelectionViewModel(LantariaWizardViewModel<TModel> parentViewModel, IEnumerable<IBrowsableCategoryDescriptor> categories, Action<IElementDescriptor> elementSelected)
        : base(parentViewModel)
    {
        _elementSelected = elementSelected;
        Categories = categories.ToList();
        AllowNext = AllowFinish = false;
    }

    public IList<IBrowsableCategoryDescriptor> Categories { get; }

    public object SelectedItem
    {
        get => GetValue<object>();
        set
        {
            if (SetValue(value))
            {
                IElementDescriptor selectedElement = value as IElementDescriptor;
                _elementSelected(selectedElement);
                AllowNext = AllowFinish = selectedElement != null;
            }
        }
    }
}
