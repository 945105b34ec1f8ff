/*
 * Specializes the extraction tree node for integrated time-domain extractions, which appear in the
 * hardware view with DmsXtranTimeDomainExtractionPane. Its static factory builds a named
 * extraction seeded with one scalar entity. Its only child action adds or pastes scalar entities.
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

internal class DmsXtranIntegratedTimeDomainExtractionTreeNode : DmsXtranExtractionTreeNode<XtranIntegratedTimeDomainExtractionGraphNode, DmsXtranIntegratedTimeDomainExtraction>
{
	//Gives the order of appearance when sorted
	public override int SortIndex => base.SortIndex + 3;

	public DmsXtranIntegratedTimeDomainExtractionTreeNode(XtranIntegratedTimeDomainExtractionGraphNode graphNode, IConfiguratorTreeFactory factory)
		: base(graphNode, ConfigurationView.Hardware, factory)
	{
	}

	/// <summary>
	/// creates a new instance of the configuration node object.
	/// </summary>
	/// <param name="extractions">List of extractions.</param>
	/// <param name="defaultName">Name of the default.</param>
	public static DmsXtranIntegratedTimeDomainExtraction CreateNewConfigurationNode(IEnumerable<DmsXtranExtraction> extractions, string defaultName)
	{
		// When defaultName is null or empty, the name falls back to the configuration type's name
		// before ConfigurationAutoNaming derives the final name from the existing extractions.
		DmsXtranIntegratedTimeDomainExtraction node = new DmsXtranIntegratedTimeDomainExtraction();
		if (string.IsNullOrEmpty(defaultName))
		{
			defaultName = node.Type.Name;
		}
		node.Name = ConfigurationAutoNaming.GetCreatedObjectName<DmsXtranExtraction>(extractions, defaultName);
		//create datasource.
		node.DataEntities.Add(DmsXtranScalarDataEntityTreeNode.CreateNewConfigurationNode(node, null));
		// The new extraction already contains one scalar entity, created with a null default name.
		return node;
	}

	protected override Type[] GetPaneTypes()
	{
		return new Type[1] { typeof(DmsXtranTimeDomainExtractionPane) };
	}

	protected override IConfiguratorTreeNodeAction[] BuildActions()
	{
		// Only scalar entities can be added here, through the base class new-item and paste
		// handlers.
		return new IConfiguratorTreeNodeAction[1]
		{
			new NewChildTreeNodeAction(DmsConfigurationNodeTypeProvider.DmsXtranScalarDataEntity, new Guid("82c7e11a-d7d3-4f32-a6f5-1640d2ed678e"), CreateNodeFromNewScalarEntity, CreateNodeFromPastScalarEntity)
		};
	}
}
