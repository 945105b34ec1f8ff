namespace ch.AlraBex.Lantaria.Winform.Controls
{
    public enum ScientificNotationOption
    {
        Default,
        NoScientificNotation,
        AllInScientificNotation
    }
}
