/*
 * Presents one configuration object and its hierarchical descriptor as a node in the configurator
 * tree. Its name, icon, type name, sort order and copy, paste and delete rights depend on whether
 * the descriptor is a class descriptor or a group descriptor. The node keeps its own parent
 * reference and child list, which must be kept in step with the configuration object's children.
 * New children come from context-menu commands built from the descriptor's addable types, from
 * clipboard paste or from HandleNewChild, and each of these adds the object to the configuration
 * node before building its tree node. Machinery views get extra commands to attach and detach
 * point objects, and every instance registers itself with the tree factory when constructed.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services.ConfigurationNodeDependency;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Forms;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Binder = ch.AlraBex.Lantaria.Controls.Binding.Binder;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes
{
	using Resources = ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources;
	internal class HierarchicalTreeNode : TreeNodes.HierarchicalTreeNode
	{
		/// <summary>
		/// Set only through SetParent and returned by GetParent, which casts it to the requested
		/// type.
		/// </summary>
		private TreeNodes.HierarchicalTreeNode _parent;
		private IConfigurationNode _object;
		private IHierarchicalDescriptor _descriptor;
		/// <summary>
		/// Created lazily on the first GetGraphNode call and reused after that.
		/// </summary>
		private GraphNode _graphNode;

		/// <summary>
		/// Tree children in insertion order, kept apart from the configuration object's own
		/// children, so callers that add or remove must update both.
		/// </summary>
		private readonly List<TreeNodes.HierarchicalTreeNode> _children = new List<TreeNodes.HierarchicalTreeNode>();

		/// <summary>
		/// True only for class descriptors; decides whether Name reads the object through
		/// reflection and which branch BindName and UnbindName take.
		/// </summary>
		private readonly bool _isNameBindable;

		/// <summary>
		/// Fixed group text, set only for group descriptors and null otherwise.
		/// </summary>
		private readonly string _unbindedName;

		private readonly Logger _logger = LoggerProvider.GetLogger("ConfiguratorCommon");

		private readonly IConfiguratorTreeFactory _configuratorTreeFactory;

		public HierarchicalTreeNode(IHierarchicalDescriptor descriptor, ConfigurationView view,
			IConfigurationNode obj, IConfiguratorTreeFactory factory) :
			base(view)
		{
			_descriptor = descriptor;
			_object = obj;
			// Only class and group descriptors are accepted; any other type throws before the node
			// subscribes to changes or registers with the factory.
			switch(_descriptor.Type)
			{
				case DescriptorType.ClassDescriptor:
					_isNameBindable = true;
					break;
				case DescriptorType.GroupDescriptor:
					_isNameBindable = false;
					_unbindedName = ((GroupDescriptor) _descriptor).Text;
					break;
				default:
					throw new NotSupportedException();
			}

			SubscribeToDisabledChanged();

			_configuratorTreeFactory = factory;
			// Registration comes last, so a constructor that throws leaves no registered node
			// behind.
			_configuratorTreeFactory.RegisterHierarchicalNode(this);
		}

		public override string Name
		{
			get
			{
				string name;
				if(_isNameBindable)
				{
					// The property name depends on the view: machinery point objects are named by
					// their point property (see GetNamePropertyName).
					PropertyInfo nameProperty = ((ClassDescriptor) _descriptor).Type.GetPropertyInfo(GetNamePropertyName());
					if(nameProperty == null)
					{
						// If an "IName" interface is not found, use default Name property
						// of IConfigurationNode.
						name = _object.Name;
					}
					else
					{
						// A non-string property value becomes null through the cast and falls
						// through to the placeholder below.
						name = nameProperty.GetValue(_object, null) as string;
					}
				}
				else
				{
					name = _unbindedName;
				}

				// Null or empty names, for example a group whose text is empty, are shown as the
				// resource placeholder instead.
				if(!string.IsNullOrEmpty(name))
				{
					return name;
				}

				return Resources.Str_NoName;
			}
		}

		public override string TypeName
		{
			get
			{
				// Returns the base type name when the descriptor is a group or there is no object.
				var nodeType = GetConfigurationNodeType();
				if(nodeType != null)
				{
					return nodeType.Name;
				}

				return base.TypeName;
			}
		}

		public override Image Icon
		{
			get
			{
				Image icon = null;
				try
				{
					// The icon follows the object's activation state, so the same node can show
					// different images as it is activated or deactivated.
					switch(_descriptor.Type)
					{
						case DescriptorType.ClassDescriptor:
							ConfigurationNodeType nodeType = GetConfigurationNodeType();
							if(nodeType != null)
							{
								icon = nodeType.GetIcon(_object.ActivationState);
							}

							break;
						case DescriptorType.GroupDescriptor:
							icon = ((GroupDescriptor) _descriptor).GetIcon(_object.ActivationState);
							break;
					}

					return icon;
				}
				catch(NullReferenceException e)
				{
					// A null reference on the way, for instance after Dispose has cleared the
					// descriptor, is logged and shows as no icon.
					_logger.Error(e);
					return null;
				}
			}
		}

		public IHierarchicalDescriptor Descriptor
		{
			get { return _descriptor; }
		}

		public override bool IsVisibleInGallery
		{
			get { return _descriptor != null && _descriptor.IsVisibleInGallery; }
		}

		public override bool IsMainNode
		{
			get { return _descriptor != null && _descriptor.Type == DescriptorType.ClassDescriptor; }
		}

		public override int SortIndex
		{
			get
			{
				// Groups take their order from the descriptor and class nodes from their object's
				// type; anything else defers to the base class.
				if(_descriptor.Type == DescriptorType.GroupDescriptor)
				{
					return ((GroupDescriptor) _descriptor).SortIndex;
				}
				if(_object != null && _descriptor.Type == DescriptorType.ClassDescriptor)
				{
					return _object.Type.SortIndex;
				}

				return base.SortIndex;
			}
		}

		public override bool CanCopy
		{
			get
			{
				switch(_descriptor.Type)
				{
					case DescriptorType.ClassDescriptor:
						return ((ClassDescriptor) _descriptor).AllowCopy;
					case DescriptorType.GroupDescriptor:
						return false;
					default:
						return false;
				}
			}
		}

		public override bool CanPaste
		{
			get
			{
				// Paste is offered when the clipboard holds data registered under the full name of
				// any type the descriptor can add in the current view.
				var dataObject = Clipboard.GetDataObject();
				if(dataObject != null)
				{
					IEnumerable<Type> allowedTypes =
						_descriptor.GetAddableTypes(View).Select(d => d.Type);
					foreach(var type in allowedTypes)
					{
						DataFormats.Format format = DataFormats.GetFormat(type.FullName);
						if(dataObject.GetDataPresent(format.Name))
						{
							return true;
						}
					}
				}

				return false;
			}
		}

		public override bool CanDelete
		{
			get
			{
				switch(_descriptor.Type)
				{
					case DescriptorType.ClassDescriptor:
						return ((ClassDescriptor) _descriptor).AllowDelete;
					case DescriptorType.GroupDescriptor:
						return false;
					default:
						return false;
				}
			}
		}

		public override string DocumentTypeKey
		{
			get
			{
				if(_descriptor != null)
				{
					// Joins pane type full names with "|": panes A.X and A.Y give "A.X|A.Y", so
					// nodes with the same pane set share one key.
					return string.Join("|", _descriptor.PaneTypes.Select(t => t.FullName).ToArray());
				}

				return null;
			}
		}

		public override void BindName(IBindable control)
		{
			if(_isNameBindable)
			{
				var icd = _descriptor as ClassDescriptor;
				// Interface descriptors bind the node's own name property, passing the property's
				// declaring type; other class descriptors use the binder's view-dependent name
				// binding.
				if(icd != null && icd.Type.IsInterface)
				{
					// Bind the node directly and not its attached config object.
					// E.g. when binding a LeqSensorInputChannel, that is encapsulated
					// in a LeqMeasurement node, bind the node directly.
					var namePropertyName = GetNamePropertyName();
					PropertyInfo nameProperty = icd.Type.GetPropertyInfo(namePropertyName);
					if(nameProperty != null)
					{
						Binder.Bind(_object, namePropertyName, nameProperty.DeclaringType, control);
					}
					else
					{
						// An interface descriptor without the expected name property cannot be
						// bound, so this fails instead of silently skipping.
						throw new InvalidOperationException("Config object must implement " + namePropertyName +
						                                    ".");
					}
				}
				else
				{
					Binder.BindName(_object, control, View);
				}
			}
			else
			{
				// If descriptor does not provide an IName implementation,
				// bind default (IConfigurationNode) implementation.
				base.BindName(control);
			}
		}

		public override void UnbindName(IBindable control)
		{
			if(_isNameBindable)
			{
				var icd = _descriptor as ClassDescriptor;
				// Must take the same branch as BindName so that the binding made there is the one
				// removed.
				if(icd != null && icd.Type.IsInterface)
				{
					// Bind the node directly and not its attached config object.
					// E.g. when binding a LeqSensorInputChannel, that is encapsulated
					// in a LeqMeasurement node, bind the node directly.
					var namePropertyName = GetNamePropertyName();
					PropertyInfo nameProperty = icd.Type.GetPropertyInfo(namePropertyName);
					if(nameProperty != null)
					{
						Binder.Unbind(_object, namePropertyName, nameProperty.DeclaringType, control);
					}
					else
					{
						throw new InvalidOperationException("Config object must implement " + namePropertyName +
						                                    ".");
					}
				}
				else
				{
					Binder.UnbindName(_object, control, View);
				}
			}
			else
			{
				// If descriptor does not provide an IName implementation,
				// bind default (IConfigurationNode) implementation.
				base.UnbindName(control);
			}
		}

		public override void Dispose()
		{
			base.Dispose();
			// After this, IsVisibleInGallery, IsMainNode and DocumentTypeKey still answer because
			// they check for a null descriptor, and Icon catches the resulting exception.
			_object = null;
			_descriptor = null;
		}

		public override void Copy()
		{
			// Only class-descriptor nodes can be copied. The object's clone goes to the clipboard,
			// and a clone that is not an IConfigurationNode is logged and not copied.
			if(_descriptor.Type != DescriptorType.ClassDescriptor)
			{
				throw new NotSupportedException();
			}

			if(_object != null)
			{
				var copy = _object.Clone() as IConfigurationNode;
				if(copy == null)
				{
					_logger.Error("Clone of IConfigurationNode must implement IConfigurationNode itself. Cannot copy the item.");
					return;
				}
				ConfigurationClipboardHelper.CopyConfigurationNodeToClipboard(copy);
			}
		}

		public override bool Paste()
		{
			var dataObject = Clipboard.GetDataObject();
			if(dataObject != null)
			{
				IEnumerable<Type> allowedTypes =
					_descriptor.GetAddableTypes(View).Select(d => d.Type);
				// The first addable type with matching clipboard content wins, and the remaining
				// types are not tried.
				foreach(var type in allowedTypes)
				{
					IConfigurationNode node;
					if(ConfigurationClipboardHelper.TryGetConfigurationNodeFromClipboard(type.FullName, out node, out var unresolvedReferences))
					{
						// Unresolved references go to the handler manager, and IDs are renewed
						// before the node joins this parent.
						unresolvedReferences.ForEach(UnresolvedReferenceHandler.UnresolvedReferenceHandlerManager.HandleUnresolvedReference);
                        node.RenewIds();
						// The suffix is added once: a node named "Pump (copy)" is pasted under
						// that same name, not "Pump (copy) (copy)".
						if(node.Name.IndexOf(" (copy)", StringComparison.Ordinal) == -1)
						{
							node.Name += " (copy)";
						}
						AddChildObject(node, mustActivate: true);
						return true;
					}
				}
			}

			return false;
		}

		public override ConfiguratorDocumentClientControl CreateDocumentClient()
		{
			try
			{
				// One pane is made per descriptor pane type through its parameterless constructor
				// and given this node; with no pane types the result is null.
				if(_descriptor.PaneTypes.Length > 0)
				{
					var panes = new ParameterBasePane[_descriptor.PaneTypes.Length];

					for(var i = 0; i < _descriptor.PaneTypes.Length; i++)
					{
						panes[i] = (ParameterBasePane) Activator.CreateInstance(_descriptor.PaneTypes[i]);
						panes[i].Node = this;
						foreach(var child in panes[i].Controls)
						{
							// Only the pane's direct child controls are registered for enter
							// focus.
							Helper.RegisterEnterFocus((Control) child);
						}
					}

					var container = new HierarchicalPaneContainer(panes);

					// Change notification is registered once the container has been built around
					// all panes.
					foreach(var pane in panes)
					{
						Helper.RegisterChangeNotification(pane);
					}

					return container;
				}
				else
				{
					return null;
				}
			}
			catch(Win32Exception exc)
			{
				_logger.Error(exc);
				LantariaMessageBox.ShowError(exc.Message);
			}
			catch(TargetInvocationException exc)
			{
				_logger.Error(exc);
				LantariaMessageBox.ShowError(exc.Message);
			}
			catch(Exception exc)
			{
				_logger.Error(exc);
				LantariaMessageBox.ShowUnhandledError(exc);
			}

			return null;
		}

		public override ConfiguratorTreeNode AddChildObjectNode(IConfigurationNode childObject)
		{
			// Builds the child's subtree with this node's descriptor, links it as a child and
			// marks changes. It does not touch the configuration object, so callers add the object
			// there first.
			if(!(ConfiguratorTreeFactory.BuildHierarchicalTree(childObject, View, _descriptor) is
				 TreeNodes.HierarchicalTreeNode child))
			{
				throw new NotSupportedException();
			}

			_children.Add(child);
			child.SetParent(this);
			NotifyChildAdded(child);

			Helper.HasChanges = true;

			return child;
		}

		public void AddChild(TreeNodes.HierarchicalTreeNode childTreeNode)
		{
			// Unlike AddChildObjectNode, this sends no child-added notification and leaves the
			// change flag alone.
			_children.Add(childTreeNode);
			childTreeNode.SetParent(this);
		}

		public override void RemoveChildNode(IHierarchicalTreeNode node)
		{
			if(node is TreeNodes.HierarchicalTreeNode hierarchicalNode)
			{
				// Only hierarchical tree nodes are removed; other node kinds are ignored without
				// error.
				_children.Remove(hierarchicalNode);
				hierarchicalNode.SetParent(null);

				NotifyChildRemoved(hierarchicalNode);
			}
		}

		protected override IConfigurationNode GetObject()
		{
			return _object;
		}
		
		protected override NCommandContext[] BuildCustomCommandContexts()
		{
			var list = new List<NCommandContext>();
			// Each applicable addable type becomes a menu entry. '#' in its creation text splits
			// submenus: "Sensors#Leq" gives a "Sensors" submenu holding a clickable "Leq" entry
			// whose Tag carries the type.
			foreach(var childDescriptor in _descriptor.GetAddableTypes(View))
			{
				// Some classes require specific parent node types and cannot be added elsewhere
				if(childDescriptor.IsApplicable == null || childDescriptor.IsApplicable(_object))
				{
					var path = childDescriptor.CreationFromParentText.Split('#');
					IList collection = list;
					for(var i = 0; i < path.Length; i++)
					{
						if(i < path.Length - 1)
						{
							// A real new context
							collection = GetCommandContext(collection, path[i]).Contexts;
						}
						else
						{
							// This is the last (parent) menu item. It represents the "clickable" new context
							var newContext = new NCommandContext();
							newContext.Executed += OnNewObjectCreationExecuted;
							newContext.Properties.Text = path[i];
							newContext.Properties.Tag = childDescriptor.Type;
							collection.Add(newContext);
						}
					}
				}
			}

			// Machinery nodes get an add-point command that starts a new menu group.
			if(_object is MachineryConfigurationNode)
			{
				NCommandContext addPoint = new NCommandContext();
				addPoint.Executed += OnAddPointExecuted;
				addPoint.Properties.Text = Resources.AddPoint_CmdText;
				addPoint.Properties.BeginGroup = true;
				list.Add(addPoint);
			}

			// Point nodes whose descriptor is an interface assignable to IPoint get the command
			// that detaches them from their machinery parent.
			if(_object is IPoint && _descriptor is ClassDescriptor icd && icd.Type.IsInterface 
			                     && typeof(IPoint).IsAssignableFrom(icd.Type))
			{
				NCommandContext addPoint = new NCommandContext();
				addPoint.Executed += OnRemovePointExecuted;
				addPoint.Properties.Text = Resources.RemovePoint_CmdText;
				addPoint.Properties.BeginGroup = true;
				list.Add(addPoint);
			}

			return list.ToArray();
		}

		private static NCommandContext GetCommandContext(IList collection, string text)
		{
			// Matches on exact text and returns the first hit; with no hit a new empty context is
			// appended and returned.
			foreach(NCommandContext item in collection)
			{
				if(item.Properties.Text == text)
				{
					return item;
				}
			}
			var context = new NCommandContext {Properties = {Text = text}};
			collection.Add(context);
			return context;
		}

		protected override T GetParent<T>()
		{
			// The cast goes through object, so an incompatible requested type throws
			// InvalidCastException, and a missing parent gives null.
			return (T) (object) _parent;
		}

		protected internal override void SetParent(TreeNodes.HierarchicalTreeNode parentNode)
		{
			_parent = parentNode;
		}

        protected override IEnumerable<T> GetChildren<T>()
		{
			// The cast is applied lazily as the caller enumerates.
			return _children.Cast<T>();
		}

		protected override TGraphNode GetGraphNode<TGraphNode>()
		{
			if(_graphNode == null)
			{
				_graphNode = new GraphNode(_object);
			}

			return (TGraphNode) (object) _graphNode;
		}

		private TreeNodes.ConfiguratorTreeNode AddChildObject(IConfigurationNode childObject,
			ClassDescriptor.InstanceInitializationHandler initializer = null, bool mustActivate = true)
		{
			// Returns null when either object is missing or the configuration object rejects the
			// child.
			if(_object != null && childObject != null)
			{
				// NOTE: It is important to first add the child to the _object and then add the
				// node to the _children collection, because for some config items the parent has to
				// be known in order to construct tha automatic name of the new child.
				if(_object.AddChild(childObject))
				{
					// The initializer runs after the object accepts the child but before its tree
					// node exists.
					initializer?.Invoke(childObject);

					var node = AddChildObjectNode(childObject);

					if(mustActivate)
					{
						node.ActivateNode();
					}

					return node;
				}
			}

			return null;
		}

		public override void HandleNewChild(IConfigurationNode newNode)
		{
			// invoke initializer
			// set name
			var descriptor = DescriptorProvider.GetClassDescriptor(newNode.GetType());
			var name = descriptor.DefaultObjectName;

			// With default name "Sensor" and siblings "Sensor_1" and "Sensor_3", the new node is
			// named "Sensor_4".
			newNode.Name = $"{name}_{GetNextAutoNumber(this, name)}";

			// It is not yet possible to bind the name here because it is not yet known,
			// what type of control should be used to provide the user with a name editor.
			AddChildObject(newNode, descriptor.CreationFromParentInitializer, false);
		}

		public override void HandleObjectDeleted(IConfigurationRootNode configurationRootNode)
		{
			IConfigurationNode configurationNode = GetObject();
			// The type's deinitializer, if any, gets the root and this node's object before the
			// node is unregistered from the factory.
			DescriptorProvider.GetClassDescriptor(configurationNode.GetType()).RemoveFromParentDeinitializer?.Invoke(configurationRootNode, configurationNode);

			_configuratorTreeFactory.UnregisterHierarchicalNode(this);
		}

		private static int GetNextAutoNumber(IConfiguratorTreeNode parentNode, string objectName)
		{
			// Only children named objectName, '_' and an integer are counted, so "Sensor_2a" and
			// "SensorX_5" are ignored for "Sensor".
			IEnumerable<int> numbers = from IConfiguratorTreeNode child in parentNode.Children
									   where child.Name.IndexOf(objectName + '_', StringComparison.Ordinal) == 0 &&
											int.TryParse(child.Name.Substring(objectName.Length + 1), out _)
									   select int.Parse(child.Name.Substring(objectName.Length + 1));

			// With no numbered sibling the count starts at 1; otherwise one past the highest,
			// leaving gaps unfilled.
			return numbers.Any() ? numbers.Max() + 1 : 1;
		}

		private string GetNamePropertyName()
		{
			// In the machinery view point objects are named by their point property instead of the
			// general name property.
			if(View.Equals(ConfigurationView.Machinery) && _object is IPoint)
			{
				return NodeProperties.Point; //IPoint
			}

			return NodeProperties.Name; //IName
		}

		private ConfigurationNodeType GetConfigurationNodeType()
		{
			if(_object != null && _descriptor.Type == DescriptorType.ClassDescriptor)
			{
				// A Type property of type ConfigurationNodeType on the descriptor's type takes
				// precedence over the object's own Type.
				PropertyInfo info = ((ClassDescriptor) _descriptor).Type.GetPropertyInfo(NodeProperties.Type,
					typeof(ConfigurationNodeType));
				if(info != null)
				{
					return info.GetValue(_object, null) as ConfigurationNodeType;
				}
				return _object.Type;
			}
			return null;
		}

		private void OnNewObjectCreationExecuted(object sender, CommandContextEventArgs e)
		{
			if(e.Context.Properties.Tag is Type newNodeType)
			{
				// New objects are built with a single IdProvider argument, so each addable type
				// needs such a constructor or Activator throws.
				var newNode = (IConfigurationNode) Activator.CreateInstance(newNodeType,
					new object[1] {new IdProvider()});
				ClassDescriptor newNodeDescriptor = DescriptorProvider.GetClassDescriptor(newNodeType);

				var objName = newNodeDescriptor.DefaultObjectName;
				newNode.Name = $"{objName}_{GetNextAutoNumber(this, objName)}";

				// It is not yet possible to bind the name here because it is not yet known,
				// what type of control should be used to provide the user with a name editor.
				var newTreeNode = AddChildObject(newNode,
					newNodeDescriptor.CreationFromParentInitializer);

				if(newTreeNode != null)
				{
					// The dependency registry hears about the node only when it was actually added
					// to this parent.
					NodeDependencyRegistry.Instance.NotifyNodeCreated(newNode, newTreeNode.View);
				}
			}
		}

		private void OnAddPointExecuted(object sender, CommandContextEventArgs e)
		{
			if(!(_object is MachineryConfigurationNode config))
			{
				throw new InvalidOperationException();
			}

			AddPointDialog form = new AddPointDialog(config);
			if(form.ShowDialog() == DialogResult.OK)
			{
				// All selected points start as candidates; answering No below drops those already
				// attached to a machinery node.
				var pointsToAdd = form.SelectedPoints.ToList();

				var attachedPoints = form.SelectedPoints.Where(p => p.AssociatedMachineryNode != null).ToList();
				if(attachedPoints.Any())
				{
					string pointsStr = string.Empty;
					attachedPoints.ForEach(p => pointsStr += p.PointName + Environment.NewLine);
					// Removes the trailing newline left by the loop above.
					pointsStr = pointsStr.Substring(0, pointsStr.Length - Environment.NewLine.Length);

					if(LantariaMessageBox.ShowQuestionYesNo((IWin32Window)null,
						String.Format(Properties.Resources.Msg_MachineryViewPointsAlreadyAttached, pointsStr)) == DialogResult.No)
					{
						attachedPoints.ForEach(p => pointsToAdd.Remove(p));
					}
				}

				foreach(var treeNode in pointsToAdd)
				{
					if (treeNode == null)
					{
						continue;
					}
					if (treeNode.AssociatedMachineryNode != null)
					{
						// A point already attached elsewhere has its tree node removed from the
						// previous machinery node's tree node and unregistered before it is added
						// here.
						var previousTreeNode =
							ConfiguratorTreeFactory.GetHierarchicalNodes(treeNode.AssociatedMachineryNode, this.View)
								.FirstOrDefault();
						var node =
							ConfiguratorTreeFactory.GetHierarchicalNodes(treeNode, View).FirstOrDefault();
						if (previousTreeNode != null && node != null)
						{
							previousTreeNode.RemoveChildNode(node);
							_configuratorTreeFactory.UnregisterHierarchicalNode(node);
						}
					}
					// A point without a point name takes its node name.
					if(string.IsNullOrEmpty(treeNode.PointName))
					{
						treeNode.PointName = treeNode.Name;
					}
					config.Points.Add(treeNode);
					this.AddChildObjectNode(treeNode);
				}

				// Pulsed once after all points are added so that bindings on Points refresh.
				Binder.Pulse(config, NodeProperties.Points);
			}
		}

		private void OnRemovePointExecuted(object sender, CommandContextEventArgs e)
		{
			if(!(_object is IPoint point))
			{
				throw new InvalidOperationException();
			}
			
			if(!(Parent is IHierarchicalTreeNode parent))
			{
				throw new InvalidOperationException();
			}
			
			if(!(parent.Object is MachineryConfigurationNode machineryNode))
			{
				throw new InvalidOperationException();
			}
			
			// Clears the point name, removes the point from the machinery node, then detaches this
			// tree node, marks changes, unregisters and activates the parent.
			point.PointName = null;
			machineryNode.Points.Remove(point);
			parent.RemoveChildNode(this);

			Helper.HasChanges = true;
			_configuratorTreeFactory.UnregisterHierarchicalNode(this);
			parent.ActivateNode();
		}
	}
}
