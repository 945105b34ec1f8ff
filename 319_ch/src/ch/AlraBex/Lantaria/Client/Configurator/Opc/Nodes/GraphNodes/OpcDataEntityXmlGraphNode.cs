using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Opc;

namespace ch.AlraBex.Lantaria.Client.Configurator.Opc.Nodes.GraphNodes
{
    internal class OpcDataEntityXmlGraphNode : DataEntityGraphNode<OpcDataEntity>
    {
        public OpcDataEntityXmlGraphNode(OpcDataEntity dataEntity) : base(dataEntity)
        {
        }

        protected override void RegisterProperties()
        {
            base.RegisterProperties();

            RegisterProperty(new GenericProperty<OpcDataEntity, string>(this, nameof(OpcDataEntity.OpcTagName),
                e => e.OpcTagName, (e, v) => e.OpcTagName = v));
            RegisterProperty(new GenericProperty<OpcDataEntity, Rectifier>(this, nameof(OpcDataEntity.Rectifier),
                e => e.Rectifier, (e, v) => e.Rectifier = v));
            RegisterProperty(new GenericProperty<OpcDataEntity, Unit>(this, nameof(OpcDataEntity.Unit),
                e => e.Unit, (e, v) => e.Unit = v));
            RegisterProperty(new GenericProperty<OpcDataEntity, PhysicalValue>(this, nameof(OpcDataEntity.MaxFullDisplayValue),
                e => e.MaxFullDisplayValue, (e, v) => e.MaxFullDisplayValue = v));
            RegisterProperty(new GenericProperty<OpcDataEntity, PhysicalValue>(this, nameof(OpcDataEntity.MinFullDisplayValue),
                e => e.MinFullDisplayValue, (e, v) => e.MinFullDisplayValue = v));
            RegisterProperty(new GenericProperty<OpcDataEntity, float>(this, nameof(OpcDataEntity.ScaleFactor),
                e => e.ScaleFactor, (e, v) => e.ScaleFactor = v));
            RegisterProperty(new GenericProperty<OpcDataEntity, float>(this, nameof(OpcDataEntity.Offset),
                e => e.Offset, (e, v) => e.Offset = v));
        }
    }
}
