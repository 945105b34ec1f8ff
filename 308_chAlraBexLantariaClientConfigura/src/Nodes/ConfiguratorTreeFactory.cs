/*
 * Builds the configurator's hierarchical tree for a configuration object from descriptors that
 * DescriptorProvider supplies per view. The entry point finds the object's descriptor and passes
 * it to a recursive builder. That builder creates the root node and then expands class children,
 * found by reflection over the object's properties, and group children under it. Child nodes are
 * requested from the supplied factory first, with the local builder as fallback, and hidden
 * descriptors merge their content into the parent node instead of adding a level.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes {
	/// <summary>
	/// Hierarchical tree view factory to build tree view for <see cref="IConfiguratorTreeNode"/>
	/// </summary>
	/// <remarks>class created since tree should not be build in control but in separate class</remarks>
	internal static class HierarchicalNode {
		private static readonly Lantaria.Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType!);
		/// <summary>
		/// builds a hierarchical node recursively for an object of a configurationView
		/// starts with the corresponding parentDescriptor and builds a hierarchical node for the object
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="view"></param>
		/// <returns></returns>
		public static IHierarchicalTreeNode? BuildHierarchicalNode(IConfigurationNode obj, ConfigurationView view, IConfiguratorTreeFactory factory) {
			var descriptor = DescriptorProvider.GetHierarchicalDescriptor(obj.GetType());
			if (descriptor != null) {
				return BuildHierarchicalNode(descriptor, obj, view, null, factory);
			}
			return null;
		}

		/// <summary>
		/// With a null treeNode, a root is created from the descriptor and returned, or null if
		/// none fits. With a given treeNode, no node is created and children are appended to it,
		/// which is how hidden descriptors flatten into their parent.
		/// </summary>
		internal static HierarchicalTreeNode? BuildHierarchicalNode(IHierarchicalDescriptor descriptor, IConfigurationNode obj, ConfigurationView view, HierarchicalTreeNode? treeNode, IConfiguratorTreeFactory factory) {
			var parentDescr = descriptor;
			if (treeNode == null) {
				// case: root not is no tab page
				switch (parentDescr.Type) {
					case DescriptorType.ClassDescriptor:
						ClassDescriptor classDescr = (ClassDescriptor)descriptor;
						if (classDescr.Type.IsAssignableFrom(obj.GetType())) {
							// An interface descriptor gives way to the first interface of the
							// object that is assignable to it and has its own class descriptor.
							// For example, descriptor IA on an object implementing IB : IA, where
							// IB has a descriptor, uses IB's.
							if (classDescr.Type.IsInterface) {
								foreach (Type interfaceType in obj.GetType().GetInterfaces()) {
									if (classDescr.Type.IsAssignableFrom(interfaceType)) {
										ClassDescriptor? interfaceDescriptor = DescriptorProvider.GetClassDescriptor(interfaceType);
										if (interfaceDescriptor != null) {
											parentDescr = interfaceDescriptor;
											break;
										}
									}
								}
							}
							else if (obj.GetType().IsSubclassOf(classDescr.Type)) {
								// A derived class with its own descriptor replaces the base
								// descriptor.
								var subClassDescriptor = DescriptorProvider.GetClassDescriptor(obj.GetType());
								if (subClassDescriptor != null) {
									parentDescr = subClassDescriptor;
								}
							}


							treeNode = new HierarchicalTreeNode(parentDescr, view, obj, factory);
						}
						else {
							return null;
						}
						break;
					case DescriptorType.GroupDescriptor:
						IConfigurationNode? configNode = null;
						if (parentDescr.PaneTypes.Length != 0)
							configNode = obj; //custom panes/objects in groups are always handled as container nodes

						treeNode = new HierarchicalTreeNode(parentDescr, view, configNode, factory);
						break;
					default:
						return null;
				}
			}

			var childDescriptors = parentDescr.GetChildren(view); //gets child-descriptors for the current view and fails for wrong views

			foreach (HierarchicalChildDescriptor childDescr in childDescriptors) {
				switch (childDescr.Type) {
					case DescriptorType.ClassDescriptor: {
							foreach (IConfigurationNode attr in GetSpecificChildren(obj, (ClassDescriptor)childDescr.Base, childDescr.IncludeSpecializedTypes, view)) {
								// A hidden child with a class descriptor gets no node of its own:
								// the recursion receives the current node, so the element's
								// children attach here.
								if (DescriptorProvider.GetClassDescriptor(attr.GetType()) != null && childDescr.IsHidden) {
									//recursive call with Group descriptor as parent
									BuildHierarchicalNode(childDescr.Base, attr, view, treeNode, factory);
								}
								else {
									// A factory result that is null or not a HierarchicalTreeNode
									// is discarded and rebuilt with the local builder.
									var childNode = factory.BuildHierarchicalNode(attr, view, false) as HierarchicalTreeNode;
									if (childNode == null) {
										// provides backward compatibility for implementations which do not use the factory
										childNode = BuildHierarchicalNode(childDescr.Base, attr, view, null, factory);
									}
									if (childNode != null) {
										treeNode.AddChild(childNode);
									}
								}
							}
						}
						break;
					case DescriptorType.GroupDescriptor: {
							//recursive call for group
							var childNode = BuildHierarchicalNode(childDescr.Base, obj, view, childDescr.IsHidden ? treeNode : null, factory);
							// A hidden group returns the passed-in node itself, which must not
							// become its own child.
							if (childNode != null && childNode != treeNode)
								treeNode.AddChild(childNode);
						}
						break;
					default:
						break;
				}
			}

			return treeNode;
		}

		/// <summary>
		/// Searches parentDescriptor's children depth-first and builds the tree for the first
		/// match, or returns null when nothing matches. Hidden class children are descended into,
		/// and visible ones match when their type is assignable from the object's type.
		/// </summary>
		internal static IHierarchicalTreeNode? BuildHierarchicalNode(IHierarchicalDescriptor parentDescriptor, IConfigurationNode obj, ConfigurationView view, IConfiguratorTreeFactory factory) {
			if (obj == null) {
				throw new ArgumentNullException("obj");
			}

			var objType = obj.GetType();

			foreach (var childDescr in parentDescriptor.GetChildren(view)) {
				if (childDescr.Base is ClassDescriptor classDescriptorBase) {
					if (childDescr.IsHidden) {
						var node = BuildHierarchicalNode(classDescriptorBase, obj, view, factory);

						if (node != null) {
							return node;
						}
					}
					else if (classDescriptorBase.Type.IsAssignableFrom(objType)) {
						IHierarchicalDescriptor? node = DescriptorProvider.GetHierarchicalDescriptor(classDescriptorBase.Type);

						if (node != null) {
							return BuildHierarchicalNode(node, obj, view, null, factory);
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Reads obj's public properties in reflection order and returns the matches of the first
		/// property that yields any; later properties are not read.
		/// </summary>
		private static IEnumerable<IConfigurationNode> GetSpecificChildren(IConfigurationNode obj, ClassDescriptor childDescr, bool includeSpecializedTypes, ConfigurationView view) {
			List<IConfigurationNode> childList = new List<IConfigurationNode>();
			var type = childDescr.Type;
			foreach (PropertyInfo propertyInfo in obj.GetType().GetProperties()) {
				try {
					if (propertyInfo.Name.IndexOf("Configuration") != -1) {
						continue;
					}
					else {
						// The lookup is by simple name, so it finds the non-generic ICollection; a
						// property typed only as generic ICollection<T> falls to the single-value
						// branch.
						if (propertyInfo.PropertyType.GetInterface("ICollection") != null) {
							ICollection? collection = (ICollection?)propertyInfo.GetValue(obj, null);
							if (collection != null) {
								// Slot collections contribute only their active elements; elements
								// hidden in the view are skipped, and duplicates are kept once.
								foreach (var element in (collection as ISlotCollection)?.ActiveElements ?? collection.OfType<IConfigurationNode>()) {
									if (childDescr.Type.IsAssignableFrom(element.GetType()) && element.IsHidden(view) == false && CheckTypes(type, childDescr.Type, includeSpecializedTypes)) {
										if (childList.Contains(element) == false) {
											childList.Add(element);
										}
									}
								}
								if (childList.Count > 0) {
									return childList.ToArray();
								}
							}
						}
						else {
							// Indexers are skipped since they cannot be read without index
							// arguments.
							if (propertyInfo.GetIndexParameters().Length == 0) {
								var value = propertyInfo.GetValue(obj, null);
								if (value is IConfigurationNode configurationNode && childDescr.Type.IsAssignableFrom(value.GetType()) && CheckTypes(type, childDescr.Type, includeSpecializedTypes)) {
									childList.Add(configurationNode);
									return childList.ToArray();
								}
							}
						}
					}
				}
				catch (Exception exc) {
					// A property that throws on read is logged and skipped, and the search goes
					// on.
					_logger.Error(exc);
				}

			}

			return childList.ToArray();
		}

		/// <summary>
		/// Equal types always match. Otherwise a match needs includeSpecializedTypes and
		/// assignability, and for an interface matchingType the other type must be an interface
		/// too. So IBase against IDerived : IBase passes with the flag, but a class implementing
		/// IBase does not.
		/// </summary>
		private static bool CheckTypes(Type matchingType, Type type, bool includeSpecializedTypes) {
			if (matchingType.IsInterface) {
				return matchingType.Equals(type) || ((matchingType.IsAssignableFrom(type) && type.IsInterface) && includeSpecializedTypes);
			}
			else {
				return matchingType.Equals(type) || (matchingType.IsAssignableFrom(type) && includeSpecializedTypes);
			}
		}
	}
}
