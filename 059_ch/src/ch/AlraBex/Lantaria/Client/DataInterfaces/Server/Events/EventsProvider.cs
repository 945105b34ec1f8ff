/*
 * Gives client code access to server-held events through the gRPC-backed events service: counts,
 * synchronous lists, a one-item-at-a-time reader, streamed historical packets, live subscriptions,
 * and creating, updating and deleting event items. Historical streams are read on a monitored
 * background task, and each packet is re-raised through HistoricalItemReceived. Live subscriptions
 * are grouped. AddLiveGroup hands out a Guid, constraints and identifiers are attached under that
 * Guid, and then the group is started. Every group reports back through OnLiveGroupEventsReceived,
 * which raises LiveEventsReceived. Events coming from the server get their Configuration looked up
 * from the shared configuration provider before callers see them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.DataManagement;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerInformation;
using ch.AlraBex.Lantaria.Threading;


namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Events;

public class EventsProvider : BaseProvider<IEventsService, IServerInformationService>, IEventsProvider
{
   /// <summary>
   /// Raised once per streamed packet from the background task started by GetEventsAsync, not on
   /// the caller's thread.
   /// </summary>
   public event EventHandler<HistoricalItemReceivedEventArgs<ILantariaEventItem>>? HistoricalItemReceived;
   /// <summary>
   /// Raised for every notification batch any live group passes to OnLiveGroupEventsReceived,
   /// tagged with that group's id.
   /// </summary>
   public event EventHandler<LiveEventsReceivedEventArgs>?                    LiveEventsReceived;

   /// <summary>
   /// All three capability flags are fixed at true for this provider.
   /// </summary>
   public bool AreLiveEventsSupported => true;

   public bool AreHistoricalEventsSupported => true;

   public bool IsWritingSupported => true;


   private static readonly Logger _logger = LoggerProvider.GetLogger( nameof(EventsProvider) );

   /// <summary>
   /// Live groups keyed by the Guid that AddLiveGroup creates. A group is disposed before its entry
   /// is removed from here.
   /// </summary>
   private readonly Dictionary<Guid, LiveEventsGroup> _liveEventGroups = new();
   /// <summary>
   /// Supplies the Configuration for every event item read from the server, whether from a list, a
   /// stream, a reader or a live group.
   /// </summary>
   private readonly Configuration.ConfigurationProvider  _configurationProvider;


   public EventsProvider( ClientConnection<IServerInformationService> clientConnection,
                          ServerDataInterface?                        serverDataInterface )
      : base( clientConnection )
   {
      if (clientConnection == null)
         throw new ArgumentNullException(nameof(clientConnection));

      // A null serverDataInterface and a null ConfigurationProvider both end in an
      // ArgumentNullException that names serverDataInterface.
      Configuration.ConfigurationProvider? configurationProvider = serverDataInterface?.ConfigurationProvider;
      _configurationProvider = configurationProvider ?? throw new ArgumentNullException( nameof(serverDataInterface) );
   }


   /// <summary>
   /// Tells the service to stop the request with this id, the same kind of id that GetEventsAsync
   /// sends with its request.
   /// </summary>
   public void CancelRequest( Guid requestId )
   {
      Service.CancelRequest( new CancelRequest( requestId ) );
   }


   public long GetEventsCount( EventFilter filter, CancellationToken cancellationToken = default )
   {
      if (filter == null)
         throw new ArgumentNullException(nameof(filter));

      // Only the count is fetched, not the events. The token is passed to the service call.
      GetEventsCountReply reply = Service.GetEventsCount(new GetEventsCountRequest(filter), cancellationToken);
      return reply.Count;
   }


   /// <summary>
   /// Returns as soon as the read is started. Results arrive only through HistoricalItemReceived,
   /// each packet carrying the reply's RequestId, PacketId and PacketNumber.
   /// </summary>
   public void GetEventsAsync( Guid requestId, EventFilter filter )
   {
      // The stream is read until all packets have arrived.
      var ct = CancellationToken.None;
      // Gets an async stream. Nothing is read until GetHistoricalEventsAsync enumerates it.
      var dataAsync = Service.GetEventsAsync( new GetEventsAsyncRequest( filter, requestId ) );
      GetHistoricalEventsAsync( dataAsync, ct );
   }


   public IEnumerable< ILantariaEventItem > GetEvents( EventFilter filter )
   {
      if (filter == null)
         throw new ArgumentNullException(nameof(filter));

      GetEventsReply reply = Service.GetEventsSync( new GetEventsRequest( filter ) );
      // Uses ??=, so a Configuration that the server already set is kept and only missing ones are
      // looked up.
      reply.Events?.ForEach( i => i.Configuration ??= _configurationProvider.GetEventEntity( i.EntityIdentifier ) );
      return reply.Events!;
   }


   /// <summary>
   /// The reader opens its server-side cursor in its constructor, so disposing the returned reader
   /// is what closes it.
   /// </summary>
   public IDataInterfaceEventsReader GetReader( EventFilter filter )
   {
      return new EventsReader( Service, filter, _configurationProvider );
   }


   public Guid AddLiveGroup()
   {
      var groupId = Guid.NewGuid();
      // Dictionary.Add would throw on a duplicate key, but each call uses a fresh Guid. The
      // callback wires this group's notifications into LiveEventsReceived.
      _liveEventGroups.Add( groupId, new LiveEventsGroup(
                               this, Service, _configurationProvider, groupId,
                               OnLiveGroupEventsReceived ) );
      return groupId;
   }


   public bool ContainsLiveGroup( Guid groupId )
   {
      return _liveEventGroups.ContainsKey( groupId );
   }


   public void RemoveLiveGroup( Guid groupId )
   {
      // An unknown id is ignored. A known group is disposed first and then removed.
      if (_liveEventGroups.TryGetValue( groupId, out LiveEventsGroup? group ))
      {
         group.Dispose();
         _liveEventGroups.Remove( groupId );
      }
   }


   public void ClearLiveGroups()
   {
      // Every group is disposed before the dictionary is emptied. Dispose reaches this step too.
      _liveEventGroups.Values.ForEach( g => g.Dispose() );
      _liveEventGroups.Clear();
   }


   public void AddLiveConstraints( Guid                                     groupId,
                                   IEnumerable< IEventFilterConstraint > constraints )
   {
      if (_liveEventGroups.TryGetValue( groupId, out LiveEventsGroup? group ))
         group.AddLiveConstraints( constraints );
   }


   public bool ContainsLiveConstraint( Guid groupId, IEventFilterConstraint constraint )
   {
      // Returns false both for an unknown group and for a constraint that the group does not hold.
      return _liveEventGroups.TryGetValue( groupId, out LiveEventsGroup? group ) && group.LiveConstraints.Contains( constraint );
   }


   public bool RemoveLiveConstraints( Guid                                     groupId,
                                      IEnumerable< IEventFilterConstraint > constraints )
   {
      // Returns true whenever the group exists, even if none of the given constraints were in it.
      if (_liveEventGroups.TryGetValue( groupId, out LiveEventsGroup? group ))
      {
         group.RemoveLiveConstraints( constraints );
         return true;
      }

      return false;
   }


   public void ClearLiveConstraints( Guid groupId )
   {
      if (_liveEventGroups.TryGetValue( groupId, out LiveEventsGroup? group ))
         group.ClearLiveConstraints();
   }


   public IEnumerable< IEventFilterConstraint > GetLiveConstraints( Guid groupId )
   {
      if (_liveEventGroups.TryGetValue( groupId, out LiveEventsGroup? group ))
         return group.LiveConstraints;

      // An unknown group yields an empty array rather than null.
      return Array.Empty< IEventFilterConstraint >();
   }


   public void AddLiveIdentifiers( Guid                               groupId,
                                   IEnumerable< ILantariaEventEntityIdentifier > identifiers )
   {
      // Two early exits: no group with this id, or an empty identifier sequence. In both cases the
      // group is left untouched.
      if (!_liveEventGroups.TryGetValue( groupId, out LiveEventsGroup? group ))
         return;

      if (identifiers.Any() == false)
         return;

      group.AddLiveIdentifiers( identifiers );
   }


   public bool ContainsLiveIdentifier( Guid groupId, ILantariaEventEntityIdentifier identifier )
   {
      return _liveEventGroups.TryGetValue( groupId, out LiveEventsGroup? group ) && group.LiveIdentifiers.Contains( identifier );
   }


   public bool RemoveLiveIdentifiers( Guid                               groupId,
                                      IEnumerable< ILantariaEventEntityIdentifier > identifiers )
   {
      if (_liveEventGroups.TryGetValue( groupId, out LiveEventsGroup? group ))
      {
         group.RemoveLiveIdentifiers( identifiers );
         return true;
      }

      return false;
   }


   public void ClearLiveIdentifiers( Guid groupId )
   {
      if (_liveEventGroups.TryGetValue( groupId, out LiveEventsGroup? group ))
         group.ClearLiveIdentifiers();
   }


   public IEnumerable< ILantariaEventEntityIdentifier > GetLiveIdentifiers( Guid groupId )
   {
      if (_liveEventGroups.TryGetValue( groupId, out LiveEventsGroup? group ))
         return group.LiveIdentifiers.ToList();

      return Array.Empty< ILantariaEventEntityIdentifier >();
   }


   public bool TryStartLiveGroup( Guid groupId )
   {
      if (_liveEventGroups.TryGetValue( groupId, out LiveEventsGroup? group ))
      {
         // A second start on a running group is refused and logged as an error. Only the first
         // call returns true.
         if (group.Started)
         {
            _logger.Error( "Group {groupId} already started.", groupId );
            return false;
         }

         group.Start();
         return true;
      }

      return false;
   }


   public bool TryStartLiveGroupWithDepthInPast( Guid groupId, TimeSpan depthInPast )
   {
      if (_liveEventGroups.TryGetValue( groupId, out LiveEventsGroup? group ))
      {
         if (group!.Started)
         {
            _logger.Error( "Group {groupId} already started.", groupId );
            return false;
         }

         // Same rules as TryStartLiveGroup, but the group is started with depthInPast, for example
         // TimeSpan.FromMinutes(5).
         group.Start( depthInPast );
         return true;
      }

      return false;
   }


   public bool TryStopLiveGroup( Guid groupId )
   {
      if (_liveEventGroups.TryGetValue( groupId, out LiveEventsGroup? group ))
      {
         // Returns true for any existing group, whether or not it was started.
         group.Stop();
         return true;
      }

      return false;
   }


   /// <inheritdoc />
   public void CreateUserEvent( ILantariaUserGeneratedEventItem eventItem )
   {
      if (eventItem == null)
         throw new ArgumentNullException(nameof(eventItem));

      Service.CreateUserEvent( new CreateUserEventRequest( eventItem ) );
   }


   /// <inheritdoc />
   public void UpdateEventItems( IEnumerable< ILantariaEventItem > eventItems )
   {
      if (eventItems == null)
         throw new ArgumentNullException(nameof(eventItems));

      // An empty sequence returns without any server call. DeleteEventItems follows the same rule.
      if (!eventItems.Any())
         return;

      Service.UpdateEventItems( new UpdateEventItemsRequest( eventItems ) );
   }


   /// <inheritdoc />
   public void DeleteEventItems( IEnumerable< ILantariaEventItem > eventItems )
   {
      if (eventItems == null)
         throw new ArgumentNullException(nameof(eventItems));

      if (!eventItems.Any())
         return;

      Service.DeleteEventItems( new DeleteEventItemsRequest( eventItems ) );
   }


   /// <inheritdoc />
   public override void Dispose()
   {
      // Disposing the groups is guarded, so base.Dispose still runs after a repeated Dispose
      // (logged at debug) or any other failure (logged as an error).
      try
      {
         ClearLiveGroups();
      }
      catch (ObjectDisposedException)
      {
         _logger.Debug( "Dispose called twice, ignoring..." );
      }
      catch (Exception exception)
      {
         _logger.Error( exception, "Error shutting down the service channel." );
      }

      base.Dispose();
   }


   /// <summary>
   /// Both notification hooks are empty overrides, so the base class subscribes this provider to
   /// nothing.
   /// </summary>
   protected override void SubscribeToServerNotifications()
   {
   }


   protected override void UnsubscribeFromServerNotifications()
   {
   }


   private Task GetHistoricalEventsAsync( IAsyncEnumerable< GetEventsAsyncReply > dataAsync, CancellationToken token )
   {
      // The stream is read inside MonitoredTask.ExecuteTask under the given label, and each packet
      // is handled in arrival order.
      return MonitoredTask.ExecuteTask( async () =>
                                        {
                                           try
                                           {
                                              await foreach (GetEventsAsyncReply data in dataAsync.WithCancellation( token ))
                                              {
                                                 // Every item's Configuration is replaced from the
                                                 // provider, unlike GetEvents, which only fills
                                                 // missing ones.
                                                 data.Events?.ForEach( i => i.Configuration = _configurationProvider.GetEventEntity( i.EntityIdentifier ) );
                                                 HistoricalItemReceived?.Invoke( this,
                                                                                 new HistoricalItemReceivedEventArgs<ILantariaEventItem>(
                                                                                     data.RequestId,
                                                                                     data.Events, null,
                                                                                     data.PacketId,
                                                                                     data.PacketNumber ) );
                                              }
                                           }
                                           catch (Exception e)
                                           {
                                              // A gRPC Cancelled status, as after CancelRequest,
                                              // ends the read silently. Any other exception,
                                              // including other RpcException codes, is logged.
                                              if(e is not Grpc.Core.RpcException rpcException || rpcException.StatusCode != Grpc.Core.StatusCode.Cancelled)
                                                 _logger.Error( e );
                                           }
                                        }, $"{nameof(GetHistoricalEventsAsync)} background task" );
   }


   private void OnLiveGroupEventsReceived( Guid                             groupId,
                                           IEnumerable< EventItemNotification > notifications )
   {
      LiveEventsReceived?.Invoke( this, new LiveEventsReceivedEventArgs( groupId, notifications ) );
   }
}
