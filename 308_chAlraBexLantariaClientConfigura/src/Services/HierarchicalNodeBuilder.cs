/*
 * Builds a tree of DataTreeNode objects for a configuration node by walking the hierarchical
 * descriptors that DescriptorProvider returns. The public entry looks up the descriptor for the
 * object's runtime type and starts the recursive builder. That builder creates or reuses a tree
 * node, then expands each child descriptor. Group children recurse on the same object, and class
 * children recurse over child nodes found by reflection on the object's properties. The factory is
 * asked first for each class child, and the descriptor-driven build is the fallback.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription;
using ch.AlraBex.Lantaria.Common.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Services
{
	internal static class HierarchicalNodeBuilder
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(22122));
		/// <summary>
		/// Returns null when no hierarchical descriptor exists for the object's runtime type;
		/// otherwise it starts a fresh build with no existing tree node.
		/// </summary>
		public static IHierarchicalTreeNode BuildHierarchicalNode(IConfigurationNode obj, ConfigurationView view, IConfiguratorTreeFactory factory)
		{
			IHierarchicalDescriptor hierarchicalDescriptor = DescriptorProvider.GetHierarchicalDescriptor(obj.GetType());
			if (hierarchicalDescriptor != null)
			{
				return HierarchicalNodeBuilder.BuildHierarchicalNode(hierarchicalDescriptor, obj, view, null, factory);
			}
			return null;
		}

		/// <summary>
		/// When treeNode is given, no node is created and children are added into it. Hidden
		/// descriptors use this to merge their content into their parent's node.
		/// </summary>
		internal static DataTreeNode BuildHierarchicalNode(IHierarchicalDescriptor descriptor, IConfigurationNode obj, ConfigurationView view, DataTreeNode treeNode, IConfiguratorTreeFactory factory)
		{
			IHierarchicalDescriptor hierarchicalDescriptor = descriptor;
			DataTreeNode dataTreeNode = treeNode;
			DescriptorType descriptorType;
			if (dataTreeNode == null)
			{
				switch (hierarchicalDescriptor.Type)
				{
				case DescriptorType.ClassDescriptor:
				{
					ClassDescriptor classDescriptor = (ClassDescriptor)descriptor;
					// A class descriptor whose type the object does not match yields null, which
					// callers treat as nothing to add.
					if (!classDescriptor.Type.IsAssignableFrom(obj.GetType()))
					{
						return null;
					}
					// For an interface descriptor, the first implemented interface that is
					// assignable to it and has its own class descriptor replaces the descriptor,
					// so that registration drives children and panes. The order GetInterfaces
					// returns decides which one wins.
					if (classDescriptor.Type.IsInterface)
					{
						Type[] interfaces = obj.GetType().GetInterfaces();
						foreach (Type type in interfaces)
						{
							if (classDescriptor.Type.IsAssignableFrom(type))
							{
								ClassDescriptor classDescriptor2 = DescriptorProvider.GetClassDescriptor(type);
								if (classDescriptor2 != null)
								{
									hierarchicalDescriptor = classDescriptor2;
									break;
								}
							}
						}
					}
					else if (obj.GetType().IsSubclassOf(classDescriptor.Type))
					{
						// A derived object uses the descriptor registered for its exact type when
						// one exists.
						ClassDescriptor classDescriptor3 = DescriptorProvider.GetClassDescriptor(obj.GetType());
						if (classDescriptor3 != null)
						{
							hierarchicalDescriptor = classDescriptor3;
						}
					}
					dataTreeNode = new DataTreeNode(hierarchicalDescriptor, view, obj, factory);
					break;
				}
				case DescriptorType.GroupDescriptor:
				{
					IConfigurationNode configurationNode = null;
					// A group node carries the object only when it has pane types to show;
					// otherwise it holds no data.
					if (hierarchicalDescriptor.PaneTypes.Length != 0)
					{
						configurationNode = obj;
					}
					dataTreeNode = new DataTreeNode(hierarchicalDescriptor, view, configurationNode, factory);
					break;
				}
				default:
					return null;
				}
			}

			// Children come from hierarchicalDescriptor, which may be the more specific descriptor
			// chosen above, and are evaluated for the given view.
			foreach (HierarchicalChildDescriptor hierarchicalChildDescriptor in hierarchicalDescriptor.GetChildren(view))
			{
				descriptorType = hierarchicalChildDescriptor.Type;
				if (descriptorType != DescriptorType.ClassDescriptor)
				{
					if (descriptorType != DescriptorType.GroupDescriptor)
					{
						continue;
					}
					// A hidden group passes the current node, so its children land here directly.
					// The same node then comes back and is not added to itself.
					HierarchicalTreeNode hierarchicalTreeNode = HierarchicalNodeBuilder.BuildHierarchicalNode(hierarchicalChildDescriptor.Base, obj, view, hierarchicalChildDescriptor.IsHidden ? dataTreeNode : null, factory);
					if (hierarchicalTreeNode != null && hierarchicalTreeNode != dataTreeNode)
					{
						dataTreeNode.AddChild(hierarchicalTreeNode);
					}
				}
				else
				{
					foreach (IConfigurationNode configurationNode2 in HierarchicalNodeBuilder.GetSpecificChildren(obj, (ClassDescriptor)hierarchicalChildDescriptor.Base, hierarchicalChildDescriptor.IncludeSpecializedTypes, view))
					{
						// Hidden class children that have a class descriptor merge into the
						// current node instead of getting their own node.
						if (DescriptorProvider.GetClassDescriptor(configurationNode2.GetType()) != null && hierarchicalChildDescriptor.IsHidden)
						{
							HierarchicalNodeBuilder.BuildHierarchicalNode(hierarchicalChildDescriptor.Base, configurationNode2, view, dataTreeNode, factory);
						}
						else
						{
							// The factory may supply a node; null falls back to the descriptor
							// build, and if that is null too, nothing is added.
							HierarchicalTreeNode hierarchicalTreeNode2 = (HierarchicalTreeNode)factory.BuildHierarchicalNode(configurationNode2, view, false);
							if (hierarchicalTreeNode2 == null)
							{
								hierarchicalTreeNode2 = HierarchicalNodeBuilder.BuildHierarchicalNode(hierarchicalChildDescriptor.Base, configurationNode2, view, null, factory);
							}
							if (hierarchicalTreeNode2 != null)
							{
								dataTreeNode.AddChild(hierarchicalTreeNode2);
							}
						}
					}
				}
			}

			return dataTreeNode;
		}
		/// <summary>
		/// Returns the first match among parentDescriptor's class children. Hidden children are
		/// searched recursively as parents, and a visible child matching the runtime type is built
		/// with the descriptor for its declared type. Returns null when nothing matches.
		/// </summary>
		internal static IHierarchicalTreeNode BuildHierarchicalNode(IHierarchicalDescriptor parentDescriptor, IConfigurationNode obj, ConfigurationView view, IConfiguratorTreeFactory factory)
		{
			if (obj == null)
			{
				throw new ArgumentNullException(StringTable.Get(22083));
			}
			Type type = obj.GetType();
			IEnumerable<HierarchicalChildDescriptor> children = parentDescriptor.GetChildren(view);
			foreach (HierarchicalChildDescriptor hierarchicalChildDescriptor in children)
			{
				ClassDescriptor classDescriptor = hierarchicalChildDescriptor.Base as ClassDescriptor;
				if (classDescriptor != null)
				{
					if (hierarchicalChildDescriptor.IsHidden)
					{
						IHierarchicalTreeNode hierarchicalTreeNode = HierarchicalNodeBuilder.BuildHierarchicalNode(classDescriptor, obj, view, factory);
						if (hierarchicalTreeNode != null)
						{
							return hierarchicalTreeNode;
						}
					}
					else if (classDescriptor.Type.IsAssignableFrom(type))
					{
						IHierarchicalDescriptor hierarchicalDescriptor = DescriptorProvider.GetHierarchicalDescriptor(classDescriptor.Type);
						if (hierarchicalDescriptor != null)
						{
							return HierarchicalNodeBuilder.BuildHierarchicalNode(hierarchicalDescriptor, obj, view, null, factory);
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Reads each public property by reflection and skips names containing the table string. A
		/// single property holding a matching node ends the scan with that node. A collection
		/// property ends it once it yields at least one match, so later properties are never read.
		/// Read errors are logged and the scan continues.
		/// </summary>
		private static IEnumerable<IConfigurationNode> GetSpecificChildren(IConfigurationNode obj, ClassDescriptor childDescr, bool includeSpecializedTypes, ConfigurationView view)
		{
			List<IConfigurationNode> list = new List<IConfigurationNode>();
			Type type = childDescr.Type;
			PropertyInfo[] properties = obj.GetType().GetProperties();
			foreach (PropertyInfo propertyInfo in properties)
			{
				try
				{
					if (propertyInfo.Name.IndexOf(StringTable.Get(22087)) != -1)
					{
						continue;
					}
					object value = propertyInfo.GetValue(obj, null);
					IConfigurationNode configurationNode = value as IConfigurationNode;
					if (configurationNode != null && childDescr.Type.IsAssignableFrom(value.GetType()))
					{
						if (HierarchicalNodeBuilder.CheckTypes(type, childDescr.Type, includeSpecializedTypes))
						{
							list.Add((IConfigurationNode)value);
							return list.ToArray();
						}
					}
					else if (propertyInfo.PropertyType.GetInterface(StringTable.Get(22110)) != null)
					{
						System.Collections.ICollection collection = (System.Collections.ICollection)propertyInfo.GetValue(obj, null);
						if (collection != null)
						{
							foreach (IConfigurationNode configurationNode2 in collection.OfType<IConfigurationNode>())
							{
								// Collection items must match the type, be visible in the view and
								// not already be listed, so duplicates are dropped.
								if (childDescr.Type.IsAssignableFrom(configurationNode2.GetType()) && !configurationNode2.IsHidden(view) && HierarchicalNodeBuilder.CheckTypes(type, childDescr.Type, includeSpecializedTypes) && !list.Contains(configurationNode2))
								{
									list.Add(configurationNode2);
								}
							}

							if (list.Count > 0)
							{
								return list.ToArray();
							}
						}
					}
				}
				catch (Exception ex)
				{
					HierarchicalNodeBuilder._logger.Error(ex);
				}
			}

			return list.ToArray();
		}
		/// <summary>
		/// An exact match is accepted, and a strict subtype counts only when
		/// includeSpecializedTypes is set. For an interface matchingType, the subtype must itself
		/// be an interface. Example: with matchingType IFoo and the flag set, an interface IBar
		/// extending IFoo gives true, while a class implementing IFoo gives false.
		/// </summary>
		private static bool CheckTypes(Type matchingType, Type type, bool includeSpecializedTypes)
		{
			if (!matchingType.IsInterface)
			{
				return matchingType.Equals(type) || (matchingType.IsAssignableFrom(type) && includeSpecializedTypes);
			}

			if (matchingType.Equals(type))
			{
				return true;
			}
			return matchingType.IsAssignableFrom(type) && type.IsInterface && includeSpecializedTypes;
		}
	}
}
