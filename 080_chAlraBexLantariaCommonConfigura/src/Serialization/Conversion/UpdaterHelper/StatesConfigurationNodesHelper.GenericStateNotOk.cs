namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.UpdaterHelper
{
    public static partial class StatesConfigurationNodesHelper
    {
        public const string GENERIC_STATE_NOT_OK = "NotOk";
    }
}
