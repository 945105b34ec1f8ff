namespace ch.AlraBex.Lantaria.Wpf.Wizard.Shared.OneChoice;

public class OneChoiceModel<T>
{
    public T SelectedChoice { get; set; }
}
