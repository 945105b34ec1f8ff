namespace ch.AlraBex.Lantaria.Client.Mimic
{
    public static class PropertyNameKeys
    {
        public const string DisplayText = "DisplayText";
    }
}
