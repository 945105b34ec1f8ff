/*
 * Wraps an advanced Xmsi logical function as a graph node and passes it unchanged to the generic
 * logical-function base.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

internal class DmsXmsiAdvancedLogicalFunctionGraphNode : DmsLogicalFunctionGraphNode<DmsXmsiAdvancedLogicalFunction>
{
	public DmsXmsiAdvancedLogicalFunctionGraphNode(DmsXmsiAdvancedLogicalFunction logicalFunction)
		: base(logicalFunction)
	{
	}
}
