/*
 * Wraps four delegates into one dependency rule over three node types: a source type B, a
 * destination parent type C and a built node type D. The predicate methods first check that their
 * arguments have the right types and return false on a mismatch. Only then do they call the
 * matching delegate.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Services.ConfigurationNodeDependency {
	internal class NodeDependency<B, C, D> : INodeDependency where B : IConfigurationNode where C : IConfigurationNode where D : IConfigurationNode {
		public Func<B, ConfigurationView, bool> SourceNodeTrigger {
			get;
			private set;
		}
		public Func<C, ConfigurationView, bool> ParentTrigger {
			get;
			private set;
		}
		public Func<B, C, D> BuilderFunction {
			get;
			private set;
		}

		public Func<B, D, bool> HasTriggeredFunction {
			get;
			private set;
		}

		public NodeDependency(Func<B, ConfigurationView, bool> sourceNodeTrigger, Func<C, ConfigurationView, bool> parentTrigger, Func<B, C, D> builderFunction, Func<B, D, bool> hasTriggeredFunction) {
			SourceNodeTrigger = sourceNodeTrigger;
			ParentTrigger = parentTrigger;
			BuilderFunction = builderFunction;
			HasTriggeredFunction = hasTriggeredFunction;
		}

		public bool IsSourceNodeTrigger(IConfigurationNode sourceNode, ConfigurationView configurationView) {
			// A node of another type is never a trigger, and the delegate is not called for it.
			return sourceNode is B builder && SourceNodeTrigger(builder, configurationView);
		}

		public bool IsDestinationParentTrigger(IConfigurationNode destinationParentNode, ConfigurationView configurationView) {
			return destinationParentNode is C parent && ParentTrigger(parent, configurationView);
		}

		public IConfigurationNode BuildNode(IConfigurationNode sourceNode, IConfigurationNode destinationParentNode) {
			// Casts directly, so arguments of the wrong type throw InvalidCastException. The
			// registry calls this only after both trigger checks have passed for the same nodes.
			return BuilderFunction((B)sourceNode, (C)destinationParentNode);
		}

		public bool HasTriggered(IConfigurationNode sourceNode, IConfigurationNode triggeredNode) {
			if (sourceNode is B sourceNodeTriggerable && triggeredNode is D triggeredNodeTriggerable) {
				return HasTriggeredFunction(sourceNodeTriggerable, triggeredNodeTriggerable);
			}

			return false;
		}
	}
}
