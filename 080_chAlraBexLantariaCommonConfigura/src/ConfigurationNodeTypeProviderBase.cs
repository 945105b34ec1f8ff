using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
	public abstract class ConfigurationNodeTypeProviderBase
	{
		private readonly Dictionary<ElementType, Type> _nodeTypes = new Dictionary<ElementType, Type>();

		public IReadOnlyDictionary<ElementType, Type> NodeTypes => _nodeTypes;

		protected void Register(ElementType elementType, Type nodeType)
		{
			if (nodeType == null)
			{
				throw new ArgumentNullException(nameof(nodeType));
			}

			_nodeTypes[elementType] = nodeType;
		}
	}
}
