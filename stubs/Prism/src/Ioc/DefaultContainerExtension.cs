// Stands in for a Prism container extension: registers types, instances and singletons, by name or not, and resolves them with constructor injection; arrays and enumerables of a type get all its named registrations, a Lazy resolves on first use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Prism.Ioc
{
	public class DefaultContainerExtension : IContainerExtension
	{
		private sealed class Registration
		{
			public Type From;

			public string Name;

			public Type To;

			public bool IsSingleton;

			public bool HasInstance;

			public object Instance;
		}

		private readonly object _sync = new object();

		private readonly List<Registration> _registrations = new List<Registration>();

		private readonly HashSet<Type> _building = new HashSet<Type>();

		public DefaultContainerExtension()
		{
			RegisterInstance(typeof(IContainerExtension), this);
			RegisterInstance(typeof(IContainerProvider), this);
			RegisterInstance(typeof(IContainerRegistry), this);
		}

		public IContainerRegistry RegisterInstance(Type type, object instance)
		{
			return RegisterInstance(type, instance, null);
		}

		public IContainerRegistry RegisterInstance(Type type, object instance, string name)
		{
			return Add(new Registration
			{
				From = type,
				Name = name,
				To = instance?.GetType() ?? type,
				IsSingleton = true,
				HasInstance = true,
				Instance = instance
			});
		}

		public IContainerRegistry RegisterSingleton(Type from, Type to)
		{
			return RegisterSingleton(from, to, null);
		}

		public IContainerRegistry RegisterSingleton(Type from, Type to, string name)
		{
			return Add(new Registration
			{
				From = from,
				Name = name,
				To = to,
				IsSingleton = true
			});
		}

		public IContainerRegistry Register(Type from, Type to)
		{
			return Register(from, to, null);
		}

		public IContainerRegistry Register(Type from, Type to, string name)
		{
			return Add(new Registration
			{
				From = from,
				Name = name,
				To = to
			});
		}

		public bool IsRegistered(Type type)
		{
			lock (_sync)
			{
				return Find(type, null) != null;
			}
		}

		public object Resolve(Type type)
		{
			return Resolve(type, null);
		}

		public object Resolve(Type type, string name)
		{
			lock (_sync)
			{
				Registration registration = Find(type, name);
				if (registration != null)
				{
					return Get(registration);
				}
				if (name == null && IsCollection(type))
				{
					return Collect(type);
				}
				if (name != null || !CanBuild(type))
				{
					throw new InvalidOperationException($"The type {type.FullName}{((name == null) ? string.Empty : (" named " + name))} is not registered in the container.");
				}
				return Build(type);
			}
		}

		public IEnumerable<object> ResolveAll(Type type)
		{
			lock (_sync)
			{
				return (from r in _registrations.ToList()
					where r.From == type && r.Name != null
					select Get(r)).ToList();
			}
		}

		public void FinalizeExtension()
		{
		}

		private IContainerRegistry Add(Registration registration)
		{
			if (registration.From == null)
			{
				throw new ArgumentNullException("type");
			}
			if (registration.To == null)
			{
				throw new ArgumentNullException("to");
			}
			if (!registration.HasInstance && !registration.From.IsAssignableFrom(registration.To))
			{
				throw new ArgumentException($"{registration.To.FullName} does not implement {registration.From.FullName}.");
			}
			lock (_sync)
			{
				_registrations.RemoveAll((Registration r) => r.From == registration.From && r.Name == registration.Name);
				_registrations.Add(registration);
			}
			return this;
		}

		private Registration Find(Type type, string name)
		{
			return _registrations.FirstOrDefault((Registration r) => r.From == type && r.Name == name);
		}

		private object Get(Registration registration)
		{
			if (registration.HasInstance)
			{
				return registration.Instance;
			}
			if (!registration.IsSingleton)
			{
				Registration target = registration.To != registration.From ? Find(registration.To, null) : null;
				return target != null ? Get(target) : Build(registration.To);
			}
			registration.Instance = Build(registration.To);
			registration.HasInstance = true;
			return registration.Instance;
		}

		private static bool CanBuild(Type type)
		{
			return type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters && type != typeof(string);
		}

		private object Build(Type type)
		{
			if (!CanBuild(type))
			{
				throw new InvalidOperationException($"The type {type.FullName} cannot be constructed by the container.");
			}
			if (!_building.Add(type))
			{
				throw new InvalidOperationException($"The type {type.FullName} depends on itself.");
			}
			try
			{
				ConstructorInfo[] constructors = (from c in type.GetConstructors()
					orderby c.GetParameters().Length descending
					select c).ToArray();
				if (constructors.Length == 0)
				{
					throw new InvalidOperationException($"The type {type.FullName} has no public constructor.");
				}
				ConstructorInfo constructor = constructors.FirstOrDefault((ConstructorInfo c) => c.GetParameters().All(CanSupply)) ?? constructors[0];
				object[] arguments = constructor.GetParameters().Select(Supply).ToArray();
				return constructor.Invoke(arguments);
			}
			catch (TargetInvocationException ex) when (ex.InnerException != null)
			{
				throw new InvalidOperationException($"Constructing {type.FullName} failed: {ex.InnerException.Message}", ex.InnerException);
			}
			finally
			{
				_building.Remove(type);
			}
		}

		private static bool IsCollection(Type type)
		{
			return type.IsArray || (type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(IEnumerable<>) || type.GetGenericTypeDefinition() == typeof(Lazy<>)));
		}

		private object Collect(Type type)
		{
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Lazy<>))
			{
				return typeof(DefaultContainerExtension).GetMethod(nameof(CreateLazy), BindingFlags.Instance | BindingFlags.NonPublic).MakeGenericMethod(type.GetGenericArguments()).Invoke(this, null);
			}
			Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
			object[] items = ResolveAll(element).ToArray();
			Array array = Array.CreateInstance(element, items.Length);
			Array.Copy(items, array, items.Length);
			return array;
		}

		private Lazy<T> CreateLazy<T>()
		{
			return new Lazy<T>(() => (T)Resolve(typeof(T)));
		}

		private bool CanSupply(ParameterInfo parameter)
		{
			return Find(parameter.ParameterType, null) != null || IsCollection(parameter.ParameterType) || parameter.HasDefaultValue || (CanBuild(parameter.ParameterType) && !_building.Contains(parameter.ParameterType));
		}

		private object Supply(ParameterInfo parameter)
		{
			Registration registration = Find(parameter.ParameterType, null);
			if (registration != null)
			{
				return Get(registration);
			}
			if (IsCollection(parameter.ParameterType))
			{
				return Collect(parameter.ParameterType);
			}
			if (parameter.HasDefaultValue)
			{
				return parameter.DefaultValue;
			}
			return Build(parameter.ParameterType);
		}
	}
}
