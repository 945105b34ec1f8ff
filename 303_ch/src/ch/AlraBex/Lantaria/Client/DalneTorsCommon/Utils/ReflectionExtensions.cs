/*
 * Extension methods that reach instance members of any object by name through reflection: invoke a
 * method, read or write a field, read a property. Each first throws TargetException for a null
 * object and ArgumentException for a null or empty name. It then looks the member up on the
 * object's runtime type and throws ArgumentException naming the member and type if none is found.
 */
using System;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Utils
{
	public static class ReflectionExtensions
	{
		public static object RunMethod(this object objInstance, string name, object[] parameters)
		{
			if (objInstance == null)
			{
				throw new TargetException(StringTable.Get(9075));
			}
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentException(StringTable.Get(9047));
			}
			// Public and non-public instance members are searched, but not static ones. Private
			// members declared on base classes are not found by this lookup.
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			Type type = objInstance.GetType();
			// GetMethod by name alone throws AmbiguousMatchException if the type has overloads of
			// that name.
			MethodInfo method = type.GetMethod(name, flags);
			if (method == null)
			{
				throw new ArgumentException(StringTable.Get(9009) + name + StringTable.Get(9632) + type);
			}
			// Exceptions thrown inside the invoked method arrive wrapped in
			// TargetInvocationException.
			return method.Invoke(objInstance, parameters);
		}

		public static object GetFieldValue(this object objInstance, string name)
		{
			if (objInstance == null)
			{
				throw new TargetException(StringTable.Get(9610));
			}
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentException(StringTable.Get(9629));
			}
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			Type type = objInstance.GetType();
			FieldInfo fieldInfo = type.GetField(name, flags);
			if (fieldInfo == null)
			{
				throw new ArgumentException(StringTable.Get(9592) + name + StringTable.Get(9486) + type);
			}
			return fieldInfo.GetValue(objInstance);
		}

		public static void SetFieldValue(this object objInstance, string name, object value)
		{
			if (objInstance == null)
			{
				throw new TargetException(StringTable.Get(9897));
			}
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentException(StringTable.Get(9878));
			}
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			Type type = objInstance.GetType();
			FieldInfo fieldInfo = type.GetField(name, flags);
			if (fieldInfo == null)
			{
				throw new ArgumentException(StringTable.Get(10862) + name + StringTable.Get(10814) + type);
			}
			fieldInfo.SetValue(objInstance, value);
		}

		public static object GetPropertyValue(this object objInstance, string name, object[] index)
		{
			if (objInstance == null)
			{
				throw new TargetException(StringTable.Get(11659));
			}
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentException(StringTable.Get(11618));
			}
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			Type type = objInstance.GetType();
			PropertyInfo propertyInfo = type.GetProperty(name, flags);
			if (propertyInfo == null)
			{
				throw new ArgumentException(StringTable.Get(11797) + name + StringTable.Get(12724) + type);
			}
			// index is null for an ordinary property and holds the index values for an indexer.
			return propertyInfo.GetValue(objInstance, index);
		}
	}
}
