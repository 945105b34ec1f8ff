// Stands in for the OPC UA role set and role nodes (RoleSetState, RoleState) with their method nodes.
using System.Collections.Generic;

namespace Opc.Ua
{
	public delegate ServiceResult AddRoleMethodStateMethodCallHandler(ISystemContext context, MethodState method, NodeId objectId, string roleName, string namespaceUri, ref NodeId roleNodeId);

	public delegate ServiceResult RemoveRoleMethodStateMethodCallHandler(ISystemContext context, MethodState method, NodeId objectId, NodeId roleNodeId);

	public delegate ServiceResult AddIdentityMethodStateMethodCallHandler(ISystemContext context, MethodState method, NodeId objectId, IdentityMappingRuleType rule);

	public delegate ServiceResult RemoveIdentityMethodStateMethodCallHandler(ISystemContext context, MethodState method, NodeId objectId, IdentityMappingRuleType rule);

	public delegate ServiceResult AddApplicationMethodStateMethodCallHandler(ISystemContext context, MethodState method, NodeId objectId, string applicationUri);

	public delegate ServiceResult RemoveApplicationMethodStateMethodCallHandler(ISystemContext context, MethodState method, NodeId objectId, string applicationUri);

	public delegate ServiceResult AddEndpointMethodStateMethodCallHandler(ISystemContext context, MethodState method, NodeId objectId, EndpointType endpoint);

	public delegate ServiceResult RemoveEndpointMethodStateMethodCallHandler(ISystemContext context, MethodState method, NodeId objectId, EndpointType endpoint);

	public class AddRoleMethodState : MethodState
	{
		public AddRoleMethodStateMethodCallHandler OnCall;

		public AddRoleMethodState(NodeState parent)
			: base(parent)
		{
		}

		public override ServiceResult Call(ISystemContext context, NodeId objectId, IList<Variant> inputArguments, IList<Variant> outputArguments)
		{
			if (OnCall == null)
			{
				return base.Call(context, objectId, inputArguments, outputArguments);
			}
			NodeId roleNodeId = null;
			ServiceResult result = OnCall(context, this, objectId, (string)inputArguments[0].Value, (string)inputArguments[1].Value, ref roleNodeId);
			outputArguments.Add(new Variant(roleNodeId));
			return result;
		}
	}

	public class RemoveRoleMethodState : MethodState
	{
		public RemoveRoleMethodStateMethodCallHandler OnCall;

		public RemoveRoleMethodState(NodeState parent)
			: base(parent)
		{
		}

		public override ServiceResult Call(ISystemContext context, NodeId objectId, IList<Variant> inputArguments, IList<Variant> outputArguments)
		{
			if (OnCall == null)
			{
				return base.Call(context, objectId, inputArguments, outputArguments);
			}
			return OnCall(context, this, objectId, (NodeId)inputArguments[0].Value);
		}
	}

	public class AddIdentityMethodState : MethodState
	{
		public AddIdentityMethodStateMethodCallHandler OnCall;

		public AddIdentityMethodState(NodeState parent)
			: base(parent)
		{
		}

		public override ServiceResult Call(ISystemContext context, NodeId objectId, IList<Variant> inputArguments, IList<Variant> outputArguments)
		{
			if (OnCall == null)
			{
				return base.Call(context, objectId, inputArguments, outputArguments);
			}
			return OnCall(context, this, objectId, (inputArguments[0].Value as ExtensionObject)?.Body as IdentityMappingRuleType ?? inputArguments[0].Value as IdentityMappingRuleType);
		}
	}

	public class RemoveIdentityMethodState : MethodState
	{
		public RemoveIdentityMethodStateMethodCallHandler OnCall;

		public RemoveIdentityMethodState(NodeState parent)
			: base(parent)
		{
		}

		public override ServiceResult Call(ISystemContext context, NodeId objectId, IList<Variant> inputArguments, IList<Variant> outputArguments)
		{
			if (OnCall == null)
			{
				return base.Call(context, objectId, inputArguments, outputArguments);
			}
			return OnCall(context, this, objectId, (inputArguments[0].Value as ExtensionObject)?.Body as IdentityMappingRuleType ?? inputArguments[0].Value as IdentityMappingRuleType);
		}
	}

	public class AddApplicationMethodState : MethodState
	{
		public AddApplicationMethodStateMethodCallHandler OnCall;

		public AddApplicationMethodState(NodeState parent)
			: base(parent)
		{
		}

		public override ServiceResult Call(ISystemContext context, NodeId objectId, IList<Variant> inputArguments, IList<Variant> outputArguments)
		{
			if (OnCall == null)
			{
				return base.Call(context, objectId, inputArguments, outputArguments);
			}
			return OnCall(context, this, objectId, (string)inputArguments[0].Value);
		}
	}

	public class RemoveApplicationMethodState : MethodState
	{
		public RemoveApplicationMethodStateMethodCallHandler OnCall;

		public RemoveApplicationMethodState(NodeState parent)
			: base(parent)
		{
		}

		public override ServiceResult Call(ISystemContext context, NodeId objectId, IList<Variant> inputArguments, IList<Variant> outputArguments)
		{
			if (OnCall == null)
			{
				return base.Call(context, objectId, inputArguments, outputArguments);
			}
			return OnCall(context, this, objectId, (string)inputArguments[0].Value);
		}
	}

	public class AddEndpointMethodState : MethodState
	{
		public AddEndpointMethodStateMethodCallHandler OnCall;

		public AddEndpointMethodState(NodeState parent)
			: base(parent)
		{
		}

		public override ServiceResult Call(ISystemContext context, NodeId objectId, IList<Variant> inputArguments, IList<Variant> outputArguments)
		{
			if (OnCall == null)
			{
				return base.Call(context, objectId, inputArguments, outputArguments);
			}
			return OnCall(context, this, objectId, (inputArguments[0].Value as ExtensionObject)?.Body as EndpointType ?? inputArguments[0].Value as EndpointType);
		}
	}

	public class RemoveEndpointMethodState : MethodState
	{
		public RemoveEndpointMethodStateMethodCallHandler OnCall;

		public RemoveEndpointMethodState(NodeState parent)
			: base(parent)
		{
		}

		public override ServiceResult Call(ISystemContext context, NodeId objectId, IList<Variant> inputArguments, IList<Variant> outputArguments)
		{
			if (OnCall == null)
			{
				return base.Call(context, objectId, inputArguments, outputArguments);
			}
			return OnCall(context, this, objectId, (inputArguments[0].Value as ExtensionObject)?.Body as EndpointType ?? inputArguments[0].Value as EndpointType);
		}
	}

	public class RoleSetState : BaseObjectState
	{
		public AddRoleMethodState AddRole { get; }

		public RemoveRoleMethodState RemoveRole { get; }

		public RoleSetState(NodeState parent)
			: base(parent)
		{
			AddRole = new AddRoleMethodState(this)
			{
				BrowseName = BrowseNames.AddRole,
				DisplayName = BrowseNames.AddRole,
				ReferenceTypeId = ReferenceTypeIds.HasComponent
			};
			RemoveRole = new RemoveRoleMethodState(this)
			{
				BrowseName = BrowseNames.RemoveRole,
				DisplayName = BrowseNames.RemoveRole,
				ReferenceTypeId = ReferenceTypeIds.HasComponent
			};
			AddChild(AddRole);
			AddChild(RemoveRole);
		}
	}

	public class RoleState : BaseObjectState
	{
		public PropertyState<IdentityMappingRuleType[]> Identities { get; }

		public PropertyState<string[]> Applications { get; }

		public PropertyState<bool> ApplicationsExclude { get; }

		public PropertyState<EndpointType[]> Endpoints { get; }

		public PropertyState<bool> EndpointsExclude { get; }

		public AddIdentityMethodState AddIdentity { get; }

		public RemoveIdentityMethodState RemoveIdentity { get; }

		public AddApplicationMethodState AddApplication { get; }

		public RemoveApplicationMethodState RemoveApplication { get; }

		public AddEndpointMethodState AddEndpoint { get; }

		public RemoveEndpointMethodState RemoveEndpoint { get; }

		public RoleState(NodeState parent)
			: base(parent)
		{
			Identities = AddProperty(new PropertyState<IdentityMappingRuleType[]>(this), BrowseNames.Identities);
			Applications = AddProperty(new PropertyState<string[]>(this), BrowseNames.Applications);
			ApplicationsExclude = AddProperty(new PropertyState<bool>(this), BrowseNames.ApplicationsExclude);
			Endpoints = AddProperty(new PropertyState<EndpointType[]>(this), BrowseNames.Endpoints);
			EndpointsExclude = AddProperty(new PropertyState<bool>(this), BrowseNames.EndpointsExclude);
			AddIdentity = AddMethod(new AddIdentityMethodState(this), BrowseNames.AddIdentity);
			RemoveIdentity = AddMethod(new RemoveIdentityMethodState(this), BrowseNames.RemoveIdentity);
			AddApplication = AddMethod(new AddApplicationMethodState(this), BrowseNames.AddApplication);
			RemoveApplication = AddMethod(new RemoveApplicationMethodState(this), BrowseNames.RemoveApplication);
			AddEndpoint = AddMethod(new AddEndpointMethodState(this), BrowseNames.AddEndpoint);
			RemoveEndpoint = AddMethod(new RemoveEndpointMethodState(this), BrowseNames.RemoveEndpoint);
		}

		private T AddProperty<T>(T property, string name) where T : PropertyState
		{
			property.BrowseName = name;
			property.DisplayName = name;
			AddChild(property);
			return property;
		}

		private T AddMethod<T>(T method, string name) where T : MethodState
		{
			method.BrowseName = name;
			method.DisplayName = name;
			method.ReferenceTypeId = ReferenceTypeIds.HasComponent;
			AddChild(method);
			return method;
		}
	}
}
