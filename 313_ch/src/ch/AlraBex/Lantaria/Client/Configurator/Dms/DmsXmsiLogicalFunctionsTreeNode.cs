/*
 * Groups the logical functions of one Xmsi module under a fixed, non-main tree node. It keeps two
 * child lists, one for basic and one for advanced function nodes, that follow the module's
 * LogicalFunctions collection. The constructor builds a node for each function already in the
 * collection. The two actions from BuildActions add new or pasted functions: each first adds the
 * function to the collection, then creates its tree node, sets the parent and announces it.
 * RemoveChildNode changes only the tree lists, not the collection.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xmsi;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms
{
	/// <summary>
	/// Defines a <see cref="IConfiguratorTreeNode"/> for the 
	/// logical functions <see cref="ConfiguratorTreeNodeBlock"/>
	/// for an <see cref="DmsXmsiModuleTreeNode"/>.
	/// </summary>
	internal class DmsXmsiLogicalFunctionsTreeNode : HierarchicalTreeNode<DmsXmsiModuleGraphNode, DmsXmsiModule, DmsXmsiModuleTreeNode>
	{
		/// <summary>
		/// Basic function nodes in the order they were created; GetChildren yields them before the
		/// advanced ones.
		/// </summary>
		private readonly List<DmsXmsiBasicLogicalFunctionTreeNode> m_basicNodes;
		private readonly List<DmsXmsiAdvancedLogicalFunctionTreeNode> m_advancedNodes;

		public override string Name => global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Grp_Title_DmsXmsiLogicalFunctions;
		public override bool IsVisibleInGallery => false;
		public override bool IsMainNode => false;
		public override int SortIndex => 2;
		public override bool IsFixedNode => true;

		public DmsXmsiLogicalFunctionsTreeNode(DmsXmsiModuleGraphNode graphNode, IConfiguratorTreeFactory factory)
			: base(graphNode, ConfigurationView.Hardware, factory)
		{
			m_basicNodes = new List<DmsXmsiBasicLogicalFunctionTreeNode>();
			m_advancedNodes = new List<DmsXmsiAdvancedLogicalFunctionTreeNode>();

			// Walks the module's functions in collection order and places each in the basic or
			// advanced list by its runtime type, so a function of any other type makes
			// construction fail with NotSupportedException.
			foreach (DmsXmsiLogicalFunction logicalFunction in graphNode.ConfigurationObject.LogicalFunctions)
			{
				if (logicalFunction is DmsXmsiBasicLogicalFunction)
				{
					CreateBasicLogicalFunctionTreeNode((DmsXmsiBasicLogicalFunction)logicalFunction, factory);
				}
				else if (logicalFunction is DmsXmsiAdvancedLogicalFunction)
				{
					CreateAdvancedLogicalFunctionTreeNode((DmsXmsiAdvancedLogicalFunction)logicalFunction, factory);
				}
				else
				{
					throw new NotSupportedException();
				}
			}
		}

		/// <summary>
		/// Removes a basic or advanced child from its list, clears its Parent and reports the
		/// removal; any other node type is ignored without error. The module's LogicalFunctions
		/// collection is left as it is.
		/// </summary>
		public override void RemoveChildNode(IHierarchicalTreeNode node)
		{
			if (node is DmsXmsiBasicLogicalFunctionTreeNode basicNode)
			{
				m_basicNodes.Remove(basicNode);
				basicNode.Parent = null;

				NotifyChildRemoved(basicNode);
				// Returning here keeps a basic node from also being tested against the advanced
				// type.
				return;
			}

			if (node is DmsXmsiAdvancedLogicalFunctionTreeNode advancedNode)
			{
				m_advancedNodes.Remove(advancedNode);
				advancedNode.Parent = null;

				NotifyChildRemoved(advancedNode);
			}
		}

		protected override IEnumerable<TChild> GetChildren<TChild>()
		{
			// Basic nodes come first, then advanced ones. Union drops duplicates under default
			// equality, so a node that appears in both lists, or twice in one, is yielded only
			// once.
			return m_basicNodes.Cast<TChild>().Union(m_advancedNodes.Cast<TChild>());
		}

		protected override Type[] GetPaneTypes()
		{
			return new[] { typeof(DmsXmsiLogicalFunctionsPane) };
		}

		/// <summary>
		/// Offers one creation action per function kind. Each pairs a handler for a brand-new
		/// function with one for a pasted function, and its image comes from a Guid built from a
		/// resource key.
		/// </summary>
		protected override IConfiguratorTreeNodeAction[] BuildActions()
		{
			return new IConfiguratorTreeNodeAction[]
			{
				new NewChildTreeNodeAction(
					nodeType: DmsConfigurationNodeTypeProvider.DmsXmsiBasicLogicalFunction,
					guid: new Guid(DmsImageResourceKeys.DmsXmsiBasicLogicalFunctionsTreeNode),
					newHandler: CreateNodeFromNewBasicLogicalFunction,
					pasteHandler: CreateNodeFromPastBasicLogicalFunction),
				new NewChildTreeNodeAction(
					nodeType: DmsConfigurationNodeTypeProvider.DmsXmsiAdvancedLogicalFunction,
					guid: new Guid(DmsImageResourceKeys.DmsXmsiAdvancedLogicalFunctionsTreeNode),
					newHandler: CreateNodeFromNewAdvancedLogicalFunction,
					pasteHandler: CreateNodeFromPastAdvancedLogicalFunction),
			};
		}

		#region Certain Logical function Handling Methods

		#region Yhe Basic Logical functions:

		/// <summary>
		/// Paste handler for basic functions. Any object that is not a basic logical function
		/// raises an ArgumentException before the module is changed. The pasted object itself is
		/// added to the module's collection and then gets a tree node.
		/// </summary>
		protected IConfiguratorTreeNode CreateNodeFromPastBasicLogicalFunction(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
		{
			if (!(configurationNode is DmsXmsiBasicLogicalFunction cutFunction))
			{
				throw new ArgumentException($"Cannot paste node of this type. This node only supports {DmsConfigurationNodeTypeProvider.DmsXmsiBasicLogicalFunction}.");
			}

			// The function goes into the model before its node is built, so the collection and the
			// basic list grow together.
			Object.LogicalFunctions.Add(cutFunction);

			return CreateBasicLogicalFunctionTreeNode(cutFunction, factory);
		}

		/// <summary>
		/// Creates a basic function, adds it to the module, then sets its name and id. The id index
		/// is the number of basic functions after the add, minus one. The first basic function
		/// therefore uses index 0 and the third uses index 2; advanced functions in the same
		/// collection are not counted.
		/// </summary>
		protected IConfiguratorTreeNode CreateNodeFromNewBasicLogicalFunction(NewChildTreeNodeAction sender, IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
		{
			var function = new DmsXmsiBasicLogicalFunction();
			Object.LogicalFunctions.Add(function);

			function.Name = sender.GetCreatedObjectName(this);
			int nodeIndex = Object.LogicalFunctions.OfType<DmsXmsiBasicLogicalFunction>().Count() - 1;
			function.FunctionId = NewChildTreeNodeAction.GetNextCreatedObjectId(nodeIndex, DmsXmsiBasicLogicalFunction.FunctionIds);

			return CreateBasicLogicalFunctionTreeNode(function, factory);
		}

		/// <summary>
		/// Shared by the constructor and both basic handlers. It obtains the graph node through
		/// ConfiguratorGraphFactory, passing a lambda that can build a basic graph node. It then
		/// wraps the graph node in a tree node, appends it to the basic list, makes this group its
		/// parent and announces it.
		/// </summary>
		protected DmsXmsiBasicLogicalFunctionTreeNode CreateBasicLogicalFunctionTreeNode(DmsXmsiBasicLogicalFunction function, IConfiguratorTreeFactory factory)
		{
			var node = new DmsXmsiBasicLogicalFunctionTreeNode(ConfiguratorGraphFactory.GetNode(function, e => new DmsXmsiBasicLogicalFunctionGraphNode(e)), factory);
			m_basicNodes.Add(node);
			node.Parent = this;

			NotifyChildAdded(node);

			return node;
		}
		#endregion

		#region Yhe Advanced Logical functions:

		/// <summary>
		/// Mirrors the basic paste handler, but accepts only advanced functions, and the resulting
		/// node goes to the advanced list.
		/// </summary>
		protected IConfiguratorTreeNode CreateNodeFromPastAdvancedLogicalFunction(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
		{
			if (!(configurationNode is DmsXmsiAdvancedLogicalFunction cutFunction))
			{
				throw new ArgumentException($"Cannot paste node of this type. This node only supports {DmsConfigurationNodeTypeProvider.DmsXmsiAdvancedLogicalFunction}.");
			}

			Object.LogicalFunctions.Add(cutFunction);

			return CreateAdvancedLogicalFunctionTreeNode(cutFunction, factory);
		}

		/// <summary>
		/// Mirrors basic creation, but the id index counts only advanced functions and ids come
		/// from the advanced id set. For example, with two basic functions and one advanced
		/// function already present, the new advanced function is counted as the second and gets
		/// index 1.
		/// </summary>
		protected IConfiguratorTreeNode CreateNodeFromNewAdvancedLogicalFunction(NewChildTreeNodeAction sender, IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
		{
			var function = new DmsXmsiAdvancedLogicalFunction();
			Object.LogicalFunctions.Add(function);

			function.Name = sender.GetCreatedObjectName(this);
			int nodeIndex = Object.LogicalFunctions.OfType<DmsXmsiAdvancedLogicalFunction>().Count() - 1;
			function.FunctionId = NewChildTreeNodeAction.GetNextCreatedObjectId(nodeIndex, DmsXmsiAdvancedLogicalFunction.FunctionIds);

			return CreateAdvancedLogicalFunctionTreeNode(function, factory);
		}

		/// <summary>
		/// Advanced counterpart of CreateBasicLogicalFunctionTreeNode: it builds an advanced graph
		/// node and appends the tree node to the advanced list.
		/// </summary>
		protected DmsXmsiAdvancedLogicalFunctionTreeNode CreateAdvancedLogicalFunctionTreeNode(DmsXmsiAdvancedLogicalFunction function, IConfiguratorTreeFactory factory)
		{
			var node = new DmsXmsiAdvancedLogicalFunctionTreeNode(ConfiguratorGraphFactory.GetNode(function, e => new DmsXmsiAdvancedLogicalFunctionGraphNode(e)), factory);
			m_advancedNodes.Add(node);
			node.Parent = this;

			NotifyChildAdded(node);

			return node;
		}

		#endregion

		#endregion
	}
}
