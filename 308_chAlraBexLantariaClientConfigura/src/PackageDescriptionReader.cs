/*
 * Reads a package-description XML document into configuration views, class descriptors, group
 * descriptors and multi-edit node trees, after checking the document against an embedded XSD
 * schema. Read runs the steps in a fixed order. Views are read first, then classes and groups,
 * which are keyed by their "type" attribute. The children lists and property sets that refer to
 * those entries by key come next, and the multi-edit definitions are read last. Each step uses the
 * same namespace manager, so every XPath expression uses the "default:" prefix. String resource
 * managers cascade downward: a manager named on an inner element replaces the one inherited from
 * the package or its enclosing element.
 */
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common;

/// <summary>
/// Usage is to construct it and call Read, then read the four properties. They stay null until a
/// Read completes, and a later Read replaces them.
/// </summary>
internal class PackageDescriptionReader
{
	/// <summary>
	/// Used only to warn about duplicate class or group registrations, which are skipped rather
	/// than rejected.
	/// </summary>
	private static readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger("ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.PackageDescriptionReader");

	/// <summary>
	/// Created once per reader and reused by every Read call; after a failed Validate its
	/// ValidationResults supply the error messages.
	/// </summary>
	private readonly ch.AlraBex.Lantaria.Xml.LantariaXmlSchemaValidator _documentValidator;

	/// <summary>
	/// Views declared under package/configurations, in the order the dictionary yields its values.
	/// </summary>
	public ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView[] Views { get; private set; }

	/// <summary>
	/// One descriptor per distinct class "type" attribute; when a type repeats, the first
	/// occurrence is kept.
	/// </summary>
	public ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.ClassDescriptor[] Classes { get; private set; }

	/// <summary>
	/// One descriptor per distinct group "type" attribute; when a type repeats, the first
	/// occurrence is kept.
	/// </summary>
	public ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.GroupDescriptor[] Groups { get; private set; }

	/// <summary>
	/// Maps each view to the root multi-edit nodes defined for it, meaning only nodes with no
	/// parent; child nodes are reached through their parents.
	/// </summary>
	public System.Collections.Generic.Dictionary<ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView, ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.MultiEditNodeDescriptor[]> MultiEditNodes { get; private set; }

	/// <summary>
	/// Holds a static MethodInfo so that its Invoke can be bound as a
	/// ClassDescriptor.InstanceInitializationHandler delegate.
	/// </summary>
	private sealed class InitializationHandlerInvoker
	{
		public System.Reflection.MethodInfo methodInfo;

		internal void Invoke(ch.AlraBex.Lantaria.Common.Configuration.IConfigurationNode configuratorNode)
		{
			// Passing null as the target is what makes this work for a static method; any
			// exception the handler throws comes back wrapped in a TargetInvocationException.
			methodInfo.Invoke(null, new object[1] { configuratorNode });
		}
	}

	/// <summary>
	/// Holds a static MethodInfo whose Invoke is bound as the deinitialization delegate and
	/// receives both the root node and the node itself.
	/// </summary>
	private sealed class DeinitializationHandlerInvoker
	{
		public System.Reflection.MethodInfo methodInfo;

		internal void Invoke(ch.AlraBex.Lantaria.Common.Configuration.IConfigurationRootNode configurationRootNode, ch.AlraBex.Lantaria.Common.Configuration.IConfigurationNode configurationNode)
		{
			methodInfo.Invoke(null, new object[2] { configurationRootNode, configurationNode });
		}
	}

	/// <summary>
	/// Holds a static MethodInfo whose Invoke is bound as the is-applicable delegate.
	/// </summary>
	private sealed class IsApplicableHandlerInvoker
	{
		public System.Reflection.MethodInfo methodInfo;

		internal bool Invoke(ch.AlraBex.Lantaria.Common.Configuration.IConfigurationNode configuratorNode)
		{
			// The handler's boxed return value is unboxed to bool, so the method must return bool.
			return (bool)methodInfo.Invoke(null, new object[1] { configuratorNode });
		}
	}

	/// <summary>
	/// Carries the property set's parent element so that Matches can be passed as a LINQ predicate
	/// over the class descriptors.
	/// </summary>
	private sealed class ParentTypeMatcher
	{
		public System.Xml.XmlNode parentNode;

		internal bool Matches(ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.ClassDescriptor d)
		{
			// Matches on the short Type.Name. The classes dictionary, by contrast, is keyed by the
			// full "type" attribute string, so this fallback only matches when the attribute holds
			// a bare type name.
			return d.Type.Name.Equals(parentNode.Attributes["type"].Value);
		}
	}

	public PackageDescriptionReader()
	{
		// The schema is loaded as a manifest resource from this assembly under the given resource
		// name.
		_documentValidator = new ch.AlraBex.Lantaria.Xml.LantariaXmlSchemaValidator(System.Reflection.Assembly.GetExecutingAssembly(), "ch.AlraBex.Lantaria.Client.Configurator.Common.Services.Schema.package.xsd");
	}

	public void Read(System.Xml.XmlDocument document)
	{
		// A null document is rejected before the namespace manager touches its NameTable.
		if (document == null)
		{
			throw new System.ArgumentNullException("document");
		}
		System.Xml.XmlNamespaceManager xmlNamespaceManager = new System.Xml.XmlNamespaceManager(document.NameTable);
		// Every XPath in this class uses the "default" prefix, which is bound here to the
		// package-description namespace.
		xmlNamespaceManager.AddNamespace("default", "urn:ch:alrabex:lantaria:5.0:configuration:package-description");
		// Nothing is read from the document unless it passes schema validation; otherwise control
		// falls through to the error report below.
		if (_documentValidator.Validate(document))
		{
			System.Resources.ResourceManager resourceManager = null;
			System.Xml.XmlNode xmlNode = document.SelectSingleNode("default:package", xmlNamespaceManager);
			// The package-level resource manager stays null when the attribute is absent. Classes
			// then fall back to the descriptor constructor without a name or image, and groups
			// throw unless they name their own manager.
			if (xmlNode != null && xmlNode.Attributes["stringResourceManagerType"] != null)
			{
				resourceManager = new System.Resources.ResourceManager(System.Type.GetType(xmlNode.Attributes["stringResourceManagerType"].Value));
			}
			// Views must be read first, because children, property sets and multi-edit definitions
			// all look them up by the "configuration" attribute.
			System.Collections.Generic.Dictionary<string, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView> viewsDefinitions = GetViewsDefinitions(document, xmlNamespaceManager);
			System.Collections.Generic.Dictionary<string, ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.ClassDescriptor> classesDefinitions = GetClassesDefinitions(document, xmlNamespaceManager, resourceManager);
			System.Collections.Generic.Dictionary<string, ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.GroupDescriptor> groupsDefinitions = GetGroupsDefinitions(document, xmlNamespaceManager, resourceManager);
			// Runs only after both the class and group dictionaries are complete, because a child
			// entry may refer to any class or group, whichever comes first in the document.
			ReadChildrenDefinitions(document, xmlNamespaceManager, viewsDefinitions, classesDefinitions, groupsDefinitions);
			ReadPropertySets(document, xmlNamespaceManager, viewsDefinitions, classesDefinitions, resourceManager);
			// The three arrays are assigned before the multi-edit definitions are read. If that
			// last step throws, Views, Classes and Groups already hold the new values while
			// MultiEditNodes keeps its old one.
			Views = System.Linq.Enumerable.ToArray(viewsDefinitions.Values);
			Classes = System.Linq.Enumerable.ToArray(classesDefinitions.Values);
			Groups = System.Linq.Enumerable.ToArray(groupsDefinitions.Values);
			MultiEditNodes = GetMultiEditNodeDefinitions(document, xmlNamespaceManager, resourceManager, viewsDefinitions);
			return;
		}
		// Collects every validation message, one per line, under a fixed heading, and reports them
		// as a single ArgumentException.
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder("Error[s] found while validating individual configuration \"Package Description\" file!");
		System.Xml.Schema.ValidationEventArgs[] validationResults = _documentValidator.ValidationResults;
		foreach (System.Xml.Schema.ValidationEventArgs obj in validationResults)
		{
			stringBuilder.Append("\n");
			stringBuilder.Append(obj.Message);
		}
		throw new System.ArgumentException(stringBuilder.ToString(), "document");
	}

	/// <summary>
	/// Builds a name-to-view map from each configuration element; the view instance itself comes
	/// from ConfigurationView.GetConfigurationView, keyed by the element's guid.
	/// </summary>
	private static System.Collections.Generic.Dictionary<string, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView> GetViewsDefinitions(System.Xml.XmlDocument document, System.Xml.XmlNamespaceManager xnsm)
	{
		System.Xml.XmlNodeList xmlNodeList = document.SelectNodes("default:package/default:configurations/default:configuration", xnsm);
		if (xmlNodeList != null)
		{
			System.Collections.Generic.Dictionary<string, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView> dictionary = new System.Collections.Generic.Dictionary<string, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView>(xmlNodeList.Count);
			foreach (System.Xml.XmlNode item in xmlNodeList)
			{
				// The Guid constructor throws FormatException if the attribute is not in a
				// recognised GUID format.
				System.Guid guid = new System.Guid(item.Attributes["guid"].Value);
				string value = item.Attributes["name"].Value;
				ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView value2 = ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView.GetConfigurationView(guid);
				// Add throws on a repeated configuration name, so unlike classes and groups,
				// duplicate view names abort the whole Read.
				dictionary.Add(value, value2);
			}
			return dictionary;
		}
		// An empty dictionary is returned instead of null, so later lookups by name throw
		// KeyNotFoundException rather than NullReferenceException.
		return new System.Collections.Generic.Dictionary<string, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView>(0);
	}

	/// <summary>
	/// Turns each class element into a ClassDescriptor keyed by its "type" attribute string. It
	/// resolves the flags, optional lifecycle handlers, extension types, multi-edit properties and
	/// the effective resource manager for that class.
	/// </summary>
	private static System.Collections.Generic.Dictionary<string, ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.ClassDescriptor> GetClassesDefinitions(System.Xml.XmlDocument document, System.Xml.XmlNamespaceManager xnsm, System.Resources.ResourceManager fileResourceManager)
	{
		System.Xml.XmlNodeList xmlNodeList = document.SelectNodes("default:package/default:classes/default:class", xnsm);
		if (xmlNodeList != null)
		{
			System.Collections.Generic.Dictionary<string, ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.ClassDescriptor> dictionary = new System.Collections.Generic.Dictionary<string, ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.ClassDescriptor>(xmlNodeList.Count);
			foreach (System.Xml.XmlNode item in xmlNodeList)
			{
				string value = item.Attributes["type"].Value;
				// The first registration of a type wins; later ones are logged and skipped without
				// reading any of their content.
				if (dictionary.ContainsKey(value))
				{
					_logger.Warning("Class registration with type \"{Type}\" already exist in the package. Ignoring.", value);
					continue;
				}
				// Child exclusion defaults to true and is overridden only when a parent element
				// exists; that element must then carry "isChildExcluded".
				bool valueOrDefault = true;
				System.Xml.XmlNode xmlNode = item.SelectSingleNode("default:parent", xnsm);
				if (xmlNode != null)
				{
					valueOrDefault = System.Xml.XmlConvert.ToBoolean(xmlNode.Attributes["isChildExcluded"].Value);
				}
				bool value2 = true;
				if (item.Attributes["isNameProtected"] != null)
				{
					value2 = System.Xml.XmlConvert.ToBoolean(item.Attributes["isNameProtected"].Value);
				}
				bool value3 = true;
				if (item.Attributes["IsEditableName"] != null)
				{
					value3 = System.Xml.XmlConvert.ToBoolean(item.Attributes["IsEditableName"].Value);
				}
				bool value4 = true;
				ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.ClassDescriptor.InstanceInitializationHandler instanceInitializationHandler = null;
				ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.ClassDescriptor.InstanceDeinitilizationHandler instanceDeinitializationHandler = null;
				System.Xml.XmlNode xmlNode2 = item.SelectSingleNode("default:customization", xnsm);
				if (xmlNode2 != null)
				{
					if (xmlNode2.Attributes["isInstanceModificationAllowed"] != null)
					{
						value4 = System.Xml.XmlConvert.ToBoolean(xmlNode2.Attributes["isInstanceModificationAllowed"].Value);
					}
					System.Xml.XmlNode xmlNode3 = xmlNode2.SelectSingleNode("default:initializationHandler", xnsm);
					if (xmlNode3 != null)
					{
						InitializationHandlerInvoker initializationHandlerInvoker = new InitializationHandlerInvoker();
						// ReadStaticMemberInfo returns null when the declaring type or member
						// cannot be resolved. In that case the delegate stays null and the class
						// simply has no handler.
						initializationHandlerInvoker.methodInfo = ReadStaticMemberInfo<System.Reflection.MethodInfo>(xmlNode3 as System.Xml.XmlElement);
						if (initializationHandlerInvoker.methodInfo != null)
						{
							instanceInitializationHandler = initializationHandlerInvoker.Invoke;
						}
					}
					System.Xml.XmlNode xmlNode4 = xmlNode2.SelectSingleNode("default:deinitializationHandler", xnsm);
					if (xmlNode4 != null)
					{
						DeinitializationHandlerInvoker deinitializationHandlerInvoker = new DeinitializationHandlerInvoker();
						deinitializationHandlerInvoker.methodInfo = ReadStaticMemberInfo<System.Reflection.MethodInfo>(xmlNode4 as System.Xml.XmlElement);
						if (deinitializationHandlerInvoker.methodInfo != null)
						{
							instanceDeinitializationHandler = deinitializationHandlerInvoker.Invoke;
						}
					}
				}
				System.Collections.Generic.List<System.Type> list = new System.Collections.Generic.List<System.Type>();
				// Type.GetType returns null for an unresolved name, so such an extension adds a
				// null entry to the list instead of failing here.
				System.Xml.XmlNodeList xmlNodeList2 = item.SelectNodes("default:extensions/default:extension", xnsm);
				if (xmlNodeList2 != null)
				{
					foreach (System.Xml.XmlNode item2 in xmlNodeList2)
					{
						list.Add(System.Type.GetType(item2.Attributes["type"].Value));
					}
				}
				// The class inherits the package resource manager unless it names its own, for
				// example a class with stringResourceManagerType overrides the package one for its
				// own name and multi-edit properties.
				System.Resources.ResourceManager classResourceManager = fileResourceManager;
				if (item.Attributes["stringResourceManagerType"] != null)
				{
					classResourceManager = new System.Resources.ResourceManager(System.Type.GetType(item.Attributes["stringResourceManagerType"].Value));
				}
				// This is the same string as the dictionary key, resolved to a Type; the result is
				// null if the type cannot be loaded.
				System.Type type = System.Type.GetType(item.Attributes["type"].Value);
				ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.ClassDescriptor.InstanceIsApplicableHandler instanceIsApplicableHandler = null;
				System.Xml.XmlNode xmlNode5 = item.SelectSingleNode("default:isApplicableHandler", xnsm);
				if (xmlNode5 != null)
				{
					IsApplicableHandlerInvoker isApplicableHandlerInvoker = new IsApplicableHandlerInvoker();
					isApplicableHandlerInvoker.methodInfo = ReadStaticMemberInfo<System.Reflection.MethodInfo>(xmlNode5 as System.Xml.XmlElement);
					if (isApplicableHandlerInvoker.methodInfo != null)
					{
						instanceIsApplicableHandler = isApplicableHandlerInvoker.Invoke;
					}
				}
				// SelectSingleNode may return null here; ReadMultiEditProperties then returns an
				// empty list.
				System.Collections.Generic.List<ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.MultiEditPropertyDescriptorSource> sources = ReadMultiEditProperties(item.SelectSingleNode("default:propertyGridMultiEdit", xnsm), type, xnsm, classResourceManager);
				// Which constructor is used depends on whether a resource manager is available.
				// Only the resource-manager variant receives the customization "name" and the
				// class "image"; without a manager both are dropped.
				ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.ClassDescriptor classDescriptor = ((classResourceManager == null) ? new ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.ClassDescriptor(type, valueOrDefault, value2, value3, value4, instanceInitializationHandler, instanceDeinitializationHandler, list, sources, instanceIsApplicableHandler) : new ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.ClassDescriptor(type, valueOrDefault, value2, value3, value4, classResourceManager, (xmlNode2 != null && xmlNode2.Attributes["name"] != null) ? xmlNode2.Attributes["name"].Value : null, instanceInitializationHandler, instanceDeinitializationHandler, (item.Attributes["image"] != null) ? item.Attributes["image"].Value : null, list, sources, instanceIsApplicableHandler));
				dictionary.Add(value, classDescriptor);
			}
			return dictionary;
		}
		return new System.Collections.Generic.Dictionary<string, ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.ClassDescriptor>(0);
	}

	/// <summary>
	/// Builds GroupDescriptors keyed by "type", following the same duplicate and parent rules as
	/// classes. A group needs a resource manager, and its children priority defaults to 0.
	/// </summary>
	private static System.Collections.Generic.Dictionary<string, ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.GroupDescriptor> GetGroupsDefinitions(System.Xml.XmlDocument document, System.Xml.XmlNamespaceManager xnsm, System.Resources.ResourceManager fileResourceManager)
	{
		System.Xml.XmlNodeList xmlNodeList = document.SelectNodes("default:package/default:groups/default:group", xnsm);
		if (xmlNodeList != null)
		{
			System.Collections.Generic.Dictionary<string, ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.GroupDescriptor> dictionary = new System.Collections.Generic.Dictionary<string, ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.GroupDescriptor>(xmlNodeList.Count);
			foreach (System.Xml.XmlNode item in xmlNodeList)
			{
				string value = item.Attributes["type"].Value;
				if (dictionary.ContainsKey(value))
				{
					_logger.Warning("Group registration with type \"{Type}\" already exist in the package. Ignoring.", value);
					continue;
				}
				bool valueOrDefault = true;
				System.Xml.XmlNode xmlNode = item.SelectSingleNode("default:parent", xnsm);
				if (xmlNode != null)
				{
					valueOrDefault = System.Xml.XmlConvert.ToBoolean(xmlNode.Attributes["isChildExcluded"].Value);
				}
				int value2 = 0;
				if (item.Attributes["configChildrenPriority"] != null)
				{
					// XmlConvert.ToInt32 throws on a non-integer or out-of-range value, for
					// example "2147483648".
					value2 = System.Xml.XmlConvert.ToInt32(item.Attributes["configChildrenPriority"].Value);
				}
				System.Collections.Generic.List<System.Type> list = new System.Collections.Generic.List<System.Type>();
				System.Xml.XmlNodeList xmlNodeList2 = item.SelectNodes("default:extensions/default:extension", xnsm);
				if (xmlNodeList2 != null)
				{
					foreach (System.Xml.XmlNode item2 in xmlNodeList2)
					{
						list.Add(System.Type.GetType(item2.Attributes["type"].Value));
					}
				}
				System.Resources.ResourceManager resourceManager = fileResourceManager;
				if (item.Attributes["stringResourceManagerType"] != null)
				{
					resourceManager = new System.Resources.ResourceManager(System.Type.GetType(item.Attributes["stringResourceManagerType"].Value));
				}
				// Unlike classes, a group cannot fall back to a name-less descriptor. With no
				// package-level or group-level manager, the whole Read fails here.
				if (resourceManager == null)
				{
					throw new System.ArgumentException("No ResourceManager found for this class in this package!");
				}
				string name = ((item.Attributes["name"] != null) ? item.Attributes["name"].Value : null);
				string image = ((item.Attributes["image"] != null) ? item.Attributes["image"].Value : null);
				ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.GroupDescriptor value3 = new ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.GroupDescriptor(valueOrDefault, value2, resourceManager, name, image, list);
				dictionary.Add(value, value3);
			}
			return dictionary;
		}
		return new System.Collections.Generic.Dictionary<string, ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.GroupDescriptor>(0);
	}

	/// <summary>
	/// Attaches children lists to already-read classes and groups. Each children element selected
	/// here is looked up by its own "type" attribute, and every nested children element inside it
	/// is converted and stored under the view it names.
	/// </summary>
	private static void ReadChildrenDefinitions(System.Xml.XmlDocument document, System.Xml.XmlNamespaceManager xnsm, System.Collections.Generic.Dictionary<string, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView> viewsByName, System.Collections.Generic.Dictionary<string, ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.ClassDescriptor> classes, System.Collections.Generic.Dictionary<string, ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.GroupDescriptor> groups)
	{
		ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView view;
		System.Xml.XmlNodeList xmlNodeList = document.SelectNodes("default:package/default:classes/default:class/default:children", xnsm);
		if (xmlNodeList != null)
		{
			foreach (System.Xml.XmlNode item in xmlNodeList)
			{
				// The indexer throws KeyNotFoundException if the type was never registered as a
				// class.
				ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.ClassDescriptor classDescriptor = classes[item.Attributes["type"].Value];
				System.Xml.XmlNodeList xmlNodeList2 = item.SelectNodes("default:children", xnsm);
				if (xmlNodeList2 == null)
				{
					continue;
				}
				foreach (object item2 in xmlNodeList2)
				{
					ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.HierarchicalChildDescriptor[] children = GetChildren(item2 as System.Xml.XmlNode, xnsm, viewsByName, classes, groups, out view);
					// A later children element for the same view is passed to SetChildren again;
					// what happens to the earlier list is up to ClassDescriptor.
					classDescriptor.SetChildren(view, children);
				}
			}
		}
		// Groups are handled after classes, in the same way.
		System.Xml.XmlNodeList xmlNodeList3 = document.SelectNodes("default:package/default:groups/default:group/default:children", xnsm);
		if (xmlNodeList3 == null)
		{
			return;
		}
		foreach (System.Xml.XmlNode item3 in xmlNodeList3)
		{
			// The indexer throws KeyNotFoundException if the type was never registered as a group.
			ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.GroupDescriptor groupDescriptor = groups[item3.Attributes["type"].Value];
			System.Xml.XmlNodeList xmlNodeList4 = item3.SelectNodes("default:children", xnsm);
			if (xmlNodeList4 == null)
			{
				continue;
			}
			foreach (object item4 in xmlNodeList4)
			{
				ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.HierarchicalChildDescriptor[] children2 = GetChildren(item4 as System.Xml.XmlNode, xnsm, viewsByName, classes, groups, out view);
				groupDescriptor.SetChildren(view, children2);
			}
		}
	}

	/// <summary>
	/// Visits each property set under package/customization with the package-level resource
	/// manager.
	/// </summary>
	private static void ReadPropertySets(System.Xml.XmlDocument document, System.Xml.XmlNamespaceManager xnsm, System.Collections.Generic.Dictionary<string, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView> viewsByName, System.Collections.Generic.Dictionary<string, ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.ClassDescriptor> classes, System.Resources.ResourceManager fileResourceManager)
	{
		System.Xml.XmlNodeList xmlNodeList = document.SelectNodes("default:package/default:customization/default:propertySet", xnsm);
		if (xmlNodeList != null)
		{
			foreach (object item in xmlNodeList)
			{
				InitializePropertySetDescriptor(item as System.Xml.XmlNode, xnsm, viewsByName, classes, fileResourceManager);
			}
		}
	}

	/// <summary>
	/// Resolves a property set's parent class, first from this package and then from all
	/// descriptors known to DescriptorProvider, along with its view and types.
	/// </summary>
	private static void InitializePropertySetDescriptor(System.Xml.XmlNode propertySetNode, System.Xml.XmlNamespaceManager xnsm, System.Collections.Generic.Dictionary<string, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView> viewsByName, System.Collections.Generic.Dictionary<string, ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.ClassDescriptor> classes, System.Resources.ResourceManager fileResourceManager)
	{
		ParentTypeMatcher parentTypeMatcher = new ParentTypeMatcher();
		parentTypeMatcher.parentNode = propertySetNode.SelectSingleNode("default:parent", xnsm);
		// A property set without a parent element is skipped entirely.
		if (parentTypeMatcher.parentNode == null)
		{
			return;
		}
		if (!classes.TryGetValue(parentTypeMatcher.parentNode.Attributes["type"].Value, out var value))
		{
			// SingleOrDefault gives null when nothing matches and throws InvalidOperationException
			// when several descriptors share the same short type name.
			value = ch.AlraBex.Lantaria.Client.Configurator.Common.Services.DescriptorProvider.AllClassDescriptors.Where(parentTypeMatcher.Matches).SingleOrDefault();
		}
		// The indexer throws KeyNotFoundException when the parent names a configuration this
		// package does not declare.
		_ = viewsByName[parentTypeMatcher.parentNode.Attributes["configuration"].Value];
		System.Xml.XmlNode xmlNode = propertySetNode.SelectSingleNode("default:instanceEvaluation", xnsm);
		if (xmlNode != null)
		{
			System.Type.GetType(xmlNode.Attributes["type"].Value);
		}
		System.Type.GetType(propertySetNode.Attributes["type"].Value);
		if (propertySetNode.Attributes["image"] != null)
		{
			_ = propertySetNode.Attributes["image"].Value;
		}
	}

	/// <summary>
	/// Converts one children element into child descriptors for the view it names. All groups are
	/// listed first, then all classes, each in document order, and the view is returned through the
	/// out parameter.
	/// </summary>
	private static ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.HierarchicalChildDescriptor[] GetChildren(System.Xml.XmlNode childrenNode, System.Xml.XmlNamespaceManager xnsm, System.Collections.Generic.Dictionary<string, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView> viewsByName, System.Collections.Generic.Dictionary<string, ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.ClassDescriptor> classes, System.Collections.Generic.Dictionary<string, ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.GroupDescriptor> groups, out ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView view)
	{
		System.Collections.Generic.List<ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.HierarchicalChildDescriptor> list = new System.Collections.Generic.List<ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.HierarchicalChildDescriptor>();
		// The view must have been declared by the package, or the indexer throws
		// KeyNotFoundException.
		view = viewsByName[childrenNode.Attributes["configuration"].Value];
		System.Xml.XmlNodeList xmlNodeList = childrenNode.SelectNodes("default:group", xnsm);
		if (xmlNodeList != null)
		{
			foreach (object item in xmlNodeList)
			{
				string value = (item as System.Xml.XmlNode).Attributes["type"].Value;
				// Group children are always non-static and allowed under a dynamic structure; a
				// group element has no attributes to change this.
				list.Add(new ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.HierarchicalChildDescriptor(groups[value], view, false, true));
			}
		}
		System.Xml.XmlNodeList xmlNodeList2 = childrenNode.SelectNodes("default:class", xnsm);
		if (xmlNodeList2 != null)
		{
			foreach (System.Xml.XmlNode item2 in xmlNodeList2)
			{
				string value2 = item2.Attributes["type"].Value;
				// Class children default to non-static and allowed under a dynamic structure, and
				// either can be overridden per element.
				bool isStatic = false;
				System.Xml.XmlAttribute xmlAttribute = item2.Attributes["isStatic"];
				if (xmlAttribute != null)
				{
					isStatic = System.Xml.XmlConvert.ToBoolean(xmlAttribute.Value);
				}
				bool isAllowedUnderDynamicStructure = true;
				System.Xml.XmlAttribute xmlAttribute2 = item2.Attributes["isAllowedUnderDynamicStructure"];
				if (xmlAttribute2 != null)
				{
					isAllowedUnderDynamicStructure = System.Xml.XmlConvert.ToBoolean(xmlAttribute2.Value);
				}
				// The indexer throws KeyNotFoundException if the child names a class that is not
				// registered in this package.
				list.Add(new ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.HierarchicalChildDescriptor(classes[value2], view, isStatic, isAllowedUnderDynamicStructure));
			}
		}
		return list.ToArray();
	}

	/// <summary>
	/// For each viewDefinition it resolves every node, with its parents, into a per-view cache. It
	/// then keeps only the root nodes for that view.
	/// </summary>
	private static System.Collections.Generic.Dictionary<ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView, ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.MultiEditNodeDescriptor[]> GetMultiEditNodeDefinitions(System.Xml.XmlDocument document, System.Xml.XmlNamespaceManager xnsm, System.Resources.ResourceManager fileResourceManager, System.Collections.Generic.Dictionary<string, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView> viewsByName)
	{
		System.Xml.XmlNodeList xmlNodeList = document.SelectNodes("default:package/default:propertyGridMultiEdit/default:viewDefinition", xnsm);
		if (xmlNodeList != null)
		{
			System.Collections.Generic.Dictionary<ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView, ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.MultiEditNodeDescriptor[]> dictionary = new System.Collections.Generic.Dictionary<ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView, ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.MultiEditNodeDescriptor[]>();
			foreach (System.Xml.XmlNode item in xmlNodeList)
			{
				// The view is looked up by name, and Add throws if two viewDefinitions name the
				// same configuration.
				ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView value = viewsByName[item.Attributes["configuration"].Value];
				System.Resources.ResourceManager resourceManager = fileResourceManager;
				if (item.Attributes["stringResourceManagerType"] != null)
				{
					resourceManager = new System.Resources.ResourceManager(System.Type.GetType(item.Attributes["stringResourceManagerType"].Value));
				}
				// This per-view cache is shared with the recursive resolver, so a node reached
				// earlier as another node's parent is not built again.
				System.Collections.Generic.Dictionary<string, ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.MultiEditNodeDescriptor> readMultiEditNodes = new System.Collections.Generic.Dictionary<string, ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.MultiEditNodeDescriptor>();
				System.Xml.XmlNodeList xmlNodeList2 = item.SelectNodes("default:node", xnsm);
				if (xmlNodeList2 != null)
				{
					foreach (object item2 in xmlNodeList2)
					{
						string value2 = (item2 as System.Xml.XmlNode).Attributes["systemName"].Value;
						// This skips nodes that were already built as a parent of an earlier node,
						// as well as nodes whose systemName repeats.
						if (!readMultiEditNodes.ContainsKey(value2))
						{
							GetMultiEditNodeDescription(item, value2, value, xnsm, resourceManager, readMultiEditNodes);
						}
					}
				}
				// Only nodes whose Parent is null are kept. For example, with nodes A and B where
				// B names A as parent, the array holds just A.
				dictionary.Add(value, readMultiEditNodes.Values.Where((ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.MultiEditNodeDescriptor nd) => nd.Parent == null).ToArray());
			}
			return dictionary;
		}
		return new System.Collections.Generic.Dictionary<ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView, ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.MultiEditNodeDescriptor[]>(0);
	}

	/// <summary>
	/// Builds one multi-edit node by systemName under the given viewDefinition. A parent named by a
	/// parent element is resolved first, through the cache or by recursion, so the parent always
	/// exists before its child.
	/// </summary>
	private static ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.MultiEditNodeDescriptor GetMultiEditNodeDescription(System.Xml.XmlNode xmlParentNode, string systemName, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView view, System.Xml.XmlNamespaceManager xnsm, System.Resources.ResourceManager viewResourceManager, System.Collections.Generic.Dictionary<string, ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.MultiEditNodeDescriptor> readMultiEditNodes)
	{
		// The systemName is placed inside a double-quoted XPath literal; only the first node with
		// that name is used.
		System.Xml.XmlNode xmlNode = xmlParentNode.SelectSingleNode($"default:node[@systemName=\"{systemName}\"]", xnsm);
		if (xmlNode != null)
		{
			string value = xmlNode.Attributes["nameOrResourceKey"].Value;
			string text = null;
			if (xmlNode.Attributes["imageResourceKey"] != null)
			{
				text = xmlNode.Attributes["imageResourceKey"].Value;
			}
			int num = 0;
			if (xmlNode.Attributes["order"] != null)
			{
				num = System.Xml.XmlConvert.ToInt32(xmlNode.Attributes["order"].Value);
			}
			// The node's resource manager overrides the view's for this node and its content
			// properties. The recursive parent lookup below, however, starts again from the view's
			// manager.
			System.Resources.ResourceManager resourceManager = viewResourceManager;
			if (xmlNode.Attributes["stringResourceManagerType"] != null)
			{
				resourceManager = new System.Resources.ResourceManager(System.Type.GetType(xmlNode.Attributes["stringResourceManagerType"].Value));
			}
			System.Collections.Generic.List<ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.MultiEditNodeContentDescriptor> list = new System.Collections.Generic.List<ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.MultiEditNodeContentDescriptor>();
			System.Xml.XmlNodeList xmlNodeList = xmlNode.SelectNodes("default:content", xnsm);
			if (xmlNodeList != null)
			{
				foreach (System.Xml.XmlNode item in xmlNodeList)
				{
					// Type.GetType gives null for an unresolved name, and that null is passed on
					// to the where-clause and property readers.
					System.Type type = System.Type.GetType(item.Attributes["type"].Value);
					bool showStatic = true;
					if (item.Attributes["showStatic"] != null)
					{
						showStatic = System.Xml.XmlConvert.ToBoolean(item.Attributes["showStatic"].Value);
					}
					ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.MultiEditNodeContentWhereClauseDescriptor condition = null;
					System.Xml.XmlNode xmlNode2 = item.SelectSingleNode("default:whereClause", xnsm);
					if (xmlNode2 != null)
					{
						string rawIdentifierClauseAlias = xmlNode2.Attributes["rawIdentifierClauseAlias"].Value;
						System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
						System.Xml.XmlNodeList xmlNodeList2 = xmlNode2.SelectNodes("default:clauseParameter", xnsm);
						if (xmlNodeList2 != null)
						{
							foreach (System.Xml.XmlNode item2 in xmlNodeList2)
							{
								// Add throws ArgumentException if two clause parameters share a
								// systemName.
								dictionary.Add(item2.Attributes["systemName"].Value, item2.Attributes["value"].Value);
							}
						}
						condition = ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.MultiEditNodeContentWhereClauseDescriptor.Build(type, rawIdentifierClauseAlias, dictionary);
					}
					System.Collections.Generic.List<ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.MultiEditPropertyDescriptorSource> sources = ReadMultiEditProperties(item.SelectSingleNode("default:properties", xnsm), type, xnsm, resourceManager);
					list.Add(new ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.MultiEditNodeContentDescriptor(type, showStatic, condition, sources));
				}
			}
			ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.MultiEditNodeDescriptor multiEditNodeDescriptor = null;
			System.Xml.XmlNode xmlNode3 = xmlNode.SelectSingleNode("default:parent", xnsm);
			// A parent element without a systemName attribute is treated as no parent, which makes
			// this node a root.
			if (xmlNode3 != null && xmlNode3.Attributes["systemName"] != null)
			{
				string value2 = xmlNode3.Attributes["systemName"].Value;
				// When the parent is not cached yet, it is built recursively from the same
				// viewDefinition. It therefore does not matter whether the parent appears before
				// or after its child in the document.
				multiEditNodeDescriptor = ((!readMultiEditNodes.ContainsKey(value2)) ? GetMultiEditNodeDescription(xmlParentNode, value2, view, xnsm, viewResourceManager, readMultiEditNodes) : readMultiEditNodes[value2]);
			}
			ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.MultiEditNodeDescriptor multiEditNodeDescriptor2 = new ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.MultiEditNodeDescriptor(systemName, view, multiEditNodeDescriptor, num, resourceManager, value, text, list);
			// The node may already be cached if it was reached as a parent earlier in this call
			// chain. In that case the cached instance is kept and the freshly built one is
			// returned without being stored.
			if (!readMultiEditNodes.ContainsKey(systemName))
			{
				readMultiEditNodes.Add(systemName, multiEditNodeDescriptor2);
			}
			return multiEditNodeDescriptor2;
		}
		// This is reached when a parent element names a systemName with no matching node under the
		// same viewDefinition.
		throw new System.Collections.Generic.KeyNotFoundException();
	}

	/// <summary>
	/// Converts a properties element into descriptor sources in a fixed sequence: all property
	/// entries, then advancedProperty entries, then category entries. An empty list is returned
	/// when the element is null.
	/// </summary>
	private static System.Collections.Generic.List<ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.MultiEditPropertyDescriptorSource> ReadMultiEditProperties(System.Xml.XmlNode propertiesNode, System.Type classType, System.Xml.XmlNamespaceManager xnsm, System.Resources.ResourceManager classResourceManager)
	{
		System.Collections.Generic.List<ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.MultiEditPropertyDescriptorSource> list = new System.Collections.Generic.List<ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.MultiEditPropertyDescriptorSource>();
		if (propertiesNode != null)
		{
			// Properties inherit the caller's resource manager unless this element names its own.
			System.Resources.ResourceManager resourceManager = classResourceManager;
			if (propertiesNode.Attributes["stringResourceManagerType"] != null)
			{
				resourceManager = new System.Resources.ResourceManager(System.Type.GetType(propertiesNode.Attributes["stringResourceManagerType"].Value));
			}
			System.Xml.XmlNodeList xmlNodeList = propertiesNode.SelectNodes("default:property", xnsm);
			if (xmlNodeList != null)
			{
				foreach (System.Xml.XmlNode item in xmlNodeList)
				{
					string value = item.Attributes["propertyName"].Value;
					string value2 = item.Attributes["nameOrResourceKey"].Value;
					// A property is editable unless readOnly is given and set to true.
					bool value3 = false;
					if (item.Attributes["readOnly"] != null)
					{
						value3 = System.Xml.XmlConvert.ToBoolean(item.Attributes["readOnly"].Value);
					}
					System.Xml.XmlAttribute xmlAttribute;
					ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole[] allowRoles;
					// The role list is parsed case-insensitively. "Any" expands to Any plus Admin,
					// and "Admin" gives Admin alone. Any other parsed role throws
					// ArgumentException, while a missing, empty or unparseable value gives an
					// empty array.
					if ((xmlAttribute = item.Attributes["allowRoles"]) != null && !string.IsNullOrEmpty(xmlAttribute.Value) && System.Enum.TryParse<ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole>(xmlAttribute.Value, ignoreCase: true, out var result))
					{
						allowRoles = result switch
						{
							ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Any => new ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole[2]
							{
								ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Any,
								ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Admin
							}, 
							ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Admin => new ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole[1] { ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Admin }, 
							_ => throw new System.ArgumentException("Attribute \"allowRoles\" has illegal value."), 
						};
					}
					else
					{
						allowRoles = new ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole[0];
					}
					bool isBrowsable = true;
					if (item.Attributes["isBrowsable"] != null)
					{
						isBrowsable = System.Xml.XmlConvert.ToBoolean(item.Attributes["isBrowsable"].Value);
					}
					// Unlike categories, plain properties default to browsable and fixed width,
					// and to order 0.
					bool hasFixedWidth = true;
					if (item.Attributes["hasFixedWidth"] != null)
					{
						hasFixedWidth = System.Xml.XmlConvert.ToBoolean(item.Attributes["hasFixedWidth"].Value);
					}
					int order = 0;
					if (item.Attributes["order"] != null)
					{
						order = System.Xml.XmlConvert.ToInt32(item.Attributes["order"].Value);
					}
					string description = null;
					if (item.Attributes["descriptionResourceKey"] != null)
					{
						description = item.Attributes["descriptionResourceKey"].Value;
					}
					System.Type editor = null;
					if (item.Attributes["editorType"] != null)
					{
						// Editor, converter and drawer types are each null when the attribute is
						// absent or the type cannot be loaded.
						editor = System.Type.GetType(item.Attributes["editorType"].Value);
					}
					System.Type converter = null;
					if (item.Attributes["converterType"] != null)
					{
						converter = System.Type.GetType(item.Attributes["converterType"].Value);
					}
					System.Type customDrawer = null;
					if (item.Attributes["customDrawerType"] != null)
					{
						customDrawer = System.Type.GetType(item.Attributes["customDrawerType"].Value);
					}
					list.Add(new ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.MultiEditPropertyDescriptorSource(value, value2, value3, allowRoles, isBrowsable, hasFixedWidth, order, classType, description, resourceManager, editor, converter, customDrawer));
				}
			}
			System.Xml.XmlNodeList xmlNodeList2 = propertiesNode.SelectNodes("default:advancedProperty", xnsm);
			if (xmlNodeList2 != null)
			{
				foreach (object item2 in xmlNodeList2)
				{
					string value4 = (item2 as System.Xml.XmlNode).Attributes["propertyName"].Value;
					// An advanced property carries only its property name and uses the
					// single-argument constructor.
					list.Add(new ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.MultiEditPropertyDescriptorSource(value4));
				}
			}
			System.Xml.XmlNodeList xmlNodeList3 = propertiesNode.SelectNodes("default:category", xnsm);
			if (xmlNodeList3 != null)
			{
				foreach (System.Xml.XmlNode item3 in xmlNodeList3)
				{
					string value5 = item3.Attributes["propertyName"].Value;
					// Category settings stay null when absent, so they are not forced to defaults
					// the way plain properties are.
					bool? isBrowsable2 = null;
					if (item3.Attributes["isBrowsable"] != null)
					{
						isBrowsable2 = System.Xml.XmlConvert.ToBoolean(item3.Attributes["isBrowsable"].Value);
					}
					bool? hasFixedWidth2 = null;
					if (item3.Attributes["hasFixedWidth"] != null)
					{
						hasFixedWidth2 = System.Xml.XmlConvert.ToBoolean(item3.Attributes["hasFixedWidth"].Value);
					}
					int? order2 = null;
					if (item3.Attributes["order"] != null)
					{
						order2 = System.Xml.XmlConvert.ToInt32(item3.Attributes["order"].Value);
					}
					list.Add(new ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription.MultiEditPropertyDescriptorSource(value5, isBrowsable2, hasFixedWidth2, order2));
				}
			}
		}
		return list;
	}

	/// <summary>
	/// Finds a static member, public or not, by declaringType and name. It returns the first match
	/// cast to T, or null when the type is unresolved, no member matches, or the first match is not
	/// a T.
	/// </summary>
	private static T ReadStaticMemberInfo<T>(System.Xml.XmlElement element) where T : System.Reflection.MemberInfo
	{
		System.Type type = System.Type.GetType(element.Attributes["declaringType"].Value);
		if (type != null)
		{
			// With overloaded methods, whichever overload GetMember lists first is taken.
			return type.GetMember(element.Attributes["name"].Value, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).FirstOrDefault() as T;
		}
		return null;
	}
}
