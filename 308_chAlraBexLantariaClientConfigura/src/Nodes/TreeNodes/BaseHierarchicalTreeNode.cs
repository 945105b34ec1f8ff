/*
 * Wraps one graph node and its configuration object as a hierarchical tree node with no children
 * and no parent. The name, type name and icon come from the wrapped object. The constructor fixes
 * the pane types, hooks the graph node's ActivationState property so that its changes raise the
 * shared activation-state notification, and registers the node with the factory. Dispose unhooks
 * that handler, and HandleObjectDeleted unregisters the node. Actions supplied by subclasses
 * through BuildActions drive the context menu, CanPaste and Paste. CreateDocumentClient builds one
 * pane per pane type.
 */
using Binder = ch.AlraBex.Lantaria.Controls.Binding.Binder;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.UnresolvedReferenceHandler;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes
{
	using Resources = ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources;
	public abstract class BaseHierarchicalTreeNode<TGraphNode, TObject> : HierarchicalTreeNode where TGraphNode : BaseConfiguratorGraphNode<TObject> where TObject : IConfigurationNode
	{
		private readonly Logger m_Logger = LoggerProvider.GetLogger("ch.AlraBex.Lantaria.Client.Configurator.Common.NodeTree");

		private readonly TGraphNode _graphNode;

		private readonly IConfiguratorTreeFactory _factory;

		/// <summary>
		/// Filled once from the virtual GetPaneTypes during the base constructor, so an override
		/// runs before the subclass constructor body. The same array yields DocumentTypeKey and the
		/// panes made in CreateDocumentClient.
		/// </summary>
		private readonly Type[] _paneTypes;

		/// <summary>
		/// Keeps one adapter per bound control so that UnbindName can dispose it. Dictionary.Add
		/// throws if the same control is bound twice without being unbound in between.
		/// </summary>
		private readonly Dictionary<IBindable, UnchangedValueSimpleBindingAdapter> _obsoleteAdapters = new Dictionary<IBindable, UnchangedValueSimpleBindingAdapter>();

		public override string Name
		{
			get
			{
				// A null or empty object name falls back to the resource placeholder text.
				if (!string.IsNullOrEmpty(_graphNode.ConfigurationObject.Name))
				{
					return _graphNode.ConfigurationObject.Name;
				}
				return Resources.Str_NoName;
			}
		}

		public override string TypeName
		{
			get
			{
				ConfigurationNodeType type = _graphNode.ConfigurationObject.Type;
				// An object without a node type falls back to the base type name.
				if (type == null)
				{
					return base.TypeName;
				}
				return type.Name;
			}
		}

		public override Image Icon
		{
			get
			{
				Image result = null;
				try
				{
					// Main nodes show the type-specific icon for the current activation state,
					// while other nodes get the default icon for that state. An object without a
					// type yields null.
					if (IsMainNode)
					{
						ConfigurationNodeType type = _graphNode.ConfigurationObject.Type;
						if (type != null)
						{
							result = type.GetIcon(_graphNode.ConfigurationObject.ActivationState);
						}
					}
					else
					{
						result = ConfigurationNodeType.GetDefaultIcon(_graphNode.ConfigurationObject.ActivationState);
					}
					return result;
				}
				catch (NullReferenceException ex)
				{
					// A null anywhere in the chain, such as a missing configuration object, is
					// logged at debug level and yields no icon.
					m_Logger.Debug(ex);
					return null;
				}
			}
		}

		/// <summary>
		/// With the default single GridPane the key is just that type's full name. Two pane types
		/// give both full names joined by a comma, in pane order, so nodes with the same pane list
		/// share a key.
		/// </summary>
		public override string DocumentTypeKey => string.Join(",", _paneTypes.Select((Type t) => t.FullName).ToArray());

		public override bool IsVisibleInGallery => true;

		public override bool IsMainNode => true;

		public TGraphNode GraphNode => _graphNode;

		public TObject Object => _graphNode.ConfigurationObject;

		protected virtual bool UseOldNameBinding => false;

		public override bool CanCopy => !IsFixedNode;

		public override bool CanPaste
		{
			get
			{
				var dataObject = Clipboard.GetDataObject();
				if (dataObject != null)
				{
					// Each call rebuilds the actions. The property returns true at the first
					// NewChildTreeNodeAction whose type id names a clipboard format that currently
					// holds data.
					var actions = BuildActions();
					var ids = actions.OfType<NewChildTreeNodeAction>().Select(ba => ba.TypeId.ToString()).ToArray();
					foreach (var id in ids)
					{
						var format = DataFormats.GetFormat(id);
						if (dataObject.GetDataPresent(format.Name))
							return true;
					}
				}
				return false;
			}
		}

		public override bool CanDelete => !IsFixedNode;

		public virtual bool IsFixedNode => false;

		protected BaseHierarchicalTreeNode(TGraphNode graphNode, ConfigurationView view, IConfiguratorTreeFactory factory)
			: base(view)
		{
			_graphNode = graphNode;
			_factory = factory;
			_paneTypes = GetPaneTypes();
			SubscribeToDisabledChanged();
			// The property is looked up by name. If the graph node has no ActivationState
			// property, no handler is attached and Dispose has nothing to remove.
			if (((IBindingSource)graphNode).TryGetProperty("ActivationState", out IBindableProperty property))
			{
				property.Changed += OnActivationStateChanged;
			}
			factory.RegisterHierarchicalNode(this);
		}

		public override void Copy()
		{
			if (!CanCopy)
			{
				throw new NotSupportedException();
			}
			IConfigurationNode @object = GetObject();
			if (@object == null)
			{
				return;
			}
			// Nothing is copied when there is no configuration object.
			ConfigurationClipboardHelper.CopyConfigurationNodeToClipboard(@object);
		}

		public override bool Paste()
		{
			var actions = BuildActions();
			var ids = actions.OfType<NewChildTreeNodeAction>();
			foreach (var action in ids)
			{
				// Tries the new-child actions in order and pastes only the first clipboard match.
				// Unresolved references go to the handler manager, and ids are renewed before the
				// node reaches the action. ":Copy" is appended only when the name has no colon, so
				// "Pump" becomes "Pump:Copy" while "Pump:Copy" stays unchanged.
				if (ConfigurationClipboardHelper.TryGetConfigurationNodeFromClipboard(action.TypeId.ToString(), out IConfigurationNode node, out IEnumerable<ReferencingRequest> unresolvedReferences))
				{
					unresolvedReferences.ForEach(UnresolvedReferenceHandlerManager.HandleUnresolvedReference);
                    node.RenewIds();
					if (node.Name.IndexOf(":", StringComparison.Ordinal) == -1)
						node.Name += ":Copy";
					action.Execute(this, node);
					return true;
				}
			}
			return false;
		}

		public override ConfiguratorDocumentClientControl CreateDocumentClient()
		{
			// Locking on the node serialises concurrent pane creation for it.
			lock (this)
			{
				try
				{
					// A node with no pane types opens no document.
					if (_paneTypes.Length == 0)
					{
						return null;
					}
					ParameterBasePane[] array = new ParameterBasePane[_paneTypes.Length];
					for (int i = 0; i < _paneTypes.Length; i++)
					{
						// Each pane type needs a public parameterless constructor and must derive
						// from ParameterBasePane. An exception thrown inside that constructor
						// arrives wrapped in a TargetInvocationException.
						array[i] = (ParameterBasePane)Activator.CreateInstance(_paneTypes[i]);
						// The pane's Node is set before its child controls are registered for
						// enter focus.
						array[i].Node = this;
						foreach (Control control in array[i].Controls)
						{
							Helper.RegisterEnterFocus(control);
						}
					}
					HierarchicalPaneContainer hierarchicalPaneContainer = new HierarchicalPaneContainer(array);
					ParameterBasePane[] array2 = array;
					foreach (ParameterBasePane irc in array2)
						Helper.RegisterChangeNotification(irc);
					return hierarchicalPaneContainer;
				}
				catch (Win32Exception exc)
				{
					m_Logger.Error(exc);
					LantariaMessageBox.ShowError(exc.Message);
					return null;
				}
				catch (TargetInvocationException exc)
				{
					m_Logger.Error(exc);
					LantariaMessageBox.ShowError(exc.Message);
					return null;
				}
				catch (Exception ex)
				{
					m_Logger.Error(ex);
					LantariaMessageBox.ShowUnhandledError(ex);
					return null;
				}
			}
		}

		public override ConfiguratorTreeNode AddChildObjectNode(IConfigurationNode childObject)
		{
			throw new NotSupportedException();
		}

		public override void RemoveChildNode(IHierarchicalTreeNode node)
		{
			if (node.CanDelete && GetChildren<IHierarchicalTreeNode>().Contains(node))
			{
				throw new NotSupportedException();
			}
		}

		public override void HandleNewChild(IConfigurationNode newNode)
		{
			throw new NotSupportedException();
		}

		public override void HandleObjectDeleted(IConfigurationRootNode configurationRootNode)
		{
			try
			{
				// A failure to unregister is logged and not rethrown.
				_factory.UnregisterHierarchicalNode(this);
			}
			catch (Exception exc)
			{
				m_Logger.Error(exc, "Error on HandleObjectDeleted");
			}
		}

		public override void BindName(IBindable control)
		{
			// By default the name is bound through an adapter to the graph node property chosen by
			// GetNamePropertyName, and the adapter is recorded for unbinding. Subclasses that set
			// UseOldNameBinding bind directly to the configuration object through Binder in this
			// node's view.
			if (!UseOldNameBinding)
			{
				var property = GetNamePropertyName();
				_obsoleteAdapters.Add(control, new UnchangedValueSimpleBindingAdapter(control, GraphNode, property));
			}
			else
			{
				Binder.BindName(GraphNode.ConfigurationObject, control, base.View);
			}
		}

		public override void UnbindName(IBindable control)
		{
			if (!UseOldNameBinding)
			{
				// Unbinding a control that has no recorded adapter does nothing.
				if (_obsoleteAdapters.TryGetValue(control, out UnchangedValueSimpleBindingAdapter adapter))
				{
					adapter.Dispose();
					_obsoleteAdapters.Remove(control);
				}
			}
			else
			{
				Binder.UnbindName(GraphNode.ConfigurationObject, control, base.View);
			}
		}

		public override void Dispose()
		{
			base.Dispose();
			// Base disposal runs first, and then the ActivationState handler hooked in the
			// constructor is removed.
			if (((IBindingSource)_graphNode).TryGetProperty("ActivationState", out IBindableProperty property))
			{
				property.Changed -= OnActivationStateChanged;
			}
		}

		protected override IEnumerable<TChild> GetChildren<TChild>()
		{
			return Array.Empty<TChild>();
		}

		protected override IConfigurationNode GetObject()
		{
			return _graphNode.ConfigurationObject;
		}

		protected virtual Type[] GetPaneTypes()
		{
			return new Type[1] { typeof(GridPane) };
		}

		protected override NCommandContext[] BuildCustomCommandContexts()
		{
			var actions = BuildActions();
			var result = new List<NCommandContext>(actions.Length);
			foreach (var action in actions)
			{
				// '#' nests menus. "Add#Pump" finds or creates a top-level submenu "Add" and puts
				// a "Pump" command inside it, while text without '#' becomes a top-level command.
				// Submenus with equal text are shared between actions, and each leaf command
				// carries its action in Tag.
				string[] hierarchicalText = action.Text.Split('#');
				IList context = result;
				for (int i = 0; i < hierarchicalText.Length; i++)
				{
					if (i < hierarchicalText.Length - 1)
					{
						context = GetCommandContext(context, hierarchicalText[i]).Contexts;
					}
					else
					{
						var command = new NCommandContext();
						command.Properties.Text = hierarchicalText[i];
						command.Properties.Tag = action;
						command.Executed += OnActionContextExecuted;
						context.Add(command);
					}
				}
			}
			return result.ToArray();
		}

		protected virtual IConfiguratorTreeNodeAction[] BuildActions()
		{
			return Array.Empty<IConfiguratorTreeNodeAction>();
		}

		private string GetNamePropertyName()
		{
			// IPoint objects in the Machinery view bind their name to
			// DocumentationFieldNameOrDefaultName. Every other case binds to Name.
			if (Equals(View, ConfigurationView.Machinery) && GraphNode.ConfigurationObject is IPoint)
			{
				return "DocumentationFieldNameOrDefaultName";
			}
			return "Name";
		}

		private void OnActionContextExecuted(object sender, CommandContextEventArgs e)
		{
			var action = (IConfiguratorTreeNodeAction)e.Context.Properties.Tag;
			// The owner window is the first parent of the context's commands that is an
			// IWin32Window, or null if there is none. An action that changes the configuration
			// then sets the global change flag.
			action.Execute(e.Context.GetCommands().Select(c => c.Parent).OfType<IWin32Window>().FirstOrDefault(), this);
			if (action.ChangeConfiguration)
			{
				Helper.HasChanges = true;
			}
		}

		private static NCommandContext GetCommandContext(IList collection, string text)
		{
			// The search is linear on exact text. On a miss, a new empty submenu is appended so
			// that later actions with the same prefix reuse it.
			foreach (NCommandContext contextItem in collection)
			{
				if (contextItem.Properties.Text == text)
				{
					return contextItem;
				}
			}
			var contextItem2 = new NCommandContext();
			contextItem2.Properties.Text = text;
			collection.Add(contextItem2);
			return contextItem2;
		}

		protected override T GetGraphNode<T>()
		{
			// The cast goes through object because T has no compile-time relation to TGraphNode. A
			// mismatching T throws InvalidCastException.
			return (T)(object)_graphNode;
		}

		protected internal override void SetParent(HierarchicalTreeNode parentNode)
		{
			throw new NotSupportedException();
		}

		private void OnActivationStateChanged(IBindableProperty sender, BindingEventArgs args)
		{
			// Forwards the bound property's change to the static activation-state notification.
			NotifyActivationStateChanged();
		}
	}
}
