// Stand-in for Prism: the event aggregator and its publish/subscribe events (Prism.Events).
using System;
using System.Collections.Generic;

namespace Prism.Events
{
	public interface IEventAggregator
	{
		TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
	}

	public class EventAggregator : IEventAggregator
	{
		private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();

		public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
		{
			lock (_events)
			{
				if (!_events.TryGetValue(typeof(TEventType), out var eventBase))
				{
					eventBase = new TEventType();
					_events[typeof(TEventType)] = eventBase;
				}
				return (TEventType)eventBase;
			}
		}
	}

	public abstract class EventBase
	{
	}

	public class SubscriptionToken : IDisposable
	{
		private Action<SubscriptionToken> _unsubscribe;

		public SubscriptionToken(Action<SubscriptionToken> unsubscribe)
		{
			_unsubscribe = unsubscribe;
		}

		public void Dispose()
		{
			_unsubscribe?.Invoke(this);
			_unsubscribe = null;
		}
	}

	public class PubSubEvent : EventBase
	{
		private readonly List<KeyValuePair<SubscriptionToken, Action>> _subscriptions = new List<KeyValuePair<SubscriptionToken, Action>>();

		public SubscriptionToken Subscribe(Action action)
		{
			if (action == null)
			{
				throw new ArgumentNullException(nameof(action));
			}
			var token = new SubscriptionToken(Unsubscribe);
			lock (_subscriptions)
			{
				_subscriptions.Add(new KeyValuePair<SubscriptionToken, Action>(token, action));
			}
			return token;
		}

		public void Unsubscribe(SubscriptionToken token)
		{
			lock (_subscriptions)
			{
				_subscriptions.RemoveAll(s => s.Key == token);
			}
		}

		public void Publish()
		{
			List<Action> actions;
			lock (_subscriptions)
			{
				actions = _subscriptions.ConvertAll(s => s.Value);
			}
			foreach (var action in actions)
			{
				action();
			}
		}
	}

	public class PubSubEvent<TPayload> : EventBase
	{
		private readonly List<KeyValuePair<SubscriptionToken, Action<TPayload>>> _subscriptions = new List<KeyValuePair<SubscriptionToken, Action<TPayload>>>();

		public SubscriptionToken Subscribe(Action<TPayload> action)
		{
			if (action == null)
			{
				throw new ArgumentNullException(nameof(action));
			}
			var token = new SubscriptionToken(Unsubscribe);
			lock (_subscriptions)
			{
				_subscriptions.Add(new KeyValuePair<SubscriptionToken, Action<TPayload>>(token, action));
			}
			return token;
		}

		public void Unsubscribe(SubscriptionToken token)
		{
			lock (_subscriptions)
			{
				_subscriptions.RemoveAll(s => s.Key == token);
			}
		}

		public void Unsubscribe(Action<TPayload> subscriber)
		{
			lock (_subscriptions)
			{
				_subscriptions.RemoveAll(s => s.Value == subscriber);
			}
		}

		public void Publish(TPayload payload)
		{
			List<Action<TPayload>> actions;
			lock (_subscriptions)
			{
				actions = _subscriptions.ConvertAll(s => s.Value);
			}
			foreach (var action in actions)
			{
				action(payload);
			}
		}
	}
}
