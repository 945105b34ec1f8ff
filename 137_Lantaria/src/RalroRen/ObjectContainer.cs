using System;
using System.Collections.Generic;
using Lantaria.DataRepository.Hd.Torleto;

namespace RalroRen
{
	public static class ObjectContainer
	{
		private static readonly Dictionary<Type, Type> _implementationTypes = new Dictionary<Type, Type>
		{
			{ typeof(ILantariaDmRepository<,>), typeof(LantariaDmRepository<,>) }
		};

		public static T Resolve<T>()
		{
			Type type = typeof(T);
			Type definition = type.IsGenericType ? type.GetGenericTypeDefinition() : type;
			if (!_implementationTypes.TryGetValue(definition, out Type implementationType))
			{
				throw new InvalidOperationException($"No implementation registered for {type}");
			}
			if (type.IsGenericType)
			{
				implementationType = implementationType.MakeGenericType(type.GetGenericArguments());
			}
			return (T)Activator.CreateInstance(implementationType);
		}
	}
}
