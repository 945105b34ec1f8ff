namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes
{
    using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

    /// <summary>
    /// Provides a graph node for DMS XTran relay configuration.
    /// </summary>
    /// <seealso cref="DmsRelayGraphNode{DmsXtranRelay}" />
    internal class DmsXtranRelayGraphNode : DmsRelayGraphNode<DmsXtranRelay>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DmsXtranRelayGraphNode" /> class.
        /// </summary>
        /// <param name="relay">The relay.</param>
        public DmsXtranRelayGraphNode(DmsXtranRelay relay)
            : base(relay)
        {
        }
    }
}
