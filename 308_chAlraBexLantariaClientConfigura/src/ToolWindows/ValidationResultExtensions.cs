using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.ToolWindows
{
	internal static class ValidationResultExtensions
	{
		extension(ValidationResult validationResult)
		{
			public bool IsOnActiveNode
			{
				get
				{
					IHierarchicalTreeNode activeNode = DocumentManager.ActiveNode as IHierarchicalTreeNode;
					return activeNode?.Object != null && Equals(validationResult.ValidationSource.Node, activeNode.Object);
				}
			}
		}
	}
}
