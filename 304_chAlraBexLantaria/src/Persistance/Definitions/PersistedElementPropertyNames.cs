namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
    public static class PersistedElementPropertyNames
    {
        public const string Name = "Name";
    }
}
