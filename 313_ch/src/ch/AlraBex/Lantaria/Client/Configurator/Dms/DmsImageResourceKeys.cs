namespace ch.AlraBex.Lantaria.Client.Configurator.Dms
{
    internal static class DmsImageResourceKeys
    {
        public const string DmsXmsiBasicLogicalFunctionsTreeNode = "8a565fcf-131c-431b-bdb1-319c5a667729";

        public const string DmsXmsiAdvancedLogicalFunctionsTreeNode = "bdc8fe62-30fe-4505-b66b-19c2067a911f";

        public const string DmsXmsiOutputRelayTreeNode = "8135253a-8fdf-4e94-b3a7-52a99706e461";
    }
}
