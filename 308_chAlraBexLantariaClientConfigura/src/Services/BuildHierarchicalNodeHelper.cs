using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription;
using ch.AlraBex.Lantaria.Common.Configuration;
using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Services
{
	/// <summary>
	/// <see cref="T:ch.AlraBex.Lantaria.Client.Configurator.Common.Services.BuildHierarchicalNodeHelper`3" /> for <see cref="T:ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.IHierarchicalTreeNode" /> objects.
	/// </summary>
	internal class BuildHierarchicalNodeHelper<B, C, D> : IBuildHierarchicalNodeHelper where B : IConfigurationNode where C : IConfigurationNode where D : IConfigurationNode
	{
		/// <summary>
		///   Trigger function that must be satisfied by <see cref="!:ISource" /> node for this rule to apply.
		/// </summary>
		/// <value>
		///   Trigger function that must be satisfied by <see cref="!:ISource" /> node for this rule to apply.
		/// </value>
		public Func<B, ConfigurationView, bool> SourceNodeTrigger
		{
			get;
			private set;
		}

		/// <summary>
		///   Trigger function that must be satisfied by the parent node of the to-be-build node for this rule to apply.
		/// </summary>
		/// <value>
		///   Trigger function that is satisfied by parent nodes which should have the to-be-build node as a child.
		/// </value>
		public Func<C, ConfigurationView, bool> ParentTrigger
		{
			get;
			private set;
		}

		public Func<B, C, D> BuilderFunction
		{
			get;
			private set;
		}

		/// <summary>
		///   Testing function that must be satisfied by the with the buildFunction created node.
		/// </summary>
		/// <value>
		///   Testing function that must be satisfied by the with the buildFunction created node.
		/// </value>
		public Func<B, D, bool> HasTriggeredFunction
		{
			get;
			private set;
		}

		/// <summary>
		///   Constructor for the <see cref="!:HierarchicalTreeNodeBuildHelper" />.
		/// </summary>
		/// <param name="sourceNodeTrigger">Condition that must be fulfilled for the source node to be considered in this rule.</param>
		/// <param name="parentTrigger">Condition that must be fulfilled for the destination parent node to be considered under this rule.</param>
		/// <param name="builderFunction">Function to be used to build the new node.</param>
		/// <param name="hasTriggeredFunction">Function to determine if the rule has been applied already.</param>
		public BuildHierarchicalNodeHelper(Func<B, ConfigurationView, bool> sourceNodeTrigger, Func<C, ConfigurationView, bool> parentTrigger, Func<B, C, D> builderFunction, Func<B, D, bool> hasTriggeredFunction)
		{
			this.SourceNodeTrigger = sourceNodeTrigger;
			this.ParentTrigger = parentTrigger;
			this.BuilderFunction = builderFunction;
			this.HasTriggeredFunction = hasTriggeredFunction;
		}

		/// <summary>
		/// Only nodes of type B can trigger; any other type gives false without calling the
		/// delegate.
		/// </summary>
		public bool IsSourceNodeTrigger(IConfigurationNode sourceNode, ConfigurationView configurationView)
		{
			return sourceNode is B && this.SourceNodeTrigger((B)((object)sourceNode), configurationView);
		}

		public bool IsDestinationParentTrigger(IConfigurationNode destinationParentNode, ConfigurationView configurationView)
		{
			return destinationParentNode is C && this.ParentTrigger((C)((object)destinationParentNode), configurationView);
		}

		/// <summary>
		/// Callers must have checked both triggers first, because a node of the wrong type makes
		/// these casts throw InvalidCastException.
		/// </summary>
		public IConfigurationNode BuildNode(IConfigurationNode sourceNode, IConfigurationNode destinationParentNode)
		{
			return this.BuilderFunction((B)((object)sourceNode), (C)((object)destinationParentNode));
		}

		/// <summary>
		/// Both nodes must have the rule's types before the check delegate is called; otherwise the
		/// rule counts as not applied.
		/// </summary>
		public bool HasTriggered(IConfigurationNode sourceNode, IConfigurationNode triggeredNode)
		{
			return sourceNode is B && triggeredNode is D && this.HasTriggeredFunction((B)((object)sourceNode), (D)((object)triggeredNode));
		}
	}
}
