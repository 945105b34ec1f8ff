namespace ch.AlraBex.Lantaria.OpcUa.DataServer
{
    /// <summary>
    /// Static class holding namespaces in OPCUA.
    /// </summary>
    public static class Namespaces
    {
        /// <summary>
        ///     Namespace for OPCUA
        /// </summary>
        public const string DataServer = "http://vendor.example/Lantaria/CymeDor/DataServer";
    }
}
