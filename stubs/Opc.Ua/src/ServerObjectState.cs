// Stands in for the OPC UA server object node (ServerObjectState).
namespace Opc.Ua
{
	public class ServerObjectState : BaseObjectState
	{
		public ServerObjectState(NodeState parent)
			: base(parent)
		{
			TypeDefinitionId = ObjectTypeIds.ServerType;
		}
	}
}
