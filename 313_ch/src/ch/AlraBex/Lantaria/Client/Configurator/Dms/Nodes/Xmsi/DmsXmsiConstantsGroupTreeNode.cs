/*
 * Builds and maintains the tree node that groups the constants of an Xmsi module, keeping one list
 * of child nodes per constant kind: integer, float and boolean. The constructor fills these lists
 * from the module's Constants collection, and the three new-child actions add to them when the
 * user creates or pastes a constant. Every creation path adds the configuration object to the
 * module's Constants first, then calls CreateConstantTreeNode, which wraps it in a graph node,
 * stores the tree node, sets its Parent and notifies the base class. RemoveChildNode updates only
 * the tree side, and GetChildren exposes the union of the three lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xmsi;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.Xmsi
{
	/// <summary>
	/// Represents a tree node to display a DMS Xmsi constants group within the configurator tree. 
	/// </summary>
	internal class DmsXmsiConstantsGroupTreeNode : HierarchicalTreeNode<DmsXmsiModuleGraphNode, DmsXmsiModule, DmsXmsiModuleTreeNode>
	{
		/// <summary>
		/// These three lists are the only child storage: CreateConstantTreeNode appends to them,
		/// and RemoveChildNode and GetChildren read them. Supporting another constant kind
		/// therefore needs a list here plus a matching branch in each of those methods.
		/// </summary>
		private readonly List<DmsXmsiBaseConstantTreeNode<DmsXmsiIntegerConstant>> m_nodesInteger;
		private readonly List<DmsXmsiBaseConstantTreeNode<DmsXmsiFloatConstant>> m_nodesFloat;
		private readonly List<DmsXmsiBaseConstantTreeNode<DmsXmsiBooleanConstant>> m_nodesBoolean;

		/// <summary>
		/// Title of the group
		/// </summary>
		public override string Name
		{
			get { return global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Grp_Title_DmsXmsiConstants; }
		}

		/// <summary>
		/// The group is not shown in the gallery
		/// </summary>
		public override bool IsVisibleInGallery
		{
			get { return false; }
		}

		/// <summary>
		/// The group is not a main node
		/// </summary>
		public override bool IsMainNode
		{
			get { return false; }
		}

		/// <summary>
		/// Position of the group among its siblings
		/// </summary>
		public override int SortIndex
		{
			get { return 5; }
		}

		/// <summary>
		/// The group is a fixed node
		/// </summary>
		public override bool IsFixedNode
		{
			get { return true; }
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public DmsXmsiConstantsGroupTreeNode(DmsXmsiModuleGraphNode graphNode, IConfiguratorTreeFactory factory) : base(graphNode, ConfigurationView.Hardware, factory)
		{
			// Create all child nodes that are already described in the underlying configuration objects
			m_nodesInteger = new List<DmsXmsiBaseConstantTreeNode<DmsXmsiIntegerConstant>>();
			m_nodesFloat = new List<DmsXmsiBaseConstantTreeNode<DmsXmsiFloatConstant>>();
			m_nodesBoolean = new List<DmsXmsiBaseConstantTreeNode<DmsXmsiBooleanConstant>>();

			// Constants already in the module at construction time get their nodes here.
			// CreateConstantTreeNode throws NotSupportedException for any constant that is not
			// boolean, integer or float, so such an entry aborts construction of the group.
			foreach (DmsXmsiConstant constant in graphNode.ConfigurationObject.Constants)
			{
				CreateConstantTreeNode(factory, constant);
			}
		}

		/// <summary>
		/// Removes a child node
		/// </summary>
		public override void RemoveChildNode(IHierarchicalTreeNode node)
		{
			// Each closed generic type is distinct, so at most one of the casts below succeeds and
			// the order of the checks does not change the result. Any other node type, and also
			// null, fails every cast and reaches the NotSupportedException at the end.
			DmsXmsiBaseConstantTreeNode<DmsXmsiBooleanConstant> boolnode;
			if ((boolnode = node as DmsXmsiBaseConstantTreeNode<DmsXmsiBooleanConstant>) != null)
			{
				// List.Remove returns false when the node is absent, but Parent is still cleared
				// and the removal is still notified in that case.
				m_nodesBoolean.Remove(boolnode);
				boolnode.Parent = null;
				NotifyChildRemoved(boolnode);
				return;
			}
			DmsXmsiBaseConstantTreeNode<DmsXmsiFloatConstant> floatnode;
			if ((floatnode = node as DmsXmsiBaseConstantTreeNode<DmsXmsiFloatConstant>) != null)
			{
				m_nodesFloat.Remove(floatnode);
				floatnode.Parent = null;
				NotifyChildRemoved(floatnode);
				return;
			}
			DmsXmsiBaseConstantTreeNode<DmsXmsiIntegerConstant> intnode;
			if ((intnode = node as DmsXmsiBaseConstantTreeNode<DmsXmsiIntegerConstant>) != null)
			{
				m_nodesInteger.Remove(intnode);
				intnode.Parent = null;
				NotifyChildRemoved(intnode);
				return;
			}
			throw new NotSupportedException();
		}

		/// <summary>
		/// Returns children by accumulating the items in three lists
		/// </summary>
		protected override IEnumerable<TChild> GetChildren<TChild>()
		{
			// Union drops duplicates using the element type's default equality and is evaluated
			// lazily, so the sequence reflects the lists at the moment it is enumerated. The order
			// is integer nodes, then boolean, then float, regardless of the order of the constants
			// in the module.
			return m_nodesInteger.Cast<TChild>().Union(m_nodesBoolean.Cast<TChild>()).Union(m_nodesFloat.Cast<TChild>());
		}

		/// <summary>
		/// Describes the supported panes.
		/// </summary>
		protected override Type[] GetPaneTypes()
		{
			return new Type[] { typeof(DmsXmsiConstantsPane) };
		}

		/// <summary>
		/// Describes the supported actions for <see cref="DmsXmsiModuleGraphNode"/>
		/// </summary>
		/// <seealso cref="NewChildTreeNodeAction"/>
		/// <seealso cref="NewChildTreeNodeActionHandler"/>
		/// <seealso cref="PasteChildTreeNodeActionHandler"/>
		protected override IConfiguratorTreeNodeAction[] BuildActions()
		{
			// Each action pairs a node type from DmsConfigurationNodeTypeProvider with a fixed
			// Guid and two handlers: one creates a fresh constant, the other accepts a pasted
			// configuration object of the matching kind.
			return new IConfiguratorTreeNodeAction[]
			{
				new NewChildTreeNodeAction(DmsConfigurationNodeTypeProvider.DmsXmsiBooleanConstant, new Guid("{36F222AB-E764-488d-BF46-658239DB47DB}"), CreateNodeFromNewBooleanConstant, CreateNodeFromPastedBooleanConstant ),
				new NewChildTreeNodeAction(DmsConfigurationNodeTypeProvider.DmsXmsiIntegerConstant, new Guid("{146BABC2-6C10-4fc1-9C76-9AF5E3CC9AA3}"), CreateNodeFromNewIntegerConstant, CreateNodeFromPastedIntegerConstant ),
				new NewChildTreeNodeAction(DmsConfigurationNodeTypeProvider.DmsXmsiFloatConstant, new Guid("{4300B40C-8DD5-4b21-8FD3-A520A6E32AF8}"), CreateNodeFromNewFloatConstant, CreateNodeFromPastedFloatConstant ),
			};
		}

		/// <summary>
		/// Creates a sub-node from a pasted configuration object.
		/// </summary>
		private IConfiguratorTreeNode CreateNodeFromPastedBooleanConstant(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
		{
			// The type check runs before anything is added, so a pasted object of the wrong kind
			// raises ArgumentException, using the ReadOnlyParameters resource message, and leaves
			// Constants unchanged.
			DmsXmsiBooleanConstant constant = configurationNode as DmsXmsiBooleanConstant;
			if (constant == null)
			{
				throw new ArgumentException(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ReadOnlyParameters, nameof(configurationNode));
			}
			Object.Constants.Add(constant);
			return CreateConstantTreeNode(factory, constant);
		}

		/// <summary>
		/// Action handler for new Xmsi boolean.
		/// </summary>
		private IConfiguratorTreeNode CreateNodeFromNewBooleanConstant(NewChildTreeNodeAction sender, IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
		{
			DmsXmsiBooleanConstant constant = new DmsXmsiBooleanConstant();
			// The constant joins Constants before its name is set. The name comes from the action
			// via GetCreatedObjectName, with this group passed as the argument.
			Object.Constants.Add(constant);
			constant.Name = sender.GetCreatedObjectName(this);
			return CreateConstantTreeNode(factory, constant);
		}

		/// <summary>
		/// Creates a sub-node from a pasted configuration object.
		/// </summary>
		private IConfiguratorTreeNode CreateNodeFromPastedIntegerConstant(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
		{
			// Same rule as the boolean paste: a non-integer object raises ArgumentException before
			// Constants is touched.
			DmsXmsiIntegerConstant constant = configurationNode as DmsXmsiIntegerConstant;
			if (constant == null)
			{
				throw new ArgumentException(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ReadOnlyParameters, nameof(configurationNode));
			}
			Object.Constants.Add(constant);
			return CreateConstantTreeNode(factory, constant);
		}

		/// <summary>
		/// Action handler for new Xmsi integer.
		/// </summary>
		private IConfiguratorTreeNode CreateNodeFromNewIntegerConstant(NewChildTreeNodeAction sender, IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
		{
			// Follows the same order as the boolean handler: create, add to Constants, name, then
			// build the node.
			DmsXmsiIntegerConstant constant = new DmsXmsiIntegerConstant();
			Object.Constants.Add(constant);
			constant.Name = sender.GetCreatedObjectName(this);
			return CreateConstantTreeNode(factory, constant);
		}

		/// <summary>
		/// Creates a sub-node from a pasted configuration object.
		/// </summary>
		private IConfiguratorTreeNode CreateNodeFromPastedFloatConstant(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
		{
			// A pasted object that is not a float constant is rejected here, before anything is
			// added to the module.
			DmsXmsiFloatConstant constant = configurationNode as DmsXmsiFloatConstant;
			if (constant == null)
			{
				throw new ArgumentException(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ReadOnlyParameters, nameof(configurationNode));
			}
			Object.Constants.Add(constant);
			return CreateConstantTreeNode(factory, constant);
		}

		/// <summary>
		/// Action handler for new Xmsi float
		/// </summary>
		private IConfiguratorTreeNode CreateNodeFromNewFloatConstant(NewChildTreeNodeAction sender, IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
		{
			// A new float constant goes through the same add-then-name sequence before its tree
			// node is built.
			DmsXmsiFloatConstant constant = new DmsXmsiFloatConstant();
			Object.Constants.Add(constant);
			constant.Name = sender.GetCreatedObjectName(this);
			return CreateConstantTreeNode(factory, constant);
		}

		/// <summary>
		/// Creates an <see cref="IConfiguratorTreeNode"/> node for a <see cref="DmsXmsiConstant"/> and adds it.
		/// </summary>
		private IConfiguratorTreeNode CreateConstantTreeNode(IConfiguratorTreeFactory factory, DmsXmsiConstant constant)
		{
			// Dispatch uses `is` checks in the order boolean, integer, float. For example, a
			// pasted integer constant fails the first test, matches the second, and its node ends
			// up in m_nodesInteger.
			if (constant is DmsXmsiBooleanConstant)
			{
				// ConfiguratorGraphFactory.GetNode receives the constant together with a lambda
				// that builds a DmsXmsiBooleanConstantGraphNode around it. The tree node takes
				// this group's View, which the constructor fixes to ConfigurationView.Hardware.
				DmsXmsiBaseConstantTreeNode<DmsXmsiBooleanConstant> node = new DmsXmsiBaseConstantTreeNode<DmsXmsiBooleanConstant>(ConfiguratorGraphFactory.GetNode<DmsXmsiBooleanConstant, DmsXmsiBooleanConstantGraphNode>((DmsXmsiBooleanConstant)constant, new Func<DmsXmsiBooleanConstant, DmsXmsiBooleanConstantGraphNode>(e => new DmsXmsiBooleanConstantGraphNode(e))), View, factory);
				m_nodesBoolean.Add(node);
				// The node is stored and its Parent set before NotifyChildAdded, so by the time
				// the notification runs, GetChildren already returns it.
				node.Parent = this;
				NotifyChildAdded(node);
				return node;
			}
			if (constant is DmsXmsiIntegerConstant)
			{
				DmsXmsiBaseConstantTreeNode<DmsXmsiIntegerConstant> node = new DmsXmsiBaseConstantTreeNode<DmsXmsiIntegerConstant>(ConfiguratorGraphFactory.GetNode<DmsXmsiIntegerConstant, DmsXmsiIntegerConstantGraphNode>((DmsXmsiIntegerConstant)constant, new Func<DmsXmsiIntegerConstant, DmsXmsiIntegerConstantGraphNode>(e => new DmsXmsiIntegerConstantGraphNode(e))), View, factory);
				m_nodesInteger.Add(node);
				node.Parent = this;
				NotifyChildAdded(node);
				return node;

			}
			if (constant is DmsXmsiFloatConstant)
			{
				DmsXmsiBaseConstantTreeNode<DmsXmsiFloatConstant> node = new DmsXmsiBaseConstantTreeNode<DmsXmsiFloatConstant>(ConfiguratorGraphFactory.GetNode<DmsXmsiFloatConstant, DmsXmsiFloatConstantGraphNode>((DmsXmsiFloatConstant)constant, new Func<DmsXmsiFloatConstant, DmsXmsiFloatConstantGraphNode>(e => new DmsXmsiFloatConstantGraphNode(e))), View, factory);
				m_nodesFloat.Add(node);
				node.Parent = this;
				NotifyChildAdded(node);
				return node;
			}
			// Reached for any constant kind other than the three handled above, and for a null
			// constant, since `is` is false for null.
			throw new NotSupportedException();
		}
	}
}
