namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    internal static class HardcodedStrings
    {
        public const string DynamicProcessingPrincipalSuffix = " Principal";
    }
}
