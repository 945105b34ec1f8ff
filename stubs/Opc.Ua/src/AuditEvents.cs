// Stands in for the OPC UA server's audit event reporting (AuditEvents), written to the stack's trace.
using System.Linq;

namespace Opc.Ua.Server
{
	public static class AuditEvents
	{
		public static void ReportAuditRoleMappingRuleChangedEvent(IServerInternal server, ISystemContext systemContext, NodeId objectId, MethodState method, object[] inputArguments, bool status)
		{
			string arguments = inputArguments == null ? string.Empty : string.Join(", ", inputArguments.Select(a => a?.ToString() ?? "null"));
			Utils.Trace(Utils.TraceMasks.Security, "AuditRoleMappingRuleChangedEvent: {0}.{1}({2}) session {3}: {4}", objectId, method?.BrowseName?.Name, arguments, systemContext?.SessionId, status ? "succeeded" : "failed");
		}
	}
}
