// Stands in for the OPC UA stack's server side (StandardServer, MasterNodeManager, CustomNodeManager2) with an in-process endpoint registry as transport.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Opc.Ua;

namespace Opc.Ua.Server
{
	public interface IServerInternal
	{
		NamespaceTable NamespaceUris { get; }

		StringTable ServerUris { get; }

		ServerSystemContext DefaultSystemContext { get; }

		MasterNodeManager NodeManager { get; }

		ApplicationConfiguration Configuration { get; }

		SessionManager SessionManager { get; }

		SubscriptionManager SubscriptionManager { get; }

		ServerDiagnosticsSummaryDataType ServerDiagnostics { get; }

		object DiagnosticsWriteLock { get; }

		DiagnosticsNodeManager DiagnosticsNodeManager { get; }
	}

	public class DiagnosticsNodeManager : CustomNodeManager2
	{
		public FolderState ModellingRules { get; }

		public DiagnosticsNodeManager(IServerInternal server, ApplicationConfiguration configuration)
			: base(server, configuration)
		{
			ModellingRules = new FolderState(null)
			{
				NodeId = ObjectIds.Server_ServerCapabilities_ModellingRules,
				BrowseName = "ModellingRules",
				DisplayName = "ModellingRules"
			};
		}

		public override void CreateAddressSpace(IDictionary<NodeId, IList<IReference>> externalReferences)
		{
			lock (Lock)
			{
				AddPredefinedNode(SystemContext, ModellingRules);
			}
		}

		public NodeState FindPredefinedNode(NodeId nodeId, Type expectedType)
		{
			NodeState node = FindNodeInAddressSpace(nodeId);
			if (node != null && expectedType != null && !expectedType.IsInstanceOfType(node))
			{
				return null;
			}
			return node;
		}
	}

	public class ServerDiagnosticsSummaryDataType
	{
		public uint CurrentSessionCount { get; set; }

		public uint CumulatedSessionCount { get; set; }

		public uint RejectedRequestsCount { get; set; }

		public uint SecurityRejectedRequestsCount { get; set; }
	}

	public class SessionManager
	{
		private readonly Dictionary<NodeId, Session> _sessions = new Dictionary<NodeId, Session>();

		public event ImpersonateEventHandler ImpersonateUser;

		public Session GetSession(NodeId authenticationToken)
		{
			if (NodeId.IsNull(authenticationToken))
			{
				return null;
			}
			lock (_sessions)
			{
				return _sessions.TryGetValue(authenticationToken, out Session session) ? session : null;
			}
		}

		internal void AddSession(Session session, UserIdentityToken identityToken)
		{
			if (identityToken != null && ImpersonateUser != null)
			{
				ImpersonateEventArgs args = new ImpersonateEventArgs(identityToken, null);
				ImpersonateUser(session, args);
				if (ServiceResult.IsBad(args.IdentityValidationError))
				{
					throw new ServiceResultException(args.IdentityValidationError.StatusCode);
				}
				if (args.Identity != null)
				{
					session.Identity = args.Identity;
				}
			}
			lock (_sessions)
			{
				_sessions[session.Id] = session;
			}
		}

		internal void CloseSession(NodeId authenticationToken)
		{
			lock (_sessions)
			{
				_sessions.Remove(authenticationToken);
			}
		}
	}

	public class SubscriptionManager
	{
		private readonly Queue<KeyValuePair<uint, NotificationMessage>> _messages = new Queue<KeyValuePair<uint, NotificationMessage>>();

		private uint _sequenceNumber;

		public void Enqueue(uint subscriptionId, NotificationMessage message)
		{
			lock (_messages)
			{
				message.SequenceNumber = ++_sequenceNumber;
				_messages.Enqueue(new KeyValuePair<uint, NotificationMessage>(subscriptionId, message));
			}
		}

		public NotificationMessage Publish(OperationContext context, SubscriptionAcknowledgementCollection subscriptionAcknowledgements, object operation, out uint subscriptionId, out UInt32Collection availableSequenceNumbers, out bool moreNotifications, out StatusCodeCollection acknowledgeResults, out DiagnosticInfoCollection acknowledgeDiagnosticInfos)
		{
			acknowledgeResults = new StatusCodeCollection();
			acknowledgeDiagnosticInfos = new DiagnosticInfoCollection();
			availableSequenceNumbers = new UInt32Collection();
			lock (_messages)
			{
				foreach (SubscriptionAcknowledgement acknowledgement in subscriptionAcknowledgements ?? new SubscriptionAcknowledgementCollection())
				{
					acknowledgeResults.Add(acknowledgement.SequenceNumber <= _sequenceNumber ? StatusCodes.Good : StatusCodes.BadSequenceNumberUnknown);
				}
				if (_messages.Count == 0)
				{
					subscriptionId = 0;
					moreNotifications = false;
					return new NotificationMessage();
				}
				KeyValuePair<uint, NotificationMessage> next = _messages.Dequeue();
				uint id = next.Key;
				subscriptionId = id;
				moreNotifications = _messages.Count > 0;
				availableSequenceNumbers.AddRange(_messages.Where(m => m.Key == id).Select(m => m.Value.SequenceNumber));
				return next.Value;
			}
		}
	}

	public class ServerProperties
	{
		public string ManufacturerName { get; set; }

		public string ProductName { get; set; }

		public string ProductUri { get; set; }

		public string SoftwareVersion { get; set; }

		public string BuildNumber { get; set; }

		public DateTime BuildDate { get; set; }
	}

	public class ResourceManager
	{
		public IServerInternal Server { get; }

		public ApplicationConfiguration Configuration { get; }

		public ResourceManager(IServerInternal server, ApplicationConfiguration configuration)
		{
			Server = server;
			Configuration = configuration;
		}
	}

	public class Session
	{
		private readonly Dictionary<Guid, object> _historyContinuationPoints = new Dictionary<Guid, object>();

		public NodeId Id { get; }

		public IUserIdentity Identity { get; internal set; }

		public SessionDiagnosticsDataType SessionDiagnostics { get; }

		public Session(NodeId id, string sessionName)
		{
			Id = id;
			SessionDiagnostics = new SessionDiagnosticsDataType
			{
				SessionId = id,
				SessionName = sessionName
			};
		}

		public void SaveHistoryContinuationPoint(Guid id, object continuationPoint)
		{
			lock (_historyContinuationPoints)
			{
				_historyContinuationPoints[id] = continuationPoint;
			}
		}

		public object RestoreHistoryContinuationPoint(byte[] continuationPoint)
		{
			if (continuationPoint == null || continuationPoint.Length != 16)
			{
				return null;
			}
			Guid id = new Guid(continuationPoint);
			lock (_historyContinuationPoints)
			{
				if (_historyContinuationPoints.TryGetValue(id, out object value))
				{
					_historyContinuationPoints.Remove(id);
					return value;
				}
				return null;
			}
		}
	}

	public class SessionDiagnosticsDataType
	{
		public NodeId SessionId { get; set; }

		public string SessionName { get; set; }

		public ApplicationDescription ClientDescription { get; set; } = new ApplicationDescription();
	}

	public class ApplicationDescription
	{
		public string ApplicationUri { get; set; }

		public string ProductUri { get; set; }

		public LocalizedText ApplicationName { get; set; }

		public ApplicationType ApplicationType { get; set; }
	}

	public class OperationContext
	{
		public Session Session { get; }

		public DiagnosticsMasks DiagnosticsMask { get; }

		public RequestHeader RequestHeader { get; }

		public RequestType RequestType { get; }

		public StringCollection StringTable { get; } = new StringCollection();

		public OperationContext(Session session)
		{
			Session = session;
		}

		public OperationContext(RequestHeader requestHeader, RequestType requestType, Session session)
			: this(session)
		{
			RequestHeader = requestHeader;
			RequestType = requestType;
		}
	}

	public enum RequestType
	{
		Unknown,
		ActivateSession,
		Read,
		Write,
		Browse,
		Publish
	}

	public class ServerSystemContext : SystemContext
	{
		public OperationContext OperationContext { get; set; }

		public IServerInternal Server { get; }

		public StringTable StringTable { get; set; } = new StringTable();

		public ServerSystemContext(IServerInternal server)
		{
			Server = server;
			NamespaceUris = server.NamespaceUris;
			ServerUris = server.ServerUris;
		}

		public ServerSystemContext Copy(OperationContext context)
		{
			ServerSystemContext copy = (ServerSystemContext)MemberwiseClone();
			copy.OperationContext = context;
			copy.SessionId = context?.Session?.Id;
			return copy;
		}
	}

	public class NodeHandle
	{
		public NodeId NodeId { get; set; }

		public NodeState Node { get; set; }

		public bool Validated { get; set; }

		public int Index { get; set; }
	}

	public class NodeIdDictionary<T> : Dictionary<NodeId, T>
	{
	}

	public class MonitoringParameters
	{
		public uint ClientHandle { get; set; }

		public double SamplingInterval { get; set; }

		public uint QueueSize { get; set; }

		public bool DiscardOldest { get; set; } = true;
	}

	public class MonitoredItemCreateRequest
	{
		public ReadValueId ItemToMonitor { get; set; } = new ReadValueId();

		public MonitoringParameters RequestedParameters { get; set; } = new MonitoringParameters();
	}

	public class MonitoringFilterResult
	{
	}

	public interface IMonitoredItem
	{
		uint Id { get; }

		uint SubscriptionId { get; }

		uint ClientHandle { get; }

		NodeId NodeId { get; }

		uint AttributeId { get; }
	}

	public class MonitoredNode : IMonitoredItem
	{
		public uint Id { get; }

		public uint SubscriptionId { get; }

		public uint ClientHandle { get; }

		public NodeId NodeId { get; }

		public uint AttributeId { get; }

		public NodeState Node { get; }

		public double SamplingInterval { get; }

		public MonitoredNode(uint id, uint subscriptionId, MonitoredItemCreateRequest request, NodeState node)
		{
			Id = id;
			SubscriptionId = subscriptionId;
			ClientHandle = request.RequestedParameters.ClientHandle;
			NodeId = request.ItemToMonitor.NodeId;
			AttributeId = request.ItemToMonitor.AttributeId;
			SamplingInterval = request.RequestedParameters.SamplingInterval;
			Node = node;
		}
	}

	public interface INodeManager
	{
		IEnumerable<string> NamespaceUris { get; }

		void CreateAddressSpace(IDictionary<NodeId, IList<IReference>> externalReferences);

		void DeleteAddressSpace();

		NodeState Find(NodeId nodeId);

		ServiceResult CreateMonitoredItem(OperationContext context, uint subscriptionId, double publishingInterval, TimestampsToReturn timestampsToReturn, MonitoredItemCreateRequest itemToCreate, ref long globalIdCounter, out IMonitoredItem monitoredItem);

		ServiceResult DeleteMonitoredItem(OperationContext context, IMonitoredItem monitoredItem);
	}

	public class CustomNodeManager2 : INodeManager, INodeIdFactory, IDisposable
	{
		private readonly object _lock = new object();

		private readonly string[] _namespaceUris;

		private ushort[] _namespaceIndexes;

		private int _lastUsedId;

		public object Lock => _lock;

		public IServerInternal Server { get; }

		public ServerSystemContext SystemContext { get; }

		public IEnumerable<string> NamespaceUris => _namespaceUris;

		public ushort NamespaceIndex => _namespaceIndexes.Length > 0 ? _namespaceIndexes[0] : (ushort)0;

		public IReadOnlyList<ushort> NamespaceIndexes => _namespaceIndexes;

		protected NodeIdDictionary<NodeState> PredefinedNodes { get; } = new NodeIdDictionary<NodeState>();

		protected Dictionary<uint, IMonitoredItem> MonitoredItems { get; } = new Dictionary<uint, IMonitoredItem>();

		protected CustomNodeManager2(IServerInternal server, ApplicationConfiguration configuration, params string[] namespaceUris)
		{
			Server = server ?? throw new ArgumentNullException(nameof(server));
			SystemContext = server.DefaultSystemContext.Copy(null);
			SystemContext.NodeIdFactory = this;
			_namespaceUris = namespaceUris ?? new string[0];
			_namespaceIndexes = _namespaceUris.Select(uri => server.NamespaceUris.GetIndexOrAppend(uri)).ToArray();
		}

		internal void ResetLastUsedId()
		{
			Interlocked.Exchange(ref _lastUsedId, 0);
		}

		public virtual NodeId New(ISystemContext context, NodeState node)
		{
			return new NodeId((uint)Interlocked.Increment(ref _lastUsedId), NamespaceIndex);
		}

		public virtual void CreateAddressSpace(IDictionary<NodeId, IList<IReference>> externalReferences)
		{
			lock (Lock)
			{
				foreach (NodeState node in LoadPredefinedNodes(SystemContext))
				{
					AddPredefinedNode(SystemContext, node);
				}
			}
		}

		protected virtual NodeStateCollection LoadPredefinedNodes(ISystemContext context)
		{
			return new NodeStateCollection();
		}

		public NodeState FindNodeInAddressSpace(NodeId nodeId)
		{
			if (NodeId.IsNull(nodeId))
			{
				return null;
			}
			lock (Lock)
			{
				return PredefinedNodes.TryGetValue(nodeId, out NodeState node) ? node : null;
			}
		}

		public virtual void DeleteAddressSpace()
		{
			lock (Lock)
			{
				PredefinedNodes.Clear();
			}
		}

		protected virtual void AddPredefinedNode(ISystemContext context, NodeState node)
		{
			if (node == null)
			{
				return;
			}
			if (NodeId.IsNull(node.NodeId))
			{
				node.NodeId = New(context, node);
			}
			PredefinedNodes[node.NodeId] = node;
			List<BaseInstanceState> children = new List<BaseInstanceState>();
			node.GetChildren(context, children);
			foreach (BaseInstanceState child in children)
			{
				AddPredefinedNode(context, child);
			}
		}

		protected void AddExternalReference(NodeId sourceId, NodeId referenceTypeId, bool isInverse, ExpandedNodeId targetId, IDictionary<NodeId, IList<IReference>> externalReferences)
		{
			if (!externalReferences.TryGetValue(sourceId, out IList<IReference> references))
			{
				references = externalReferences[sourceId] = new List<IReference>();
			}
			references.Add(new NodeStateReference(referenceTypeId, isInverse, targetId));
		}

		protected bool IsNodeIdInNamespace(NodeId nodeId)
		{
			return nodeId != null && _namespaceIndexes.Contains(nodeId.NamespaceIndex);
		}

		public NodeState Find(NodeId nodeId)
		{
			NodeHandle handle = GetManagerHandle(SystemContext, nodeId, null);
			return ValidateNode(SystemContext, handle, null);
		}

		protected virtual NodeHandle GetManagerHandle(ServerSystemContext context, NodeId nodeId, IDictionary<NodeId, NodeState> cache)
		{
			lock (Lock)
			{
				if (!IsNodeIdInNamespace(nodeId) || !PredefinedNodes.TryGetValue(nodeId, out NodeState node))
				{
					return null;
				}
				return new NodeHandle
				{
					NodeId = nodeId,
					Node = node,
					Validated = true
				};
			}
		}

		protected virtual NodeState ValidateNode(ServerSystemContext context, NodeHandle handle, IDictionary<NodeId, NodeState> cache)
		{
			if (handle == null)
			{
				return null;
			}
			return handle.Node;
		}

		public ServiceResult CreateMonitoredItem(OperationContext context, uint subscriptionId, double publishingInterval, TimestampsToReturn timestampsToReturn, MonitoredItemCreateRequest itemToCreate, ref long globalIdCounter, out IMonitoredItem monitoredItem)
		{
			ServerSystemContext systemContext = SystemContext.Copy(context);
			NodeHandle handle = GetManagerHandle(systemContext, itemToCreate.ItemToMonitor.NodeId, null);
			if (handle == null)
			{
				monitoredItem = null;
				return StatusCodes.BadNodeIdUnknown;
			}
			return CreateMonitoredItem(systemContext, handle, subscriptionId, publishingInterval, DiagnosticsMasks.None, timestampsToReturn, itemToCreate, ref globalIdCounter, out MonitoringFilterResult _, out monitoredItem);
		}

		protected virtual ServiceResult CreateMonitoredItem(ServerSystemContext context, NodeHandle handle, uint subscriptionId, double publishingInterval, DiagnosticsMasks diagnosticsMasks, TimestampsToReturn timestampsToReturn, MonitoredItemCreateRequest itemToCreate, ref long globalIdCounter, out MonitoringFilterResult filterResult, out IMonitoredItem monitoredItem)
		{
			filterResult = null;
			monitoredItem = null;
			NodeState node = ValidateNode(context, handle, null);
			if (node == null)
			{
				return StatusCodes.BadNodeIdUnknown;
			}
			uint id = (uint)Interlocked.Increment(ref globalIdCounter);
			MonitoredNode item = new MonitoredNode(id, subscriptionId, itemToCreate, node);
			lock (Lock)
			{
				MonitoredItems[id] = item;
			}
			monitoredItem = item;
			return ServiceResult.Good;
		}

		public ServiceResult DeleteMonitoredItem(OperationContext context, IMonitoredItem monitoredItem)
		{
			ServerSystemContext systemContext = SystemContext.Copy(context);
			NodeHandle handle = GetManagerHandle(systemContext, monitoredItem.NodeId, null);
			return DeleteMonitoredItem(systemContext, monitoredItem, handle);
		}

		protected virtual ServiceResult DeleteMonitoredItem(ServerSystemContext context, IMonitoredItem monitoredItem, NodeHandle handle)
		{
			lock (Lock)
			{
				MonitoredItems.Remove(monitoredItem.Id);
			}
			return ServiceResult.Good;
		}

		public virtual void HistoryRead(OperationContext context, ReadRawModifiedDetails details, TimestampsToReturn timestampsToReturn, IList<HistoryReadValueId> nodesToRead, IList<HistoryReadResult> results, IList<ServiceResult> errors)
		{
			ServerSystemContext systemContext = SystemContext.Copy(context);
			List<NodeHandle> nodesToProcess = new List<NodeHandle>();
			for (int i = 0; i < nodesToRead.Count; i++)
			{
				NodeHandle handle = GetManagerHandle(systemContext, nodesToRead[i].NodeId, null);
				if (handle == null)
				{
					continue;
				}
				handle.Index = i;
				nodesToProcess.Add(handle);
			}
			if (nodesToProcess.Count > 0)
			{
				HistoryReadRawModified(systemContext, details, timestampsToReturn, nodesToRead, results, errors, nodesToProcess, new Dictionary<NodeId, NodeState>());
			}
		}

		protected virtual void HistoryReadRawModified(ServerSystemContext context, ReadRawModifiedDetails details, TimestampsToReturn timestampsToReturn, IList<HistoryReadValueId> nodesToRead, IList<HistoryReadResult> results, IList<ServiceResult> errors, List<NodeHandle> nodesToProcess, IDictionary<NodeId, NodeState> cache)
		{
			foreach (NodeHandle handle in nodesToProcess)
			{
				errors[handle.Index] = StatusCodes.BadHistoryOperationUnsupported;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}
	}

	public class CoreNodeManager : CustomNodeManager2
	{
		public FolderState Root { get; }

		public FolderState Objects { get; }

		public CoreNodeManager(IServerInternal server, ApplicationConfiguration configuration)
			: base(server, configuration, Namespaces.OpcUa)
		{
			Root = new FolderState(null)
			{
				NodeId = ObjectIds.RootFolder,
				BrowseName = "Root",
				DisplayName = "Root"
			};
			Objects = new FolderState(Root)
			{
				NodeId = ObjectIds.ObjectsFolder,
				BrowseName = "Objects",
				DisplayName = "Objects",
				ReferenceTypeId = ReferenceTypeIds.Organizes
			};
			Root.AddChild(Objects);
			Root.AddReference(ReferenceTypeIds.Organizes, false, Objects.NodeId);
			Objects.AddReference(ReferenceTypeIds.Organizes, true, Root.NodeId);
		}

		public override void CreateAddressSpace(IDictionary<NodeId, IList<IReference>> externalReferences)
		{
			lock (Lock)
			{
				AddPredefinedNode(SystemContext, Root);
			}
		}

		public void AttachExternalReferences(IDictionary<NodeId, IList<IReference>> externalReferences)
		{
			lock (Lock)
			{
				foreach (KeyValuePair<NodeId, IList<IReference>> pair in externalReferences)
				{
					if (PredefinedNodes.TryGetValue(pair.Key, out NodeState node))
					{
						node.AddReferences(pair.Value);
					}
				}
			}
		}
	}

	public class ConfigurationNodeManager : CustomNodeManager2
	{
		public RoleSetState RoleSet { get; }

		public ConfigurationNodeManager(IServerInternal server, ApplicationConfiguration configuration)
			: base(server, configuration)
		{
			RoleSet = new RoleSetState(null)
			{
				NodeId = ObjectIds.Server_ServerCapabilities_RoleSet,
				BrowseName = "RoleSet",
				DisplayName = "RoleSet"
			};
			AddRole(ObjectIds.WellKnownRole_Anonymous, "Anonymous");
			AddRole(ObjectIds.WellKnownRole_AuthenticatedUser, "AuthenticatedUser");
			AddRole(ObjectIds.WellKnownRole_Observer, "Observer");
			AddRole(ObjectIds.WellKnownRole_Operator, "Operator");
			AddRole(ObjectIds.WellKnownRole_Engineer, "Engineer");
			AddRole(ObjectIds.WellKnownRole_Supervisor, "Supervisor");
			AddRole(ObjectIds.WellKnownRole_ConfigureAdmin, "ConfigureAdmin");
			AddRole(ObjectIds.WellKnownRole_SecurityAdmin, "SecurityAdmin");
			AssignChildIds(RoleSet);
		}

		public override void CreateAddressSpace(IDictionary<NodeId, IList<IReference>> externalReferences)
		{
			lock (Lock)
			{
				AddPredefinedNode(SystemContext, RoleSet);
			}
		}

		public void HasApplicationSecureAdminAccess(ISystemContext context)
		{
			IUserIdentity identity = (context as ServerSystemContext)?.OperationContext?.Session?.Identity;
			if (identity == null || identity.GrantedRoleIds == null || !identity.GrantedRoleIds.Contains(ObjectIds.WellKnownRole_SecurityAdmin))
			{
				throw new ServiceResultException(StatusCodes.BadUserAccessDenied, "Security Admin role required to access this object.");
			}
		}

		private void AddRole(NodeId roleId, string name)
		{
			RoleState role = new RoleState(RoleSet)
			{
				NodeId = roleId,
				BrowseName = name,
				DisplayName = name,
				ReferenceTypeId = ReferenceTypeIds.HasComponent
			};
			RoleSet.AddChild(role);
		}

		private void AssignChildIds(NodeState parent)
		{
			List<BaseInstanceState> children = new List<BaseInstanceState>();
			parent.GetChildren(SystemContext, children);
			foreach (BaseInstanceState child in children)
			{
				if (NodeId.IsNull(child.NodeId))
				{
					child.NodeId = new NodeId(parent.NodeId.Identifier + "_" + child.BrowseName.Name, parent.NodeId.NamespaceIndex);
				}
				AssignChildIds(child);
			}
		}
	}

	public class MasterNodeManager : IDisposable
	{
		private readonly List<INodeManager> _nodeManagers = new List<INodeManager>();

		private long _monitoredItemIdCounter;

		public IServerInternal Server { get; }

		public CoreNodeManager CoreNodeManager { get; }

		public ConfigurationNodeManager ConfigurationNodeManager { get; }

		public DiagnosticsNodeManager DiagnosticsNodeManager { get; }

		public IList<INodeManager> NodeManagers => _nodeManagers;

		public MasterNodeManager(IServerInternal server, ApplicationConfiguration configuration, string dynamicNamespaceUri, params INodeManager[] additionalManagers)
		{
			Server = server ?? throw new ArgumentNullException(nameof(server));
			CoreNodeManager = new CoreNodeManager(server, configuration);
			ConfigurationNodeManager = new ConfigurationNodeManager(server, configuration);
			_nodeManagers.Add(CoreNodeManager);
			_nodeManagers.Add(ConfigurationNodeManager);
			DiagnosticsNodeManager = new DiagnosticsNodeManager(server, configuration);
			_nodeManagers.Add(DiagnosticsNodeManager);
			if (additionalManagers != null)
			{
				_nodeManagers.AddRange(additionalManagers.Where(m => m != null));
			}
		}

		public virtual void Startup()
		{
			Dictionary<NodeId, IList<IReference>> externalReferences = new Dictionary<NodeId, IList<IReference>>();
			foreach (INodeManager nodeManager in _nodeManagers)
			{
				nodeManager.CreateAddressSpace(externalReferences);
			}
			CoreNodeManager.AttachExternalReferences(externalReferences);
		}

		public virtual void Shutdown()
		{
			foreach (INodeManager nodeManager in _nodeManagers)
			{
				nodeManager.DeleteAddressSpace();
			}
		}

		public NodeState FindNode(NodeId nodeId)
		{
			foreach (INodeManager nodeManager in _nodeManagers)
			{
				NodeState node = nodeManager.Find(nodeId);
				if (node != null)
				{
					return node;
				}
			}
			return null;
		}

		public INodeManager FindManager(NodeId nodeId)
		{
			return _nodeManagers.FirstOrDefault(m => m.Find(nodeId) != null);
		}

		public IList<NodeState> GetTargets(NodeState node)
		{
			List<NodeState> targets = new List<NodeState>();
			List<BaseInstanceState> children = new List<BaseInstanceState>();
			node.GetChildren(Server.DefaultSystemContext, children);
			targets.AddRange(children);
			List<IReference> references = new List<IReference>();
			node.GetReferences(Server.DefaultSystemContext, references);
			foreach (IReference reference in references.Where(r => !r.IsInverse && r.ReferenceTypeId != ReferenceTypeIds.HasTypeDefinition))
			{
				NodeId targetId = ExpandedNodeId.ToNodeId(reference.TargetId, Server.NamespaceUris);
				NodeState target = targetId == null ? null : FindNode(targetId);
				if (target != null && !targets.Contains(target))
				{
					targets.Add(target);
				}
			}
			return targets;
		}

		public IList<NodeId> TranslateBrowsePath(NodeId startingNode, IList<QualifiedName> browsePath)
		{
			NodeState start = FindNode(startingNode);
			if (start == null)
			{
				throw new ServiceResultException(StatusCodes.BadNodeIdUnknown, "Starting node " + startingNode + " is unknown.");
			}
			List<NodeState> current = new List<NodeState> { start };
			foreach (QualifiedName name in browsePath)
			{
				List<NodeState> next = new List<NodeState>();
				foreach (NodeState node in current)
				{
					foreach (NodeState target in GetTargets(node))
					{
						if (target.BrowseName != null && target.BrowseName.Name == name.Name && (name.NamespaceIndex == 0 || target.BrowseName.NamespaceIndex == name.NamespaceIndex) && !next.Contains(target))
						{
							next.Add(target);
						}
					}
				}
				current = next;
				if (current.Count == 0)
				{
					break;
				}
			}
			return current.Select(n => n.NodeId).ToList();
		}

		public virtual void Browse(OperationContext context, ViewDescription view, uint maxReferencesPerNode, BrowseDescriptionCollection nodesToBrowse, out BrowseResultCollection results, out DiagnosticInfoCollection diagnosticInfos)
		{
			results = new BrowseResultCollection();
			diagnosticInfos = new DiagnosticInfoCollection();
			foreach (BrowseDescription nodeToBrowse in nodesToBrowse ?? new BrowseDescriptionCollection())
			{
				results.Add(Browse(nodeToBrowse, maxReferencesPerNode));
			}
		}

		public virtual void Read(OperationContext context, double maxAge, TimestampsToReturn timestampsToReturn, ReadValueIdCollection nodesToRead, out DataValueCollection values, out DiagnosticInfoCollection diagnosticInfos)
		{
			values = new DataValueCollection();
			diagnosticInfos = new DiagnosticInfoCollection();
			foreach (ReadValueId nodeToRead in nodesToRead ?? new ReadValueIdCollection())
			{
				DataValue value = Read(context, nodeToRead.NodeId, nodeToRead.AttributeId);
				if (timestampsToReturn == TimestampsToReturn.Source || timestampsToReturn == TimestampsToReturn.Neither)
				{
					value.ServerTimestamp = DateTime.MinValue;
				}
				if (timestampsToReturn == TimestampsToReturn.Server || timestampsToReturn == TimestampsToReturn.Neither)
				{
					value.SourceTimestamp = DateTime.MinValue;
				}
				values.Add(value);
			}
		}

		public virtual void ResetLastUsedIndexes()
		{
			foreach (CustomNodeManager2 nodeManager in _nodeManagers.OfType<CustomNodeManager2>())
			{
				nodeManager.ResetLastUsedId();
			}
		}

		public BrowseResult Browse(BrowseDescription nodeToBrowse, uint maxReferences)
		{
			BrowseResult result = new BrowseResult();
			NodeState node = nodeToBrowse?.NodeId == null ? null : FindNode(nodeToBrowse.NodeId);
			if (node == null)
			{
				result.StatusCode = StatusCodes.BadNodeIdUnknown;
				return result;
			}
			List<IReference> references = new List<IReference>();
			node.GetReferences(Server.DefaultSystemContext, references);
			List<BaseInstanceState> children = new List<BaseInstanceState>();
			node.GetChildren(Server.DefaultSystemContext, children);
			foreach (BaseInstanceState child in children)
			{
				if (!references.Any(r => !r.IsInverse && r.TargetId == (ExpandedNodeId)child.NodeId))
				{
					references.Add(new NodeStateReference(child.ReferenceTypeId ?? ReferenceTypeIds.HasComponent, false, child.NodeId));
				}
			}
			foreach (IReference reference in references)
			{
				if ((nodeToBrowse.BrowseDirection == BrowseDirection.Forward && reference.IsInverse) || (nodeToBrowse.BrowseDirection == BrowseDirection.Inverse && !reference.IsInverse))
				{
					continue;
				}
				if (!NodeId.IsNull(nodeToBrowse.ReferenceTypeId) && reference.ReferenceTypeId != nodeToBrowse.ReferenceTypeId)
				{
					continue;
				}
				NodeId targetId = ExpandedNodeId.ToNodeId(reference.TargetId, Server.NamespaceUris);
				NodeState target = targetId == null ? null : FindNode(targetId);
				if (target != null && nodeToBrowse.NodeClassMask != 0 && ((uint)target.NodeClass & nodeToBrowse.NodeClassMask) == 0)
				{
					continue;
				}
				result.References.Add(new ReferenceDescription
				{
					ReferenceTypeId = reference.ReferenceTypeId,
					IsForward = !reference.IsInverse,
					NodeId = reference.TargetId,
					BrowseName = target?.BrowseName,
					DisplayName = target?.DisplayName,
					NodeClass = target?.NodeClass ?? NodeClass.Unspecified,
					TypeDefinition = (target as BaseInstanceState)?.TypeDefinitionId
				});
				if (maxReferences != 0 && result.References.Count >= maxReferences)
				{
					break;
				}
			}
			return result;
		}

		public DataValue Read(OperationContext context, NodeId nodeId, uint attributeId)
		{
			DataValue value = new DataValue();
			NodeState node = FindNode(nodeId);
			if (node == null)
			{
				value.StatusCode = StatusCodes.BadNodeIdUnknown;
				return value;
			}
			lock (node)
			{
				ServiceResult result = node.ReadAttribute(Server.DefaultSystemContext.Copy(context), attributeId, value);
				if (ServiceResult.IsBad(result))
				{
					value.StatusCode = result.StatusCode;
				}
			}
			if (value.ServerTimestamp == DateTime.MinValue)
			{
				value.ServerTimestamp = DateTime.UtcNow;
			}
			return value;
		}

		public StatusCode Write(OperationContext context, NodeId nodeId, uint attributeId, DataValue value)
		{
			NodeState node = FindNode(nodeId);
			if (node == null)
			{
				return StatusCodes.BadNodeIdUnknown;
			}
			lock (node)
			{
				return node.WriteAttribute(Server.DefaultSystemContext.Copy(context), attributeId, value).StatusCode;
			}
		}

		public ServiceResult CreateMonitoredItem(OperationContext context, uint subscriptionId, double publishingInterval, MonitoredItemCreateRequest itemToCreate, out IMonitoredItem monitoredItem)
		{
			INodeManager nodeManager = FindManager(itemToCreate.ItemToMonitor.NodeId);
			if (nodeManager == null)
			{
				monitoredItem = null;
				return StatusCodes.BadNodeIdUnknown;
			}
			return nodeManager.CreateMonitoredItem(context, subscriptionId, publishingInterval, TimestampsToReturn.Both, itemToCreate, ref _monitoredItemIdCounter, out monitoredItem);
		}

		public ServiceResult DeleteMonitoredItem(OperationContext context, IMonitoredItem monitoredItem)
		{
			INodeManager nodeManager = FindManager(monitoredItem.NodeId);
			if (nodeManager == null)
			{
				return StatusCodes.BadNodeIdUnknown;
			}
			return nodeManager.DeleteMonitoredItem(context, monitoredItem);
		}

		public void Dispose()
		{
			foreach (INodeManager nodeManager in _nodeManagers)
			{
				(nodeManager as IDisposable)?.Dispose();
			}
		}
	}

	public static partial class ServerRegistry
	{
		private static readonly Dictionary<string, StandardServer> _servers = new Dictionary<string, StandardServer>(StringComparer.OrdinalIgnoreCase);

		internal static string Normalize(string endpointUrl)
		{
			Uri uri = Utils.ParseUri(endpointUrl);
			if (uri == null)
			{
				return endpointUrl?.TrimEnd('/');
			}
			string host = uri.Host;
			if (host == "127.0.0.1" || host == "::1" || host == "[::1]" || string.Equals(host, System.Net.Dns.GetHostName(), StringComparison.OrdinalIgnoreCase))
			{
				host = "localhost";
			}
			return uri.Scheme + "://" + host + ":" + uri.Port + uri.AbsolutePath.TrimEnd('/');
		}

		internal static void Register(string endpointUrl, StandardServer server)
		{
			lock (_servers)
			{
				_servers[Normalize(endpointUrl)] = server;
			}
		}

		internal static void Unregister(StandardServer server)
		{
			lock (_servers)
			{
				foreach (string key in _servers.Where(p => p.Value == server).Select(p => p.Key).ToList())
				{
					_servers.Remove(key);
				}
			}
		}

		public static StandardServer Find(string endpointUrl)
		{
			lock (_servers)
			{
				if (_servers.TryGetValue(Normalize(endpointUrl), out StandardServer server))
				{
					return server;
				}
				Uri uri = Utils.ParseUri(endpointUrl);
				if (uri != null)
				{
					string prefix = Normalize(uri.Scheme + "://" + uri.Host + ":" + uri.Port);
					return _servers.Where(p => p.Key.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)).Select(p => p.Value).FirstOrDefault();
				}
				return null;
			}
		}
	}

	public class StandardServer : IServerInternal, IDisposable
	{
		private readonly object _lock = new object();

		private MasterNodeManager _nodeManager;

		private ServerSystemContext _defaultSystemContext;

		private int _nextSessionId;

		private int _nextSubscriptionId;

		private readonly List<System.Net.Sockets.TcpClient> _reverseConnections = new List<System.Net.Sockets.TcpClient>();

		public object Lock => _lock;

		public ApplicationConfiguration Configuration { get; private set; }

		public NamespaceTable NamespaceUris { get; } = new NamespaceTable();

		public StringTable ServerUris { get; } = new StringTable();

		public ServerSystemContext DefaultSystemContext => _defaultSystemContext ?? (_defaultSystemContext = new ServerSystemContext(this));

		public MasterNodeManager NodeManager => _nodeManager;

		public ServerProperties ServerProperties { get; private set; }

		public bool IsRunning { get; private set; }

		public SessionManager SessionManager { get; } = new SessionManager();

		public SubscriptionManager SubscriptionManager { get; } = new SubscriptionManager();

		public ServerDiagnosticsSummaryDataType ServerDiagnostics { get; } = new ServerDiagnosticsSummaryDataType();

		public object DiagnosticsWriteLock { get; } = new object();

		public DiagnosticsNodeManager DiagnosticsNodeManager => _nodeManager?.DiagnosticsNodeManager;

		public IList<object> TransportListeners { get; } = new List<object>();

		public virtual void Start(ApplicationConfiguration configuration)
		{
			if (configuration == null)
			{
				throw new ArgumentNullException(nameof(configuration));
			}
			lock (_lock)
			{
				if (IsRunning)
				{
					throw new ServiceResultException(StatusCodes.BadInternalError, "The server is already running.");
				}
				Configuration = configuration;
				OnServerStarting(configuration);
				ServerProperties = LoadServerProperties();
				CreateResourceManager(this, configuration);
				_nodeManager = CreateMasterNodeManager(this, configuration);
				_nodeManager.Startup();
				TransportListeners.Clear();
				foreach (string baseAddress in configuration.ServerConfiguration?.BaseAddresses ?? new StringCollection())
				{
					ServerRegistry.Register(baseAddress, this);
					TransportListeners.Add(new Opc.Ua.Bindings.TcpTransportListener(new Uri(baseAddress)));
				}
				IsRunning = true;
				OnServerStarted(this);
			}
		}

		public virtual void Stop()
		{
			lock (_lock)
			{
				if (!IsRunning)
				{
					return;
				}
				OnServerStopping();
				lock (_reverseConnections)
				{
					foreach (System.Net.Sockets.TcpClient client in _reverseConnections)
					{
						client.Dispose();
					}
					_reverseConnections.Clear();
				}
				ServerRegistry.Unregister(this);
				TransportListeners.Clear();
				_nodeManager?.Shutdown();
				IsRunning = false;
			}
		}

		public virtual Task RegisterWithDiscoveryServer()
		{
			return Task.CompletedTask;
		}

		protected virtual ServerProperties LoadServerProperties()
		{
			return new ServerProperties
			{
				ProductName = Configuration?.ApplicationName,
				ProductUri = Configuration?.ProductUri,
				SoftwareVersion = Utils.GetAssemblySoftwareVersion(),
				BuildNumber = Utils.GetAssemblyBuildNumber(),
				BuildDate = Utils.GetAssemblyTimestamp()
			};
		}

		protected virtual ResourceManager CreateResourceManager(IServerInternal server, ApplicationConfiguration configuration)
		{
			return new ResourceManager(server, configuration);
		}

		protected virtual MasterNodeManager CreateMasterNodeManager(IServerInternal server, ApplicationConfiguration configuration)
		{
			return new MasterNodeManager(server, configuration, null);
		}

		protected virtual void OnServerStarting(ApplicationConfiguration configuration)
		{
		}

		protected virtual void OnServerStarted(IServerInternal server)
		{
		}

		protected virtual void OnServerStopping()
		{
		}

		protected virtual void OnUpdateConfiguration(ApplicationConfiguration configuration)
		{
		}

		protected virtual void OnApplicationCertificateError(byte[] clientCertificate, ServiceResult result)
		{
			Utils.Trace(Utils.TraceMasks.Security, "Application certificate error: {0}", result);
		}

		public Session CreateSession(string sessionName, IUserIdentity identity)
		{
			if (!IsRunning)
			{
				throw new ServiceResultException(StatusCodes.BadServerNotConnected, "The server is not running.");
			}
			Session session = new Session(new NodeId((uint)Interlocked.Increment(ref _nextSessionId), 1), sessionName)
			{
				Identity = identity ?? new UserIdentity()
			};
			SessionManager.AddSession(session, null);
			lock (DiagnosticsWriteLock)
			{
				ServerDiagnostics.CurrentSessionCount++;
				ServerDiagnostics.CumulatedSessionCount++;
			}
			return session;
		}

		public uint CreateSubscriptionId()
		{
			return (uint)Interlocked.Increment(ref _nextSubscriptionId);
		}

		public IServerInternal ServerInternal => this;

		public virtual ResponseHeader ActivateSession(RequestHeader requestHeader, SignatureData clientSignature, SignedSoftwareCertificateCollection clientSoftwareCertificates, StringCollection localeIds, ExtensionObject userIdentityToken, SignatureData userTokenSignature, out byte[] serverNonce, out StatusCodeCollection results, out DiagnosticInfoCollection diagnosticInfos)
		{
			CheckRunning();
			serverNonce = Guid.NewGuid().ToByteArray();
			results = new StatusCodeCollection();
			diagnosticInfos = new DiagnosticInfoCollection();
			return CreateResponse(requestHeader, StatusCodes.Good);
		}

		public virtual ResponseHeader Browse(RequestHeader requestHeader, ViewDescription view, uint requestedMaxReferencesPerNode, BrowseDescriptionCollection nodesToBrowse, out BrowseResultCollection results, out DiagnosticInfoCollection diagnosticInfos)
		{
			CheckRunning();
			_nodeManager.Browse(new OperationContext(requestHeader, RequestType.Browse, SessionManager.GetSession(requestHeader?.AuthenticationToken)), view, requestedMaxReferencesPerNode, nodesToBrowse, out results, out diagnosticInfos);
			return CreateResponse(requestHeader, StatusCodes.Good);
		}

		public virtual ResponseHeader Read(RequestHeader requestHeader, double maxAge, TimestampsToReturn timestampsToReturn, ReadValueIdCollection nodesToRead, out DataValueCollection results, out DiagnosticInfoCollection diagnosticInfos)
		{
			CheckRunning();
			_nodeManager.Read(new OperationContext(requestHeader, RequestType.Read, SessionManager.GetSession(requestHeader?.AuthenticationToken)), maxAge, timestampsToReturn, nodesToRead, out results, out diagnosticInfos);
			return CreateResponse(requestHeader, StatusCodes.Good);
		}

		public virtual ResponseHeader Write(RequestHeader requestHeader, WriteValueCollection nodesToWrite, out StatusCodeCollection results, out DiagnosticInfoCollection diagnosticInfos)
		{
			CheckRunning();
			results = new StatusCodeCollection();
			diagnosticInfos = new DiagnosticInfoCollection();
			OperationContext context = new OperationContext(null);
			foreach (WriteValue nodeToWrite in nodesToWrite ?? new WriteValueCollection())
			{
				results.Add(_nodeManager.Write(context, nodeToWrite.NodeId, nodeToWrite.AttributeId, nodeToWrite.Value));
			}
			return CreateResponse(requestHeader, StatusCodes.Good);
		}

		public virtual ResponseHeader Publish(RequestHeader requestHeader, SubscriptionAcknowledgementCollection subscriptionAcknowledgements, out uint subscriptionId, out UInt32Collection availableSequenceNumbers, out bool moreNotifications, out NotificationMessage notificationMessage, out StatusCodeCollection results, out DiagnosticInfoCollection diagnosticInfos)
		{
			OperationContext context = ValidateRequest(requestHeader, RequestType.Publish);
			try
			{
				notificationMessage = SubscriptionManager.Publish(context, subscriptionAcknowledgements, null, out subscriptionId, out availableSequenceNumbers, out moreNotifications, out results, out diagnosticInfos);
				return CreateResponse(requestHeader, context.StringTable);
			}
			finally
			{
				OnRequestComplete(context);
			}
		}

		protected virtual void OnConnectionStatusChanged(object sender, ConnectionStatusEventArgs e)
		{
		}

		public void CreateConnection(Uri url, int timeout)
		{
			CheckRunning();
			System.Net.Sockets.TcpClient client = new System.Net.Sockets.TcpClient();
			Task connect = client.ConnectAsync(url.Host, url.Port);
			connect.ContinueWith(t =>
			{
				if (t.IsFaulted || t.IsCanceled || !client.Connected)
				{
					client.Dispose();
					OnConnectionStatusChanged(this, new ConnectionStatusEventArgs(url, new ServiceResult(StatusCodes.BadNotConnected), true));
				}
				else
				{
					lock (_reverseConnections)
					{
						_reverseConnections.Add(client);
					}
					OnConnectionStatusChanged(this, new ConnectionStatusEventArgs(url, ServiceResult.Good, false));
				}
			});
			Task.Run(() =>
			{
				if (!connect.Wait(timeout) && !client.Connected)
				{
					client.Dispose();
				}
			});
		}

		protected virtual OperationContext ValidateRequest(RequestHeader requestHeader, RequestType requestType)
		{
			if (requestHeader == null)
			{
				throw new ServiceResultException(StatusCodes.BadInvalidArgument);
			}
			CheckRunning();
			return new OperationContext(requestHeader, requestType, null);
		}

		protected virtual void OnRequestComplete(OperationContext context)
		{
		}

		protected virtual ServiceResultException TranslateException(OperationContext context, ServiceResultException e)
		{
			return e;
		}

		protected static bool IsSecurityError(StatusCode error)
		{
			switch (error.CodeBits)
			{
				case StatusCodes.BadUserAccessDenied:
				case StatusCodes.BadIdentityTokenInvalid:
				case StatusCodes.BadIdentityTokenRejected:
				case StatusCodes.BadCertificateInvalid:
				case StatusCodes.BadCertificateTimeInvalid:
				case StatusCodes.BadCertificateUseNotAllowed:
					return true;
				default:
					return false;
			}
		}

		protected virtual ResponseHeader CreateResponse(RequestHeader requestHeader, StringCollection stringTable)
		{
			ResponseHeader response = CreateResponse(requestHeader, StatusCodes.Good);
			response.StringTable = stringTable ?? new StringCollection();
			return response;
		}

		protected virtual ResponseHeader CreateResponse(RequestHeader requestHeader, uint statusCode)
		{
			return new ResponseHeader
			{
				RequestHandle = requestHeader?.RequestHandle ?? 0,
				ServiceResult = statusCode
			};
		}

		private void CheckRunning()
		{
			if (!IsRunning || _nodeManager == null)
			{
				throw new ServiceResultException(StatusCodes.BadServerNotConnected);
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				Stop();
			}
		}
	}
}

namespace Opc.Ua.Bindings
{
	public class TcpTransportListener
	{
		public Uri EndpointUrl { get; }

		public TcpTransportListener(Uri endpointUrl)
		{
			EndpointUrl = endpointUrl;
		}

		public override string ToString()
		{
			return EndpointUrl?.ToString();
		}
	}
}
