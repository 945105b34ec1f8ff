// Stands in for Prism's region behaviour factory (Prism.Regions): the behaviour types attached to every region, by key.
using System;
using System.Collections.Generic;

namespace Prism.Regions
{
	public interface IRegionBehaviorFactory
	{
		IEnumerable<string> Keys { get; }

		bool AddIfMissing(string behaviorKey, Type behaviorType);

		IRegionBehavior CreateFromKey(string key);
	}

	public class RegionBehaviorFactory : IRegionBehaviorFactory
	{
		private readonly Dictionary<string, Type> _behaviorTypes = new Dictionary<string, Type>();

		private readonly Func<Type, object> _resolve;

		public RegionBehaviorFactory(Func<Type, object> resolve)
		{
			_resolve = resolve ?? throw new ArgumentNullException(nameof(resolve));
		}

		public IEnumerable<string> Keys => _behaviorTypes.Keys;

		public bool AddIfMissing(string behaviorKey, Type behaviorType)
		{
			if (!typeof(IRegionBehavior).IsAssignableFrom(behaviorType))
			{
				throw new ArgumentException(behaviorType.FullName + " is not a region behavior", nameof(behaviorType));
			}
			if (_behaviorTypes.ContainsKey(behaviorKey))
			{
				return false;
			}
			_behaviorTypes.Add(behaviorKey, behaviorType);
			return true;
		}

		public IRegionBehavior CreateFromKey(string key)
		{
			return (IRegionBehavior)_resolve(_behaviorTypes[key]);
		}
	}
}
