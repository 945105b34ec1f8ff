namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    internal static class References
    {
        internal const string StringConstantsAssociations = "ch.AlraBex.Lantaria.Xmc.Driver.StringConstantsAssociations";
    }
}
