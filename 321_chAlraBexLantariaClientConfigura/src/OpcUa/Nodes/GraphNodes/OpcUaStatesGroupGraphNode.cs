/*
 * Extends the standard states group graph node with one OPC UA property, the group's timestamping
 * mode. The value is read from and written straight to the wrapped OpcUaStatesGroup under the key
 * "Timestamping".
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.OpcUa;

namespace ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Nodes.GraphNodes
{
    class OpcUaStatesGroupGraphNode : StatesGroupGraphNode<OpcUaStatesGroup>
    {
        #region Fields

        public const string TIMESTAMPING = nameof(OpcUaStatesGroup.Timestamping);

        #endregion

        #region Constructor

        public OpcUaStatesGroupGraphNode(OpcUaStatesGroup opcUaStatesGroup) : base(opcUaStatesGroup)
        {
        }

        #endregion

        #region Protected methods

        protected override void RegisterProperties()
        {
            // Base registration runs first, so the inherited states group properties stay
            // available alongside the Timestamping key.
            base.RegisterProperties();

            RegisterProperty(new GenericProperty<OpcUaStatesGroup, OpcUaTimestamping>(this, TIMESTAMPING,
                sg => sg.Timestamping, (sg, v) => sg.Timestamping = v));
        }

        #endregion
    }
}
