/*
 * Reads a filtered event set one item per call through a cursor held by the events service. The
 * constructor opens the cursor with the filter and keeps the returned reader id. TryRead fetches
 * the next item with that id, and Dispose closes the cursor on the server.
 */
using System;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events;


namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Events;

internal class EventsReader : IDataInterfaceEventsReader
{
   private static readonly Logger _logger = LoggerProvider.GetLogger( nameof(EventsReader) );

   private readonly IEventsService               _eventsService;
   private readonly Configuration.ConfigurationProvider _configurationProvider;
   private readonly Guid                         _readerId;
   public           ILantariaEventItem? CurrentItem { get; private set; }


   public EventsReader( IEventsService eventsService, EventFilter filter,
                        Configuration.ConfigurationProvider configurationProvider )
   {
      _eventsService = eventsService ?? throw new ArgumentNullException(nameof(eventsService));
      _configurationProvider = configurationProvider ?? throw new ArgumentNullException(nameof(configurationProvider));
      if (filter == null)
         throw new ArgumentNullException(nameof(filter));

      // The cursor is opened only after all arguments are checked. The same id is sent by every
      // later TryRead and by Dispose.
      _readerId = _eventsService.OpenReader(new OpenReaderRequest(filter)).ReaderId;
   }


   /// <summary>
   /// True means eventItem and CurrentItem hold the next item with its Configuration filled in.
   /// Both the end of data and a failed call give false and reset CurrentItem to null.
   /// </summary>
   public bool TryRead( out ILantariaEventItem? eventItem )
   {
      try
      {
         TryReadEventItemReply reply = _eventsService.TryReadEventItem(new TryReadEventItemRequest(_readerId));
         // Assigned before HasEvent is checked, so on a false result eventItem still carries
         // whatever reply.Item was.
         eventItem = reply.Item;
         if (reply.HasEvent)
         {
            eventItem.Configuration = _configurationProvider.GetEventEntity(eventItem.EntityIdentifier);
            CurrentItem = eventItem;
            return true;
         }
      }
      catch (Exception ex)
      {
         _logger.Error(ex);
         eventItem = null;
      }

      CurrentItem = null;
      return false;
   }


   /// <inheritdoc cref="IDisposable.Dispose" />
   public void Dispose()
   {
      // Closes the server cursor. TryRead calls after this go to a reader id the server has been
      // told to close.
      _eventsService.CloseItemReader(new CloseItemReaderRequest(_readerId));
   }
}
