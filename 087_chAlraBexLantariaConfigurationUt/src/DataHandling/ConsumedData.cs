/*
 * Collects, for a single handler, data items plus event, state and status notifications that share
 * one timestamp, and serializes them with protobuf-net. Each add first checks the item's timestamp
 * against the container's TimeStamp and throws ArgumentException on a mismatch. Only then does it
 * append, under the lock that belongs to that item kind, so the four lists are filled
 * independently of each other. Lookups by entity identifier scan the matching list under its lock,
 * while IsEmpty takes all four locks together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling
{
    [ProtoContract]
    public class ConsumedData : IConsumedData
    {
        /// <summary>
        /// The ProtoMember tags 1 to 7 identify these members in serialized form, so renumbering
        /// them makes previously serialized instances unreadable.
        /// </summary>
        [ProtoMember(1)]
        private readonly List<ILantariaDataItem> _data = new List<ILantariaDataItem>();
        [ProtoMember(2)]
        private readonly List<EventItemNotification> _events = new List<EventItemNotification>();
        [ProtoMember(3)]
        private readonly List<StateItemNotification> _states = new List<StateItemNotification>();
        [ProtoMember(4)]
        private readonly List<StatusItemNotification> _status = new List<StatusItemNotification>();

        /// <summary>
        /// Each list has its own lock object, and the lock objects are not serialized. Being
        /// public, they let a caller that enumerates one of the lists below hold the same lock that
        /// the add and lookup methods use.
        /// </summary>
        [ProtoIgnore]
        public object DataItemsLock { get; } = new object();
        [ProtoIgnore]
        public object EventItemsLock { get; } = new object();
        [ProtoIgnore]
        public object StateItemsLock { get; } = new object();
        [ProtoIgnore]
        public object StatusItemsLock { get; } = new object();

        [ProtoMember(5)]
        public DataHandlerIdentifier HandlerIdentifier { get; private set; }

        [ProtoMember(6)]
        public DateTime TimeStamp { get; private set; }

        [ProtoMember(7)]
        public DataCreationFlag DataCreationFlag { get; private set; }

        /// <summary>
        /// These return the backing lists themselves, not copies, so items added later show up in
        /// them.
        /// </summary>
        public IEnumerable<ILantariaDataItem> Data => _data;
        public IEnumerable<EventItemNotification> Events => _events;
        public IEnumerable<StateItemNotification> States => _states;
        public IEnumerable<StatusItemNotification> Status => _status;

        public bool IsEmpty
        {
            get
            {
                // The four locks are taken in this fixed order. Other code that takes more than
                // one of them must use the same order, or it can deadlock against this getter.
                lock (DataItemsLock)
                lock (EventItemsLock)
                lock (StateItemsLock)
                lock (StatusItemsLock)
                    return !_data.Any() && !_events.Any() && !_states.Any() && !_status.Any();
            }
        }

        public bool ContainsData
        {
            get
            {
                lock (DataItemsLock)
                    return _data.Count > 0;
            }
        }

        public bool ContainsEvent
        {
            get
            {
                lock (EventItemsLock)
                    return _events.Count > 0;
            }
        }

        public bool ContainsState
        {
            get
            {
                lock (StateItemsLock)
                    return _states.Count > 0;
            }
        }

        public bool ContainsStatus
        {
            get
            {
                lock (StatusItemsLock)
                    return _status.Count > 0;
            }
        }

        /// <summary>
        /// Parameterless constructor for use by the serializer; unlike the public constructor it
        /// performs no null check on the handler identifier.
        /// </summary>
        private ConsumedData()
        {
        }

        /// <summary>
        /// The TimeStamp fixed here is the reference that every later add is checked against. A
        /// null handler identifier throws, and the creation flag defaults to StandardRateData.
        /// </summary>
        public ConsumedData(DateTime timeStamp, DataHandlerIdentifier handlerIdentifier, DataCreationFlag dataCreationFlag = DataCreationFlag.StandardRateData)
        {
            TimeStamp = timeStamp;
            HandlerIdentifier = handlerIdentifier ?? throw new ArgumentNullException(nameof(handlerIdentifier));
            DataCreationFlag = dataCreationFlag;
        }

        public void AddItem(ILantariaDataItem dataItem)
        {
            // The check runs before the lock is taken, so a mismatching item throws and the list
            // is left unchanged.
            CheckDataItemTimestampSanity(dataItem);

            lock (DataItemsLock)
                _data.Add(dataItem);
        }

        /// <summary>
        /// Notifications follow the same pattern as data items: check the timestamp first, then
        /// append under the lock for that kind.
        /// </summary>
        public void AddItem(EventItemNotification eventItemNotification)
        {
            CheckEventItemTimeStampSanity(eventItemNotification);

            lock (EventItemsLock)
                _events.Add(eventItemNotification);
        }

        public void AddItem(StateItemNotification stateItemNotification)
        {
            CheckStateItemTimeStampSanity(stateItemNotification);

            lock (StateItemsLock)
                _states.Add(stateItemNotification);
        }

        public void AddItem(StatusItemNotification statusItemNotification)
        {
            CheckStatusItemTimeStampSanity(statusItemNotification);

            lock (StatusItemsLock)
                _status.Add(statusItemNotification);
        }

        /// <summary>
        /// A null sequence is ignored. Otherwise every item is checked first and only then is the
        /// whole sequence appended, so one mismatching item rejects the entire batch. The sequence
        /// is enumerated twice, once for the checks and once by AddRange, so it must yield the same
        /// items both times.
        /// </summary>
        public void AddItems(IEnumerable<ILantariaDataItem> data)
        {
            if (data == null)
                return;

            data.ForEach(CheckDataItemTimestampSanity);

            lock (DataItemsLock)
                _data.AddRange(data);
        }

        public void AddItems(IEnumerable<EventItemNotification> events)
        {
            if (events == null)
                return;

            events.ForEach(CheckEventItemTimeStampSanity);

            lock (EventItemsLock)
                _events.AddRange(events);
        }

        public void AddItems(IEnumerable<StateItemNotification> states)
        {
            if (states == null)
                return;

            states.ForEach(CheckStateItemTimeStampSanity);

            lock (StateItemsLock)
                _states.AddRange(states);
        }

        public void AddItems(IEnumerable<StatusItemNotification> status)
        {
            if (status == null)
                return;

            status.ForEach(CheckStatusItemTimeStampSanity);

            lock (StatusItemsLock)
                _status.AddRange(status);
        }

        /// <summary>
        /// Returns the first data item in insertion order whose entity identifier equals the given
        /// one. When none matches it returns false and a null out value.
        /// </summary>
        public bool TryGetItem(ILantariaDataEntityIdentifier identifier, out ILantariaDataItem dataItem)
        {
            lock (DataItemsLock)
                dataItem = _data.FirstOrDefault(d => d.EntityIdentifier.Equals(identifier));

            return dataItem != null;
        }

        public bool TryGetItem(ILantariaEventEntityIdentifier identifier, out EventItemNotification eventItemNotification)
        {
            lock (EventItemsLock)
                eventItemNotification = _events.FirstOrDefault(d => d.Item.EntityIdentifier.Equals(identifier));

            return eventItemNotification != null;
        }

        /// <summary>
        /// Several state notifications may match the identifier. They are copied to an array under
        /// the lock, and the choice between them is made outside it.
        /// </summary>
        public bool TryGetItem(ILantariaStateEntityIdentifier identifier, out StateItemNotification stateItemNotification)
        {
            StateItemNotification[] activeStateItems;
            lock (StateItemsLock)
                activeStateItems = _states.Where(d => d.Item.EntityIdentifier.Equals(identifier)).ToArray();

            if (activeStateItems.Length > 0)
            {
                // This value is the latest TimeStampBegin among the matches. For example, matches
                // beginning at 10:00 and 10:05 yield the 10:05 one, and on a tie the
                // earliest-added match wins.
                var maxEndTimeStamp = activeStateItems.Max(n => n.Item.TimeStampBegin);
                stateItemNotification = activeStateItems.FirstOrDefault(d => d.Item.TimeStampBegin.Equals(maxEndTimeStamp));
            }
            else
            {
                stateItemNotification = null;
            }

            return stateItemNotification != null;
        }

        /// <summary>
        /// Like the event lookup, this returns the first status notification added for the
        /// identifier, or false when there is none.
        /// </summary>
        public bool TryGetItem(ILantariaStatusEntityIdentifier identifier, out StatusItemNotification statusItemNotification)
        {
            lock (StatusItemsLock)
                statusItemNotification = _status.FirstOrDefault(s => s.Item.EntityIdentifier.Equals(identifier));

            return statusItemNotification != null;
        }

        /// <summary>
        /// Data items must equal TimeStamp exactly, down to the tick. The event, state and status
        /// checks instead compare against TimeStamp as rounded by RoundAtMillisecond.
        /// </summary>
        private void CheckDataItemTimestampSanity(ILantariaDataItem dataItem)
        {
            if (dataItem.TimeStamp != TimeStamp)
                throw new ArgumentException("Timestamp mismatch of contained data item");
        }

        private void CheckEventItemTimeStampSanity(EventItemNotification eventItemNotification)
        {
            if (eventItemNotification.Item.TimeStamp != TimeStamp.RoundAtMillisecond())
                throw new ArgumentException("Timestamp mismatch of contained event item");
        }

        private void CheckStateItemTimeStampSanity(StateItemNotification stateItemNotification)
        {
            var roundedTimeStamp = TimeStamp.RoundAtMillisecond();
            // State items whose configuration cannot trigger data logging are accepted without any
            // timestamp check.
            if (!stateItemNotification.Item.Configuration.CanTriggerDataLogging)
                return;

            // Addition passes if either the begin or the end equals the rounded timestamp, and
            // ExpiredAdded requires the end to match. Deletion is never checked, and any other
            // notification type throws NotSupportedException.
            switch (stateItemNotification.NotificationInformation.NotificationType)
            {
                case LantariaItemNotificationType.Addition:
                    if (stateItemNotification.Item.TimeStampBegin != roundedTimeStamp &&
                        stateItemNotification.Item.TimeStampEnd != roundedTimeStamp)
                    {
                        throw new ArgumentException("Timestamp mismatch of contained state item");
                    }
                    break;
                case LantariaItemNotificationType.ExpiredAdded:
                    if (stateItemNotification.Item.TimeStampEnd != roundedTimeStamp)
                    {
                        throw new ArgumentException("Timestamp mismatch of contained state item");
                    }
                    break;
                case LantariaItemNotificationType.Deletion:
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        private void CheckStatusItemTimeStampSanity(StatusItemNotification statusItemNotification)
        {
            if (statusItemNotification.Item.TimeStamp != TimeStamp.RoundAtMillisecond())
                throw new ArgumentException("Timestamp mismatch of contained state item");
        }
    }
}
