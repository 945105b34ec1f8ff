using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataHandling.Controllers.States;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.Filters;
using ch.AlraBex.Lantaria.Client.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using Xunit;
using CommonStatesFilter = ch.AlraBex.Lantaria.Common.Configuration.Filters.States.StatesFilter;

namespace Lantaria.Tests
{
    public class ClientDataHandlingTests
    {
        [Fact]
        public void LiveStateLeavesTheViewWhenItChangesToAValueOutsideTheFilter()
        {
            var alarm = new LantariaStateValue(Guid.NewGuid());
            var normal = new LantariaStateValue(Guid.NewGuid());
            var entity = new LantariaStateEntityIdentifier(Guid.NewGuid(), 1, Guid.NewGuid());
            var begin = new DateTime(2020, 3, 1, 10, 0, 0, DateTimeKind.Utc);

            var group = new LiveStatesGroup();
            var collection = new StateItemCollection { LimitationMode = BufferLimitationMode.Unlimited };
            var type = typeof(StateItemCollection).Assembly.GetType("ch.AlraBex.Lantaria.Client.DataHandling.Controllers.States.StatesSubFilterControllerLive");
            var controller = (ISubStatesFilterController)Activator.CreateInstance(type, new LiveStatesProvider(group), collection);
            var filter = new StatesFilter();
            filter.StateValuesCriterion.SetStateValues(alarm);
            controller.SetFilter(filter);
            controller.StartLoadItemsAsync();

            group.Callback(new[] { Notification(LantariaItemNotificationType.Addition, new StateItem(entity, alarm, begin, begin)) });
            Assert.Single(collection.StateItems);

            group.Callback(new[] { Notification(LantariaItemNotificationType.Update, new StateItem(entity, normal, begin, begin.AddMinutes(1))) });
            Assert.Empty(collection.StateItems);
        }

        [Fact]
        public void HistoricalStatesOfARequestCancelledByANewFilterStayOutOfTheView()
        {
            var value = new LantariaStateValue(Guid.NewGuid());
            var entity = new LantariaStateEntityIdentifier(Guid.NewGuid(), 1, Guid.NewGuid());
            var begin = new DateTime(2020, 3, 1, 10, 0, 0, DateTimeKind.Utc);

            var provider = new HistoricalStatesProvider();
            var collection = new StateItemCollection();
            var type = typeof(StateItemCollection).Assembly.GetType("ch.AlraBex.Lantaria.Client.DataHandling.Controllers.States.StatesSubFilterControllerLiveHistorical");
            Action none = () => { };
            Action<long> counted = c => { };
            var controller = (ISubStatesFilterController)Activator.CreateInstance(type, provider, collection, none, none, counted, none);
            controller.SetFilter(HistoricalFilter(begin));
            controller.StartLoadItemsAsync();
            controller.SetFilter(HistoricalFilter(begin.AddHours(1)));
            Assert.Equal(2, provider.Requests.Count);

            provider.Requests[0].Value(provider.Requests[0].Key, new[] { new StateItem(entity, value, begin, begin) });
            Assert.Empty(collection.StateItems);
            provider.Requests[1].Value(provider.Requests[1].Key, new[] { new StateItem(entity, value, begin.AddHours(1), begin.AddHours(1)) });
            Assert.Single(collection.StateItems);
        }

        private static StatesFilter HistoricalFilter(DateTime start)
        {
            var filter = new StatesFilter();
            var criterion = new TimeRangeCriterion { Enabled = true, TimeRangeSelectionMode = TimeRangeSelectionMode.Historical };
            criterion.HistoricalTimeRangeCriterion.HistoricalMode = HistoricalTimeRangeCriterionMode.SpecificPeriod;
            criterion.HistoricalTimeRangeCriterion.SpecificPeriods = new List<TimeRange> { new TimeRange(start, start.AddHours(1)) };
            criterion.HistoricalTimeRangeCriterion.BufferLimitationMode = BufferLimitationMode.Unlimited;
            filter.TimeRangeCriteria.Add(criterion);
            return filter;
        }

        private static StateItemNotification Notification(LantariaItemNotificationType type, ILantariaStateItem item)
            => new StateItemNotification(new StateItemNotificationInformation(type, true), item);

        private sealed class HistoricalStatesProvider : IDataHandlingHistoricalStatesProvider
        {
            public List<KeyValuePair<Guid, Action<Guid, IEnumerable<ILantariaStateItem>>>> Requests { get; } = new List<KeyValuePair<Guid, Action<Guid, IEnumerable<ILantariaStateItem>>>>();
            public event ch.AlraBex.Lantaria.EventHandler<IDataHandlingHistoricalStatesProvider, HistoricalStatesLoadingFinishedEventArgs> LoadingFinished { add { } remove { } }
            public void GetStates(Guid requestId, CommonStatesFilter filter, Action<Guid, IEnumerable<ILantariaStateItem>> callback) => Requests.Add(new KeyValuePair<Guid, Action<Guid, IEnumerable<ILantariaStateItem>>>(requestId, callback));
            public IEnumerable<ILantariaStateItem> GetStates(CommonStatesFilter filter) => throw new NotSupportedException();
            public long GetStatesCount(CommonStatesFilter filter, CancellationToken cancellationToken = default) => throw new NotSupportedException();
            public bool HasStates(CommonStatesFilter statesFilter) => throw new NotSupportedException();
            public void CancelRequest(Guid requestId) { }
        }

        private sealed class LiveStatesProvider : IDataHandlingLiveStatesProvider
        {
            private readonly LiveStatesGroup _group;
            public LiveStatesProvider(LiveStatesGroup group) => _group = group;
            public IDataHandlingLiveStatesGroup AddNewGroup() => _group;
            public void RemoveGroup(Guid groupId) { }
        }

        private sealed class LiveStatesGroup : IDataHandlingLiveStatesGroup
        {
            public Action<IEnumerable<StateItemNotification>> Callback { get; private set; }
            public Guid Id { get; } = Guid.NewGuid();
            public bool IsRunning => Callback != null;
            public IEnumerable<ILantariaStateEntityIdentifier> Identifiers { get; private set; } = Enumerable.Empty<ILantariaStateEntityIdentifier>();
            public void SetEntityIdentifiers(IEnumerable<ILantariaStateEntityIdentifier> entityIdentifiers) => Identifiers = entityIdentifiers.ToArray();
            public void ClearEntityIdentifiers() => Identifiers = Enumerable.Empty<ILantariaStateEntityIdentifier>();
            public void Start(Action<IEnumerable<StateItemNotification>> callback) => Callback = callback;
            public void Stop() => Callback = null;
            public void Dispose() { }
        }

        private sealed class StateItem : ILantariaStateItem
        {
            public StateItem(ILantariaStateEntityIdentifier entity, ILantariaStateValue value, DateTime begin, DateTime end)
            {
                EntityIdentifier = entity;
                StateValue = value;
                TimeStampBegin = begin;
                TimeStampEnd = end;
            }

            public ILantariaStateEntityIdentifier EntityIdentifier { get; }
            public ILantariaStateItemIdentifier Identifier => new LantariaStateItemIdentifier(EntityIdentifier, TimeStampBegin);
            public ILantariaStateEntity Configuration { get; set; }
            public ILantariaStateValue StateValue { get; }
            public DateTime TimeStampBegin { get; }
            public DateTime TimeStampEnd { get; }
            public bool IsClosed => false;
            public DateTime TimeStamp => TimeStampBegin;
            public LantariaItemType Type => LantariaItemType.State;
            ILantariaEntityIdentifier ILantariaItem.EntityIdentifier => EntityIdentifier;
            ILantariaItemIdentifier ILantariaItem.Identifier => Identifier;
            public ILantariaStateItem GetUpdatedState(DateTime timeStampEnd) => new StateItem(EntityIdentifier, StateValue, TimeStampBegin, timeStampEnd);
            public ILantariaStateItem GetClosedState(DateTime timeStampEnd) => throw new NotSupportedException();
            public bool IsMatchingClosedItem(ILantariaStateItem other) => false;
            public bool Equals(ILantariaStateItem other) => ReferenceEquals(this, other);
        }
    }
}
