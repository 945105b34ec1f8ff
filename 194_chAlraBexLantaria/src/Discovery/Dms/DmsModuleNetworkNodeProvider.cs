using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;


namespace ch.AlraBex.Lantaria.Discovery.Dms
{
    /// <summary>
    ///     Base <see cref="INetworkNodeProvider" /> for the DMS Modules (that can be embedded in e.g. VK220, VK440 LANTARIA devices or the Redbox).
    /// </summary>
    public abstract class DmsModuleNetworkNodeProvider : NetworkNodeProvider<DmsModuleNetworkNode>
    {
        /// <summary>
        /// Sealed so every module provider builds its nodes from the same main service type.
        /// </summary>
        protected sealed override NetworkNodeServiceType MainServiceType => DmsModuleNetworkNode.MainServiceType;


        #region Constructor

        protected DmsModuleNetworkNodeProvider()
        { }

        #endregion
    }
}
