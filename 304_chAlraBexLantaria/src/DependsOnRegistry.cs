using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ch.AlraBex.Lantaria
{
	public class DependsOnRegistry
	{
		private static readonly string[] _noDependencies = new string[0];

		private readonly object _lock = new object();
		private readonly Dictionary<Type, Dictionary<string, List<string>>> _dependencies = new Dictionary<Type, Dictionary<string, List<string>>>();

		public static DependsOnRegistry Instance { get; } = new DependsOnRegistry();

		private DependsOnRegistry()
		{
		}

		public void Register(Type type)
		{
			lock (_lock)
			{
				if (_dependencies.ContainsKey(type))
				{
					return;
				}

				var dependencies = new Dictionary<string, List<string>>();
				foreach (PropertyInfo propertyInfo in type.GetProperties())
				{
					foreach (DependsOnPropertyAttribute attribute in propertyInfo.GetCustomAttributes(typeof(DependsOnPropertyAttribute), true))
					{
						if (!dependencies.TryGetValue(attribute.PropertyName, out var dependingProperties))
						{
							dependingProperties = new List<string>();
							dependencies.Add(attribute.PropertyName, dependingProperties);
						}
						if (!dependingProperties.Contains(propertyInfo.Name))
						{
							dependingProperties.Add(propertyInfo.Name);
						}
					}
				}
				_dependencies.Add(type, dependencies);
			}
		}

		public IEnumerable<string> GetDependencies(Type type, string propertyName)
		{
			lock (_lock)
			{
				if (propertyName != null && _dependencies.TryGetValue(type, out var dependencies) && dependencies.TryGetValue(propertyName, out var dependingProperties))
				{
					return dependingProperties.ToArray();
				}
				return _noDependencies;
			}
		}
	}
}
