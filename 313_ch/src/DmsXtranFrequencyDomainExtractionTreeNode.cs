/*
 * Specializes the extraction tree node for frequency-domain extractions, which appear in the
 * hardware view with DmsXtranFrequencyDomainExtractionPane. A static factory builds a named
 * extraction that already holds one scalar entity. Four child actions route new and pasted scalar,
 * vector, phasor and frequency-line entities to the base class handlers.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

internal class DmsXtranFrequencyDomainExtractionTreeNode : DmsXtranExtractionTreeNode<FrequencyDomainExtractionGraphNode, DmsXtranFrequencyDomainExtraction>
{
	//Gives the order of appearance when sorted
	public override int SortIndex => base.SortIndex + 2;

	public DmsXtranFrequencyDomainExtractionTreeNode(FrequencyDomainExtractionGraphNode graphNode, IConfiguratorTreeFactory factory)
		: base(graphNode, ConfigurationView.Hardware, factory)
	{
	}

	/// <summary>
	/// creates a new instance of the configuration node object.
	/// </summary>
	/// <param name="extractions">List of extractions.</param>
	/// <param name="defaultName">Name of the default.</param>
	public static DmsXtranFrequencyDomainExtraction CreateNewConfigurationNode(IEnumerable<DmsXtranExtraction> extractions, string defaultName)
	{
		// When defaultName is null or empty, the name falls back to the configuration type's name.
		// ConfigurationAutoNaming then derives the final name from it and the existing
		// extractions.
		DmsXtranFrequencyDomainExtraction node = new DmsXtranFrequencyDomainExtraction();
		if (string.IsNullOrEmpty(defaultName))
		{
			defaultName = node.Type.Name;
		}
		node.Name = ConfigurationAutoNaming.GetCreatedObjectName<DmsXtranExtraction>(extractions, defaultName);
		//create datasource.
		node.DataEntities.Add(DmsXtranScalarDataEntityTreeNode.CreateNewConfigurationNode(node, null));
		// The returned extraction already holds one scalar entity, created with a null default
		// name.
		return node;
	}

	protected override Type[] GetPaneTypes()
	{
		return new Type[1] { typeof(DmsXtranFrequencyDomainExtractionPane) };
	}

	protected override IConfiguratorTreeNodeAction[] BuildActions()
	{
		// Each action pairs an entity type and a fixed identifier with two base class handlers,
		// one for a new entity and one for a pasted entity. The array order is the order in which
		// the actions are returned.
		return new IConfiguratorTreeNodeAction[4]
		{
			new NewChildTreeNodeAction(DmsConfigurationNodeTypeProvider.DmsXtranScalarDataEntity, new Guid("aa63e628-8a55-4ede-9644-aeab3dfcdbfd"), CreateNodeFromNewScalarEntity, CreateNodeFromPastScalarEntity),
			new NewChildTreeNodeAction(DmsConfigurationNodeTypeProvider.DmsXtranVectorDataEntity, new Guid("0a50ba22-c9bc-4f4c-b7b4-d72336b23b6d"), CreateNodeFromVectorEntity, CreateNodeFromPastVectorEntity),
			new NewChildTreeNodeAction(DmsConfigurationNodeTypeProvider.DmsXtranPhasorDataEntity, new Guid("081c0bcc-989a-4a16-9c32-f43ade540e44"), CreateNodeFromPhasorEntity, CreateNodeFromPastPhasorEntity),
			new NewChildTreeNodeAction(DmsConfigurationNodeTypeProvider.DmsXtranFrequencyLineDataEntity, new Guid("39f318ce-07f8-4ae3-95c9-95258fbd6afb"), CreateNodeFromFrequencyLineEntity, CreateNodeFromPastFrequencyLineEntity)
		};
	}
}
