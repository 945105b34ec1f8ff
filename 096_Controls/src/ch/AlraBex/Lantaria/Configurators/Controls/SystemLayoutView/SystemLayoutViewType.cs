namespace ch.AlraBex.Lantaria.Configurators.Controls.SystemLayoutView
{
    public enum SystemLayoutViewType
    {
        Normal,
        Front,
        Back
    }
}
