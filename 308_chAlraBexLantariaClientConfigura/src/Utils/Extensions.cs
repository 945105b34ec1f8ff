/*
 * Reflection helpers for configuration types: one checks whether a property descriptor applies to
 * an object, the other finds the node type a CLR type produces by building an instance of it.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Utils
{
	public static class Extensions
	{
		#region Public static methods

		/// <summary>
		/// Uses the object's own descriptor collection when it implements ICustomTypeDescriptor,
		/// otherwise TypeDescriptor's. A chained descriptor also counts as present when the
		/// object's type is the descriptor's component type or derives from it.
		/// </summary>
		public static bool HasProperty(this LantariaConfiguratorPropertyDescriptor property, object obj)
		{
			var properties = obj is ICustomTypeDescriptor
							 ? (obj as ICustomTypeDescriptor).GetProperties()
							 : TypeDescriptor.GetProperties(obj);
			return properties.Contains(property) ||
				   (property.InnerPropertyDescriptor is ChainedPropertyDescriptor && property.ComponentType.IsAssignableFrom(obj.GetType()));
		}
		/// <summary>
		/// Builds a throwaway instance only to read its Type. A Guid constructor is preferred and
		/// given a fresh Guid; otherwise a parameterless one is used, public or not. A null type
		/// throws ArgumentNullException. A missing constructor, an instance that is not a node, an
		/// inaccessible or abstract type, or a throwing constructor each become ArgumentException.
		/// </summary>
		public static ConfigurationNodeType GetConfigurationNodeType(this Type nodeType)
		{
			if (nodeType == null)
			{
				throw new ArgumentNullException(StringTable.Get(38995));
			}
			try
			{
				var ensembleDescriptorConstructor = nodeType.GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null,
				                                                            new[] {typeof (Guid)}, null);
				IConfigurationNode node;
				if (ensembleDescriptorConstructor != null)
				{
					node = ensembleDescriptorConstructor.Invoke(new object[] {Guid.NewGuid()}) as IConfigurationNode;
				}
				else
				{
					ensembleDescriptorConstructor = nodeType.GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, Type.EmptyTypes, null);
					if (ensembleDescriptorConstructor == null)
					{
						throw new ArgumentException(StringTable.Get(39000), StringTable.Get(38995));
					}
					node = ensembleDescriptorConstructor.Invoke(new object[] {}) as IConfigurationNode;
				}
				if (node == null)
				{
					throw new ArgumentException(StringTable.Get(39927), StringTable.Get(38995));
				}
				return node.Type;
			}
			catch (MemberAccessException)
			{
				throw new ArgumentException(StringTable.Get(39000), StringTable.Get(38995));
			}
			catch (TargetInvocationException)
			{
				throw new ArgumentException(StringTable.Get(39000), StringTable.Get(38995));
			}
		}

		#endregion
	}
}
