using System;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Panes
{
	public class SingleNodePaneHelper<T> where T : class, ISystemManagerNode
	{
		private ISystemManagerNode[] m_systemManagerNodes;

		private T m_node;

		public event EventHandler<SingleNodePaneHelper<T>, EventArgs> NodeChanging;

		public event EventHandler<SingleNodePaneHelper<T>, EventArgs> NodeChanged;

		public T Node => m_node;

		public ISystemManagerNode[] SystemManagerNodes
		{
			get
			{
				return m_systemManagerNodes;
			}
			set
			{
				m_systemManagerNodes = value;
				T node = (value != null && value.Length == 1) ? (value[0] as T) : null;
				if (node != m_node)
				{
					NodeChanging?.Invoke(this, EventArgs.Empty);
					m_node = node;
					NodeChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}
	}
}
