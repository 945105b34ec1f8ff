/*
 * Base for analysis parameter entities. It binds one configuration node to one definition and
 * rejects null for either at construction. Subclasses supply the parameter type, physical quantity
 * and compatible rectifiers. The identifier pairs the node Id with the definition's Guid.
 */
using System;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter
{
	public abstract class AnalysisParameterEntity : IAnalysisParameterEntity
	{
		private readonly IConfigurationNode m_configurationNode;

		private readonly AnalysisParameterDefinition m_definition;

		private AnalysisParameterEntityIdentifier m_identifier;

		public abstract AnalysisParameterType Type { get; }

		public abstract PhysicalQuantity PhysicalQuantity { get; }

		public abstract System.Collections.Generic.IEnumerable<Rectifier> CompatibleRectifiers { get; }

		public AnalysisParameterEntityIdentifier Identifier
		{
			get
			{
				// Created on the first read and then reused, so later reads return the same
				// instance.
				if (m_identifier == null)
				{
					// The cast uses an explicit conversion from the definition to its Guid, which
					// becomes the definition half of the identifier.
					m_identifier = new AnalysisParameterEntityIdentifier(m_configurationNode.Id, (Guid)m_definition);
				}
				return m_identifier;
			}
		}

		public AnalysisParameterDefinition Definition => m_definition;

		public IConfigurationNode ConfigurationNode => m_configurationNode;

		protected AnalysisParameterEntity(IConfigurationNode configurationNode, AnalysisParameterDefinition definition)
		{
			if (configurationNode == null)
			{
				throw new ArgumentNullException("configurationNode");
			}
			if (definition == null)
			{
				throw new ArgumentNullException("definition");
			}
			m_configurationNode = configurationNode;
			m_definition = definition;
		}
	}
}
