using ch.AlraBex.Lantaria.Common.Configuration.Alarms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;

public class AlarmConfiguratorGraphNode : ConfigurationNodeGraphNode<IAlarm>
{
    public AlarmConfiguratorGraphNode(IAlarm alarm) : base(alarm)
    {
    }
}
