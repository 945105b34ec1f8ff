namespace ch.AlraBex.Lantaria.Settings
{
    public enum AppearanceItemType
    {
        Skin,
        Style
    }
}
