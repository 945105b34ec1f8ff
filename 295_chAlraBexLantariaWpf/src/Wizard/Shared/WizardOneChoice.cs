namespace ch.AlraBex.Lantaria.Wpf.Wizard.Shared;

public class WizardOneChoice<T>
{
    public WizardOneChoice(string name, Uri image, T value, int displayPriority)
    {
        Name = name;
        Image = image;
        Value = value;
        DisplayPriority = displayPriority;
    }

    public string Name { get; }

    public Uri Image { get; }

    public T Value { get; }

    public int DisplayPriority { get; }
}
