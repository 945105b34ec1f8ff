using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ActionBar;
using ch.AlraBex.Lantaria.Common.Windows.Service;

namespace ch.AlraBex.Lantaria.Configurators.Controls.ActionBar;

public class ActionBar : UserControl
{
    public ActionBar()
    {
        var actionBarViewModel = new ActionBarViewModel(PrismServiceProvider.Instance.GetService<IActionService>());
        var button = new FrameworkElementFactory(typeof(Button));
        button.SetBinding(ContentControl.ContentProperty, new Binding(nameof(IAction.Name)));
        button.SetBinding(Button.CommandParameterProperty, new Binding());
        button.SetBinding(Button.CommandProperty, new Binding(nameof(ActionBarViewModel.ExecuteActionCommand)) { Source = actionBarViewModel });
        var itemsControl = new ItemsControl { ItemTemplate = new DataTemplate { VisualTree = button } };
        itemsControl.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(ActionBarViewModel.AvailableActions)));
        itemsControl.SetBinding(VisibilityProperty, new Binding(nameof(ActionBarViewModel.IsAnyActionAvailable)) { Converter = new BooleanToVisibilityConverter() });
        itemsControl.DataContext = actionBarViewModel;
        Content = itemsControl;
    }
}
