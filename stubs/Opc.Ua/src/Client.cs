// Stands in for the OPC UA client toolkit (UaApplication, ClientSession, ClientSubscription, ClientMonitoredItem) reaching servers in this process.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Opc.Ua;
using Opc.Ua.Server;

namespace Calrito.Opc.Ua.Client
{
	public enum State
	{
		Disconnected,
		Connecting,
		Connected,
		Active,
		Reconnecting
	}

	public class UaApplication
	{
		public ApplicationConfiguration Configuration { get; }

		public UaApplication(ApplicationConfiguration configuration)
		{
			Configuration = configuration ?? new ApplicationConfiguration
			{
				ApplicationType = ApplicationType.Client,
				ClientConfiguration = new ClientConfiguration()
			};
		}

		public UaApplication()
			: this(null)
		{
		}
	}

	public partial class ClientSession : IDisposable
	{
		private readonly List<ClientSubscription> _subscriptions = new List<ClientSubscription>();

		private StandardServer _server;

		private Session _serverSession;

		private State _currentState = State.Disconnected;

		public UaApplication Application { get; }

		public string EndpointUrl { get; }

		public string SessionName { get; set; }

		public UserIdentity UserIdentity { get; set; }

		public State CurrentState => _currentState;

		public event EventHandler StateChanged;

		public ClientSession(UaApplication application, string endpointUrl)
			: this(application, endpointUrl, null)
		{
		}

		public ClientSession(UaApplication application, string endpointUrl, UserIdentity userIdentity)
		{
			Application = application ?? throw new ArgumentNullException(nameof(application));
			EndpointUrl = endpointUrl ?? throw new ArgumentNullException(nameof(endpointUrl));
			UserIdentity = userIdentity ?? new UserIdentity();
			SessionName = endpointUrl;
		}

		public void Connect(bool deleteSubscriptions, bool throwException)
		{
			try
			{
				SetState(State.Connecting);
				StandardServer server = ServerRegistry.Find(EndpointUrl);
				if (server == null || !server.IsRunning)
				{
					throw new ServiceResultException(StatusCodes.BadCommunicationError, "No server is listening at " + EndpointUrl + ".");
				}
				_server = server;
				_serverSession = server.CreateSession(SessionName, UserIdentity);
				server.ActivateSession(CreateRequestHeader(), null, null, null, null, null, out byte[] _, out StatusCodeCollection _, out DiagnosticInfoCollection _);
				SetState(State.Active);
			}
			catch (Exception)
			{
				_server = null;
				_serverSession = null;
				SetState(State.Disconnected);
				if (throwException)
				{
					throw;
				}
			}
		}

		public void Disconnect(bool deleteSubscriptions)
		{
			if (deleteSubscriptions)
			{
				foreach (ClientSubscription subscription in _subscriptions.ToList())
				{
					subscription.Delete();
				}
			}
			_server = null;
			_serverSession = null;
			SetState(State.Disconnected);
		}

		private void SetState(State state)
		{
			if (_currentState != state)
			{
				_currentState = state;
				StateChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		internal StandardServer CheckConnected()
		{
			StandardServer server = _server;
			if (_currentState != State.Active || server == null)
			{
				throw new ServiceResultException(StatusCodes.BadNotConnected, "The session is not connected.");
			}
			if (!server.IsRunning || server.NodeManager == null)
			{
				SetState(State.Disconnected);
				throw new ServiceResultException(StatusCodes.BadServerNotConnected, "The server is no longer running.");
			}
			return server;
		}

		private RequestHeader CreateRequestHeader()
		{
			return new RequestHeader { AuthenticationToken = _serverSession.Id };
		}

		internal OperationContext CreateOperationContext()
		{
			return new OperationContext(_serverSession);
		}

		internal void AddSubscription(ClientSubscription subscription)
		{
			lock (_subscriptions)
			{
				_subscriptions.Add(subscription);
			}
		}

		internal void RemoveSubscription(ClientSubscription subscription)
		{
			lock (_subscriptions)
			{
				_subscriptions.Remove(subscription);
			}
		}

		public IList<NodeId> TranslateBrowsePathToNodeIds(NodeId startingNode, IList<QualifiedName> browsePath)
		{
			StandardServer server = CheckConnected();
			return server.NodeManager.TranslateBrowsePath(startingNode, browsePath);
		}

		public DataValue Read(NodeId nodeId)
		{
			return Read(nodeId, Attributes.Value);
		}

		public DataValue Read(NodeId nodeId, uint attributeId)
		{
			StandardServer server = CheckConnected();
			server.Read(CreateRequestHeader(), 0, TimestampsToReturn.Both, new ReadValueIdCollection { new ReadValueId { NodeId = nodeId, AttributeId = attributeId } }, out DataValueCollection results, out DiagnosticInfoCollection _);
			return results[0];
		}

		public StatusCode Write(NodeId nodeId, object value)
		{
			StandardServer server = CheckConnected();
			server.Write(CreateRequestHeader(), new WriteValueCollection { new WriteValue { NodeId = nodeId, AttributeId = Attributes.Value, Value = new DataValue(new Variant(value), StatusCodes.Good, DateTime.UtcNow) } }, out StatusCodeCollection results, out DiagnosticInfoCollection _);
			return results[0];
		}

		public void Dispose()
		{
			if (_currentState != State.Disconnected)
			{
				Disconnect(true);
			}
			StateChanged = null;
		}
	}

	public class DataValueEx
	{
		public DataValue Wrapped { get; }

		public object Value => Wrapped.Value;

		public StatusCode StatusCode => Wrapped.StatusCode;

		public DateTime SourceTimestamp => Wrapped.SourceTimestamp;

		public DateTime ServerTimestamp => Wrapped.ServerTimestamp;

		public DataValueEx(DataValue value)
		{
			Wrapped = value ?? throw new ArgumentNullException(nameof(value));
		}
	}

	public class MonitoredItemNotificationEx
	{
		public ClientMonitoredItem MonitoredItem { get; }

		public DataValue Value { get; }

		public MonitoredItemNotificationEx(ClientMonitoredItem monitoredItem, DataValue value)
		{
			MonitoredItem = monitoredItem;
			Value = value;
		}
	}

	public class DataChangesNotificationEventArgs : EventArgs
	{
		public IList<MonitoredItemNotificationEx> DataChangeNotifications { get; }

		public DataChangesNotificationEventArgs(IList<MonitoredItemNotificationEx> dataChangeNotifications)
		{
			DataChangeNotifications = dataChangeNotifications;
		}
	}

	public class ClientMonitoredItem
	{
		private static int _nextClientHandle;

		public ClientSubscription Subscription { get; }

		public NodeId NodeId { get; }

		public string DisplayName { get; }

		public uint AttributeId { get; }

		public string IndexRange { get; }

		public uint ClientHandle { get; }

		public int SamplingInterval { get; set; } = -1;

		public uint QueueSize { get; set; } = 1;

		public DataValueEx LastValue { get; internal set; }

		internal IMonitoredItem ServerItem { get; set; }

		public ClientMonitoredItem(ClientSubscription subscription, NodeId nodeId, string displayName, uint attributeId = Attributes.Value, string indexRange = null)
		{
			Subscription = subscription ?? throw new ArgumentNullException(nameof(subscription));
			NodeId = nodeId ?? throw new ArgumentNullException(nameof(nodeId));
			DisplayName = displayName;
			AttributeId = attributeId;
			IndexRange = indexRange;
			ClientHandle = (uint)Interlocked.Increment(ref _nextClientHandle);
			subscription.AddMonitoredItem(this);
		}
	}

	public class ClientSubscription : IDisposable
	{
		private readonly object _lock = new object();

		private readonly List<ClientMonitoredItem> _monitoredItems = new List<ClientMonitoredItem>();

		private Timer _timer;

		private uint _subscriptionId;

		private bool _deleted;

		private int _publishingInterval = 1000;

		public ClientSession Session { get; }

		public string DisplayName { get; }

		public int PublishingInterval
		{
			get
			{
				return _publishingInterval;
			}
			set
			{
				_publishingInterval = Math.Max(1, value);
				_timer?.Change(_publishingInterval, _publishingInterval);
			}
		}

		public IList<ClientMonitoredItem> MonitoredItems
		{
			get
			{
				lock (_lock)
				{
					return _monitoredItems.ToList();
				}
			}
		}

		public event EventHandler<DataChangesNotificationEventArgs> DataChangesReceived;

		public ClientSubscription(ClientSession session, string displayName)
		{
			Session = session ?? throw new ArgumentNullException(nameof(session));
			DisplayName = displayName;
			StandardServer server = session.CheckConnected();
			_subscriptionId = server.CreateSubscriptionId();
			session.AddSubscription(this);
			_timer = new Timer(OnPublish, null, _publishingInterval, _publishingInterval);
		}

		internal void AddMonitoredItem(ClientMonitoredItem monitoredItem)
		{
			StandardServer server = Session.CheckConnected();
			MonitoredItemCreateRequest request = new MonitoredItemCreateRequest
			{
				ItemToMonitor = new ReadValueId
				{
					NodeId = monitoredItem.NodeId,
					AttributeId = monitoredItem.AttributeId,
					IndexRange = monitoredItem.IndexRange
				},
				RequestedParameters = new MonitoringParameters
				{
					ClientHandle = monitoredItem.ClientHandle,
					SamplingInterval = monitoredItem.SamplingInterval,
					QueueSize = monitoredItem.QueueSize
				}
			};
			ServiceResult result = server.NodeManager.CreateMonitoredItem(Session.CreateOperationContext(), _subscriptionId, PublishingInterval, request, out IMonitoredItem serverItem);
			if (ServiceResult.IsBad(result))
			{
				throw new ServiceResultException(result);
			}
			monitoredItem.ServerItem = serverItem;
			lock (_lock)
			{
				_monitoredItems.Add(monitoredItem);
			}
		}

		private void OnPublish(object state)
		{
			if (!Monitor.TryEnter(_lock))
			{
				return;
			}
			List<MonitoredItemNotificationEx> notifications = new List<MonitoredItemNotificationEx>();
			try
			{
				if (_deleted || Session.CurrentState != State.Active)
				{
					return;
				}
				foreach (ClientMonitoredItem monitoredItem in _monitoredItems)
				{
					DataValue value = Session.Read(monitoredItem.NodeId, monitoredItem.AttributeId);
					DataValueEx last = monitoredItem.LastValue;
					if (last == null || last.StatusCode != value.StatusCode || last.SourceTimestamp != value.SourceTimestamp || !Utils.IsEqual(last.Value, value.Value))
					{
						monitoredItem.LastValue = new DataValueEx(value);
						notifications.Add(new MonitoredItemNotificationEx(monitoredItem, value));
					}
				}
			}
			catch (ServiceResultException exception)
			{
				Utils.Trace(exception, "Subscription {0} failed to publish.", DisplayName);
			}
			finally
			{
				Monitor.Exit(_lock);
			}
			if (notifications.Count > 0)
			{
				DataChangesReceived?.Invoke(this, new DataChangesNotificationEventArgs(notifications));
			}
		}

		public void Disconnect(bool deleteSubscription)
		{
			_timer?.Change(Timeout.Infinite, Timeout.Infinite);
			if (deleteSubscription)
			{
				Delete();
			}
		}

		public void Delete()
		{
			lock (_lock)
			{
				if (_deleted)
				{
					return;
				}
				_deleted = true;
				_timer?.Dispose();
				_timer = null;
				foreach (ClientMonitoredItem monitoredItem in _monitoredItems)
				{
					if (monitoredItem.ServerItem == null)
					{
						continue;
					}
					try
					{
						StandardServer server = Session.CheckConnected();
						server.NodeManager.DeleteMonitoredItem(Session.CreateOperationContext(), monitoredItem.ServerItem);
					}
					catch (ServiceResultException)
					{
					}
				}
				_monitoredItems.Clear();
			}
			Session.RemoveSubscription(this);
		}

		public void Dispose()
		{
			Delete();
		}
	}
}
