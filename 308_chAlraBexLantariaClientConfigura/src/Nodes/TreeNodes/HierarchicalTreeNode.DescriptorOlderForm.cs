/*
 * Wraps one configuration object together with a class or group descriptor as a node of the
 * configurator tree. It supplies the node's display name, icon, sort order, copy/paste/delete
 * rules, editor panes and context menu. Parent and child links are kept in this node's own fields,
 * while the factory holds a registry of nodes that the constructor joins and the delete and
 * point-move paths leave. Adding a child object first adds it to the wrapped configuration object,
 * then builds a tree node for it through the factory and links that node here. Context menu
 * commands create new child objects, attach machinery points through a dialog, or detach a point
 * from its machinery.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services.ConfigurationNodeDependency;
using ch.AlraBex.Lantaria.Client.Configurator.Common.UnresolvedReferenceHandler;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes
{
    /// <summary>
    /// Represents a class of <see cref="ConfiguratorTreeNode"/> which is part of a hierarchical structure.
    /// </summary>
    public class HierarchicalTreeNode : ConfiguratorTreeNode
    {
        #region Fields

        /// <summary>
        /// Child tree nodes in insertion order. AddChild, AddChildObjectNode and RemoveChildNode
        /// change this list and set or clear the child's parent in the same step.
        /// </summary>
        private readonly List<HierarchicalTreeNode> _children = new List<HierarchicalTreeNode>();
        private readonly Logger _logger = LoggerProvider.GetLogger(Logger.CurrentMethod());

        private HierarchicalTreeNode _parent;
        /// <summary>
        /// Set to null by Dispose, together with _descriptor.
        /// </summary>
        private IConfigurationNode _object;
        private IHierarchicalDescriptor _descriptor;
        /// <summary>
        /// Created lazily on the first GetGraphNode call from the object held at that moment. A
        /// later change to _object does not rebuild it.
        /// </summary>
        private HierarchicalGraphNode _graphNode;

        /// <summary>
        /// True for class descriptors, whose display name is read from a property of the wrapped
        /// object. False for group descriptors, which show the fixed _unbindedName.
        /// </summary>
        private readonly bool _isNameBindable;
        /// <summary>
        /// The group's text, captured once at construction. It is only set for group descriptors.
        /// </summary>
        private readonly string _unbindedName;
        private readonly IConfiguratorTreeFactory _configuratorTreeFactory;

        #endregion

        /// <summary>
        /// Initializes a new instance of <see cref="HierarchicalTreeNode"/>.
        /// </summary>
        /// <param name="descriptor">Descriptors for additional informations.</param>
        /// <param name="view">Specifies the view of the tree in which the node is living.</param>
        /// <param name="obj">Wrapped object.</param>
        /// <param name="factory">Tree node factory.</param>
        public HierarchicalTreeNode(IHierarchicalDescriptor descriptor,
                                    ConfigurationView view,
                                    IConfigurationNode obj,
                                    IConfiguratorTreeFactory factory) :
            base(view)
        {
            _descriptor = descriptor;
            _object = obj;

            // The descriptor kind fixes how the node is named for its whole lifetime. Any kind
            // other than class or group throws here, before the node registers with the factory.
            switch (_descriptor.Type)
            {
                case DescriptorType.ClassDescriptor:
                    _isNameBindable = true;
                    break;
                case DescriptorType.GroupDescriptor:
                    _isNameBindable = false;

                    var groupDescriptor = (GroupDescriptor) _descriptor;
                    _unbindedName = groupDescriptor.Text;

                    break;
                default:
                    throw new NotSupportedException();
            }

            SubscribeToDisabledChanged();

            _configuratorTreeFactory = factory;
            // UnregisterHierarchicalNode is called by HandleObjectDeleted, OnRemovePointExecuted
            // and the point move in OnAddPointExecuted.
            _configuratorTreeFactory.RegisterHierarchicalNode(this);
        }

        #region ConfiguratorTreeNode Members

        public override string Name
        {
            get
            {
                string name;
                if (_isNameBindable == true)
                {
                    // GetNamePropertyName picks "DisplayName" for points in the machinery view and
                    // "Name" otherwise. If the descriptor type has no such property, the object's
                    // own Name is used instead.
                    PropertyInfo propertyInfo = ((ClassDescriptor) _descriptor).Type.GetPropertyInfo(GetNamePropertyName());
                    if (propertyInfo == null)
                    {
                        name = _object.Name;
                    }
                    else
                    {
                        // A non-string value becomes null through the as-cast, and then shows as
                        // the no-name text.
                        name = propertyInfo.GetValue(_object, null) as string;
                    }
                }
                else
                {
                    name = _unbindedName;
                }

                // A null or empty name, for example a group with empty text, is shown as the
                // no-name resource text instead of a blank label.
                return string.IsNullOrEmpty(name) == false ? name : Resources.Str_NoName;
            }
        }

        public override string TypeName
        {
            get
            {
                ConfigurationNodeType nodeType = GetConfigurationNodeType();

                // Group nodes and nodes without an object get null from GetConfigurationNodeType
                // and fall back to the base type name.
                return nodeType != null ? nodeType.Name : base.TypeName;
            }
        }

        public override Image Icon
        {
            get
            {
                Image icon = null;
                try
                {
                    // Both branches pick the icon according to the wrapped object's activation
                    // state. A class node takes it from its node type; a group takes it from the
                    // group descriptor.
                    switch (_descriptor.Type)
                    {
                        case DescriptorType.ClassDescriptor:
                            {
                                ConfigurationNodeType nodeType = GetConfigurationNodeType();
                                if (nodeType != null)
                                {
                                    icon = nodeType.GetIcon(_object.ActivationState);
                                }
                            }
                            break;
                        case DescriptorType.GroupDescriptor:
                            {
                                var groupDescriptor = (GroupDescriptor) _descriptor;
                                icon = groupDescriptor.GetIcon(_object.ActivationState);
                            }
                            break;
                    }

                    return icon;
                }
                catch (NullReferenceException ex)
                {
                    // A null reference anywhere above, for instance after Dispose has cleared
                    // _object or _descriptor, is logged and yields no icon instead of propagating.
                    _logger.Error(ex);

                    return null;
                }
            }
        }

        public IHierarchicalDescriptor Descriptor { get { return _descriptor; } }

        public override bool IsVisibleInGallery
        {
            // Checked for null because Dispose clears the descriptor.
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
                // Groups take their sort index from the descriptor, and class nodes from their
                // object's type. A class node with a null object falls back to the base index.
                if (_descriptor.Type == DescriptorType.GroupDescriptor)
                    return ((GroupDescriptor)Descriptor).SortIndex;

                if (_object != null && _descriptor.Type == DescriptorType.ClassDescriptor)
                    return _object.Type.SortIndex;

                return base.SortIndex;
            }
        }

        public override bool CanCopy
        {
            get
            {
                // Groups can never be copied; for class descriptors, the descriptor's flag
                // decides.
                switch (_descriptor.Type)
                {
                    case DescriptorType.ClassDescriptor:
                        var classDescriptor = (ClassDescriptor) _descriptor;

                        return classDescriptor.AllowCopy;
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
                // Pasting is possible when the clipboard holds data in a format named after the
                // full name of any type that can be added under this node in the current view. The
                // clipboard is read on every evaluation.
                IDataObject dataObject = Clipboard.GetDataObject();

                if (dataObject != null)
                {
                    IEnumerable<Type> types = _descriptor.GetAddableTypes(View).Select(d => d.Type);

                    foreach (Type type in types)
                    {
                        DataFormats.Format configurationFormat = DataFormats.GetFormat(type.FullName);

                        if (dataObject.GetDataPresent(configurationFormat.Name))
                            return true;
                    }
                }

                return false;
            }
        }

        public override bool CanDelete
        {
            get
            {
                // As with copying, groups are never deletable, and class descriptors decide
                // through their flag.
                switch (_descriptor.Type)
                {
                    case DescriptorType.ClassDescriptor:
                        var classDescriptor = (ClassDescriptor) _descriptor;

                        return classDescriptor.AllowDelete;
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
                // Pane type full names are joined with ';', so two nodes with the same pane types
                // in the same order share one key. The key is null after Dispose.
                return _descriptor == null ? null : string.Join(";", _descriptor.PaneTypes.Select(t => t.FullName)
                                                                                .ToArray());
            }
        }

        public override void BindName(IBindable control)
        {
            if (_isNameBindable == true)
            {
                // Allows to declare a property Name of type string in any part of a single wrapped interface.
                var descriptor = _descriptor as ClassDescriptor;
                // For an interface type, the name property may be declared on any interface the
                // type is made of. Its DeclaringType is passed to the binder so that the binding
                // targets that interface. Non-interface types use the binder's own name binding
                // for the view.
                if (descriptor != null && descriptor.Type.IsInterface)
                {
                    string nodePropertyName = GetNamePropertyName();

                    PropertyInfo property = descriptor.Type.GetPropertyInfo(nodePropertyName);
                    if (property != null)
                    {
                        Binder.Bind(_object, nodePropertyName, property.DeclaringType, control);
                    }
                    else
                    {
                        // An interface without the name property is a hard error here, whereas the
                        // Name getter falls back to the object's Name.
                        throw new InvalidOperationException("No Name property found in the descriptor type " +
                                                            nodePropertyName + ".");
                    }
                }
                else
                {
                    Binder.BindName(_object, control, View);
                }
            }
            else
            {
                base.BindName(control);
            }
        }

        public override void UnbindName(IBindable control)
        {
            // See notes in BindName.
            if (_isNameBindable == true)
            {
                // This branch must mirror BindName, so that the same property and declaring type
                // are unbound that were bound.
                var descriptor = _descriptor as ClassDescriptor;

                if (descriptor != null && descriptor.Type.IsInterface)
                {
                    string name = GetNamePropertyName();
                    PropertyInfo property = descriptor.Type.GetPropertyInfo(name);

                    if (property != null)
                    {
                        Binder.Unbind(_object, name, property.DeclaringType, control);
                    }
                    else
                    {
                        throw new InvalidOperationException("No Name property found in the descriptor type " + name +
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
                base.UnbindName(control);
            }
        }

        public override void Dispose()
        {
            base.Dispose();

            // Of the members here, IsVisibleInGallery, IsMainNode and DocumentTypeKey check for
            // the cleared descriptor.
            _object = null;
            _descriptor = null;
        }

        public override void Copy()
        {
            // Only class nodes can be copied, which matches CanCopy returning false for groups.
            // With a null object, nothing is copied and no error is raised.
            if (_descriptor.Type != DescriptorType.ClassDescriptor)
            {
                throw new NotSupportedException();
            }

            if (_object != null)
            {
                ConfigurationClipboardHelper.CopyConfigurationNodeToClipboard(_object);
            }
        }

        public override bool Paste()
        {
            IDataObject dataObject = Clipboard.GetDataObject();

            if (dataObject != null)
            {
                // Each addable type is tried in order, and the first one the clipboard helper can
                // read is pasted, so at most one node is added per call.
                IEnumerable<Type> types = _descriptor.GetAddableTypes(View).Select(d => d.Type);
                foreach (Type type in types)
                {
                    IConfigurationNode childNode;
                    IEnumerable<ReferencingRequest> requests;
                    if (ConfigurationClipboardHelper.TryGetConfigurationNodeFromClipboard(type.FullName, out childNode,
                                                                                          out requests))
                    {
                        // To handle unresolved external references after the paste operation is done to the new config nodes
                        requests.ForEach(UnresolvedReferenceHandlerManager.HandleUnresolvedReference);

                        // The copy's IDs are renewed before the node is attached under this one.
                        childNode.RenewIds();

                        // The copy suffix is appended at most once. Pasting a node named "Pump"
                        // gives "Pump" plus the suffix. Pasting that copy again leaves the name
                        // unchanged, because an ordinal search already finds the suffix in it.
                        if (childNode.Name.IndexOf(Resources.SuffixCopy, StringComparison.Ordinal) == -1)
                        {
                            childNode.Name = childNode.Name + Resources.SuffixCopy;
                        }

                        // No initializer is passed. AddChildObject adds the object to the wrapped
                        // object, builds its tree node and activates it.
                        AddChildObject(childNode, null);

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
                // A descriptor without pane types opens no document client.
                if (_descriptor.PaneTypes.Length != 0)
                {
                    var panes = new ParameterBasePane[_descriptor.PaneTypes.Length];
                    for (int i = 0; i < _descriptor.PaneTypes.Length; i++)
                    {
                        // Each pane is created through its parameterless constructor. An exception
                        // thrown inside that constructor arrives as a TargetInvocationException
                        // and is reported below.
                        panes[i] = (ParameterBasePane)Activator.CreateInstance(_descriptor.PaneTypes[i]);
                        // The pane gets its node before focus tracking is registered on its
                        // top-level controls. Nested controls are not visited.
                        panes[i].Node = this;

                        foreach (Control control in panes[i].Controls)
                        {
                            control.RegisterEnterFocus();
                        }
                    }

                    var container = new HierarchicalPaneContainer(panes);
                    foreach (ParameterBasePane pane in panes)
                    {
                        // Change notification is registered only after every pane has been created
                        // and placed in the container.
                        pane.RegisterChangeNotification();
                    }

                    return container;
                }

                return null;
            }
            catch (Win32Exception ex)
            {
                // Win32 and invocation errors show only their message, while any other exception
                // goes through the unhandled-error dialog. All of them log the error and return
                // null, so no document opens.
                _logger.Error(ex);
                LantariaMessageBox.ShowError(ex.Message);

                return null;
            }
            catch (TargetInvocationException ex)
            {
                _logger.Error(ex);
                LantariaMessageBox.ShowError(ex.Message);

                return null;
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                LantariaMessageBox.ShowUnhandledError(ex);

                return null;
            }
        }

        public override ConfiguratorTreeNode AddChildObjectNode(IConfigurationNode childObject)
        {
            // The factory builds the child's whole subtree, with this node's descriptor given as
            // context. A result that is not a HierarchicalTreeNode throws before anything is
            // linked.
            var node = ConfiguratorTreeFactory.BuildHierarchicalTree(childObject, View, _descriptor) as HierarchicalTreeNode;
            if (node == null)
            {
                throw new NotSupportedException();
            }

            _children.Add(node);
            node.SetParent(this);

            NotifyChildAdded(node);

            // Marks the configuration as changed after the node is linked and listeners have been
            // notified.
            Helper.HasChanges = true;

            return node;
        }

        /// <summary>
        /// Links a tree node only. Unlike AddChildObjectNode, it does not notify, does not set
        /// HasChanges and does not touch any configuration object.
        /// </summary>
        public void AddChild(HierarchicalTreeNode childTreeNode)
        {
            _children.Add(childTreeNode);
            childTreeNode.SetParent(this);
        }

        public override void RemoveChildNode(IHierarchicalTreeNode node)
        {
            // Nodes of any other implementation are ignored without error.
            var hierarchicalTreeNode = node as HierarchicalTreeNode;
            if (hierarchicalTreeNode != null)
            {
                _children.Remove(hierarchicalTreeNode);
                hierarchicalTreeNode.SetParent(null);

                NotifyChildRemoved(hierarchicalTreeNode);
            }
        }

        protected override IConfigurationNode GetObject()
        {
            return _object;
        }

        protected override NCommandContext[] BuildCustomCommandContexts()
        {
            var contexts = new List<NCommandContext>();

            // Descriptors whose IsApplicable is null are always offered. Otherwise, the predicate
            // decides on the wrapped object.
            IEnumerable<ClassDescriptor> addableDescriptors = _descriptor.GetAddableTypes(View);

            // For each addable descriptor, check if is applicable if yes, then build the context menu.
            foreach (ClassDescriptor descriptor in addableDescriptors.Where(descriptor => descriptor.IsApplicable == null ||
                                                                                          descriptor.IsApplicable(_object)))
            {
                // '#' separates menu levels. "Sensors#Temperature" puts a "Temperature" item under
                // a "Sensors" submenu, and GetCommandContext reuses an existing submenu with that
                // text. Only the last segment becomes an executable item.
                string[] texts = descriptor.CreationFromParentText.Split('#');

                // Starts at the top level and descends one submenu per path segment.
                IList list = contexts;
                for (int i = 0; i < texts.Length; i++)
                {
                    if (i < texts.Length - 1)
                    {
                        list = GetCommandContext(list, texts[i]).Contexts;
                    }
                    else
                    {
                        var newCommandContext = new NCommandContext();
                        newCommandContext.Executed += OnNewObjectCreationExecuted;

                        newCommandContext.Properties.Text = texts[i];
                        // The Tag carries the type that OnNewObjectCreationExecuted instantiates.
                        newCommandContext.Properties.Tag = descriptor.Type;

                        list.Add(newCommandContext);
                    }
                }
            }

            // new add point context
            if (_object is MachineryConfigurationNode)
            {
                // Machinery nodes get an add-point item that starts a new menu group after the
                // creation items.
                var newCommandContext = new NCommandContext();
                newCommandContext.Executed += OnAddPointExecuted;
                newCommandContext.Properties.Text = Resources.AddPoint_CmdText;
                newCommandContext.Properties.BeginGroup = true;
                contexts.Add(newCommandContext);
            }

            if (_object is IPoint)
            {
                var classDescriptor = _descriptor as ClassDescriptor;
                // The remove-point item is offered only when the object is a point and the
                // descriptor type is an interface assignable to IPoint.
                if (classDescriptor != null && classDescriptor.Type.IsInterface)
                {
                    if (typeof(IPoint).IsAssignableFrom(classDescriptor.Type))
                    {
                        var newCommandContext = new NCommandContext();
                        newCommandContext.Executed += OnRemovePointExecuted;
                        newCommandContext.Properties.Text = Resources.RemovePoint_CmdText;
                        newCommandContext.Properties.BeginGroup = true;
                        contexts.Add(newCommandContext);
                    }
                }
            }

            return contexts.ToArray();
        }

        protected override T GetParent<T>()
        {
            // Casting through object allows any T. A null parent gives null for a reference type,
            // and a non-null parent of an incompatible type throws InvalidCastException.
            return (T) (object) _parent;
        }

        protected internal override void SetParent(HierarchicalTreeNode parentNode)
        {
            _parent = parentNode;
        }

        protected override IEnumerable<T> GetChildren<T>()
        {
            return _children.Cast<T>();
        }

        protected override TGraphNode GetGraphNode<TGraphNode>()
        {
            if (_graphNode == null)
            {
                _graphNode = new HierarchicalGraphNode(_object);
            }

            // Same cast pattern as GetParent.
            return (TGraphNode)(object)_graphNode;
        }

        /// <summary>
        /// Searches one menu level only, matching the exact text; the first match wins. If no item
        /// matches, a new submenu item with that text is appended to the level and returned.
        /// </summary>
        private static NCommandContext GetCommandContext(IList collection, string text)
        {
            // try to find existing context
            foreach (NCommandContext context in collection)
            {
                if (context.Properties.Text == text)
                    return context;
            }

            // create a new one
            var newContext = new NCommandContext {Properties = {Text = text}};

            collection.Add(newContext);

            return newContext;
        }

        private ConfiguratorTreeNode AddChildObject(IConfigurationNode childObject,
                                                    ClassDescriptor.InstanceInitializationHandler initializer,
                                                    bool mustActivate = true)
        {
            // The child is offered to the wrapped object first. Only when it is accepted does the
            // initializer run and the tree node get built. A null object or child, or a rejection,
            // returns null with nothing changed.
            if (_object != null && childObject != null &&
                _object.AddChild(childObject))
            {
                if (initializer != null)
                {
                    initializer(childObject);
                }

                ConfiguratorTreeNode node = AddChildObjectNode(childObject);

                // HandleNewChild passes false, so children created that way are not activated.
                if (mustActivate)
                {
                    node.ActivateNode();
                }

                return node;
            }

            return null;
        }

        public override void HandleNewChild(IConfigurationNode newNode)
        {
            // The name is numbered after the descriptor's default name. With default "Motor" and
            // existing children "Motor 1" and "Motor 3", the new node is "Motor 4".
            ClassDescriptor classDescriptor = DescriptorProvider.GetClassDescriptor(newNode.GetType());

            string name = classDescriptor.DefaultObjectName;
            newNode.Name = string.Format("{0} {1}", name, GetNextAutoNumber(this, name));

            // Uses the same initializer as menu creation, but does not activate the new node.
            AddChildObject(newNode, classDescriptor.CreationFromParentInitializer, false);
        }

        public override void HandleObjectDeleted(IConfigurationRootNode configurationRootNode)
        {
            // Runs the descriptor's deinitializer with the root and the object, then leaves the
            // factory registry. This node is not removed from its parent's child list here.
            IConfigurationNode node = GetObject();

            ClassDescriptor classDescriptor = DescriptorProvider.GetClassDescriptor(node.GetType());

            if (classDescriptor.RemoveFromParentDeinitializer != null)
            {
                classDescriptor.RemoveFromParentDeinitializer(configurationRootNode, node);
            }

            _configuratorTreeFactory.UnregisterHierarchicalNode(this);
        }

        private static int GetNextAutoNumber(IConfiguratorTreeNode parentNode, string objectName)
        {
            // Children count only if their name starts with the default name followed by a space
            // and the rest parses as an integer. The substring keeps the leading space, which int
            // parsing accepts, so "Motor 12" yields 12. "Motor A" and "Motorbike 2" are skipped.
            IEnumerable<int> numbers = parentNode.Children
                                                 .Where(child =>
                                                            {
                                                                int number;

                                                                return (child.Name.IndexOf(objectName + " ", StringComparison.Ordinal) == 0) &&
                                                                       int.TryParse(child.Name.Substring(objectName.Length), out number);
                                                            })
                                                 .Select(child => int.Parse(child.Name.Substring(objectName.Length)));


            if (numbers.Any() == false)
            {
                // With no numbered sibling, numbering starts at 1.
                return 1;
            }

            return numbers.Max() + 1;
        }

        private string GetNamePropertyName()
        {
            // Points in the machinery view are named by their DisplayName property.
            if (Equals(View, ConfigurationView.Machinery) && _object is IPoint)
            {
                return "DisplayName";
            }

            return "Name";
        }

        private ConfigurationNodeType GetConfigurationNodeType()
        {
            if (_object != null && _descriptor.Type == DescriptorType.ClassDescriptor)
            {
                const string configurationNodeTypePropertyName = "ConfigurationNodeType";

                // A ConfigurationNodeType-typed property named ConfigurationNodeType on the
                // descriptor type takes precedence over the object's own Type.
                PropertyInfo propertyInfo = ((ClassDescriptor) _descriptor).Type.GetPropertyInfo(configurationNodeTypePropertyName, typeof(ConfigurationNodeType));
                if (propertyInfo != null)
                {
                    return propertyInfo.GetValue(_object, null) as ConfigurationNodeType;
                }

                return _object.Type;
            }

            return null;
        }

        #region Events

        private void OnNewObjectCreationExecuted(object sender, CommandContextEventArgs e)
        {
            // Only executable items carry a type in their Tag. Submenu items have neither a Tag
            // nor this handler.
            var type = e.Context.Properties.Tag as Type;
            if (type != null)
            {
                // The type must have a public parameterless constructor. The default name is
                // numbered as in HandleNewChild.
                var child = (IConfigurationNode) Activator.CreateInstance(type);

                ClassDescriptor descriptor = DescriptorProvider.GetClassDescriptor(type);

                string name = descriptor.DefaultObjectName;
                child.Name = string.Format("{0} {1}", name, GetNextAutoNumber(this, name));

                ConfiguratorTreeNode addedNode = AddChildObject(child, descriptor.CreationFromParentInitializer);

                if (addedNode != null)
                {
                    // The dependency registry is notified only when the wrapped object accepted
                    // the new child.
                    NodeDependencyRegistry.Instance.NotifyNodeCreated(child, addedNode.View);
                }
            }
        }

        private void OnAddPointExecuted(object sender, CommandContextEventArgs e)
        {
            var machineryNode = _object as MachineryConfigurationNode;
            if (machineryNode == null)
            {
                throw new InvalidOperationException();
            }

            var addPointDialog = new AddPointDialog(machineryNode);
            // Any dialog result other than OK leaves everything unchanged.
            if (addPointDialog.ShowDialog() == DialogResult.OK)
            {
                var pointsToAdd = addPointDialog.SelectedPoints.ToList();

                // Check if ones of the selected point already attached to an other machinery node.
                // Then ask for confirmation.
                var alreadyAttachedPoints = addPointDialog.SelectedPoints.Where(p => p.AssociatedMachineryNode != null)
                                                                         .ToList();

                // Points that already have a machinery are listed one per line in a question.
                // Answering No drops them from the points to add; answering Yes keeps them, and
                // they are moved below.
                if (alreadyAttachedPoints.Any())
                {
                    var pointsStr = string.Empty;
                    alreadyAttachedPoints.ForEach(p => pointsStr += (p.PointName + Environment.NewLine));
                    // Strips the newline appended after the last point name.
                    pointsStr = pointsStr.Substring(0, pointsStr.Length - Environment.NewLine.Length);

                    string message = string.Format(Resources.Msg_MachineryViewPointsAlreadyAttached, pointsStr);

                    if (LantariaMessageBox.ShowQuestionYesNo(null, message) == DialogResult.No)
                    {
                        alreadyAttachedPoints.ForEach(p => pointsToAdd.Remove(p));
                    }
                }

                foreach (IPoint point in pointsToAdd)
                {
                    if (point == null)
                    {
                        continue;
                    }

                    // If point exists in an other machinery node and user want to keep it, remove it from its previous container.
                    if (point.AssociatedMachineryNode != null)
                    {
                        // Looks up the first registered tree nodes of the old machinery and of the
                        // point in this view. Only when both exist is the point's node detached
                        // from the old machinery's node and unregistered.
                        IHierarchicalTreeNode oldMachineryNodeTreeNode = ConfiguratorTreeFactory.GetHierarchicalNodes(point.AssociatedMachineryNode, View)
                                                                                                .FirstOrDefault();
                        IHierarchicalTreeNode oldPointTreeNode = ConfiguratorTreeFactory.GetHierarchicalNodes(point, View)
                                                                                        .FirstOrDefault();

                        if (oldMachineryNodeTreeNode != null && oldPointTreeNode != null)
                        {
                            oldMachineryNodeTreeNode.RemoveChildNode(oldPointTreeNode);
                            _configuratorTreeFactory.UnregisterHierarchicalNode(oldPointTreeNode);
                        }
                    }

                    // A point with an empty PointName takes its Name.
                    if (string.IsNullOrEmpty(point.PointName))
                    {
                        point.PointName = point.Name;
                    }

                    // The point goes straight into the machinery's Points collection rather than
                    // through AddChild. AddChildObjectNode then builds its tree node and marks
                    // changes.
                    machineryNode.Points.Add(point);
                    AddChildObjectNode(point);
                }

                // One change pulse for the Points property after all points have been added.
                Binder.Pulse(machineryNode, "Points");
            }
        }

        private void OnRemovePointExecuted(object sender, CommandContextEventArgs e)
        {
            // Requires a point whose parent tree node wraps a machinery; anything else throws
            // InvalidOperationException.
            var point = _object as IPoint;
            if (point == null)
            {
                throw new InvalidOperationException();
            }

            var parentNode = Parent as IHierarchicalTreeNode;
            if (parentNode == null)
            {
                throw new InvalidOperationException();
            }

            var machineryNode = parentNode.Object as MachineryConfigurationNode;
            if (machineryNode == null)
            {
                throw new InvalidOperationException();
            }

            // The PointName is cleared on removal. If the point is added again later,
            // OnAddPointExecuted refills it from Name.
            point.PointName = null;
            machineryNode.Points.Remove(point);

            // The point is removed from the model first, then its tree node is detached, changes
            // are marked and the node is unregistered. Finally, the parent machinery node is
            // activated.
            parentNode.RemoveChildNode(this);
            Helper.HasChanges = true;

            _configuratorTreeFactory.UnregisterHierarchicalNode(this);
            parentNode.ActivateNode();
        }

        #endregion

        #endregion
    }
}
