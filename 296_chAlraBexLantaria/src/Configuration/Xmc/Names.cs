namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    internal static class Names
    {
        public const string SortIndex = "SortIndex";

        public const string XVector = "XVector";

        public const string XmcDynamicDataEntity = "XmcDynamicDataEntity";

        public const string XmcFilteredOrbitDataEntity = "XmcFilteredOrbitDataEntity";

        public const string YVector = "YVector";
    }
}
