/*
 * Working data for the tree search toolbar: the matched nodes, backward and forward RoundStack
 * histories each created with 10, a temporary list, and one archive list of nodes for each
 * DataType value. The constructor fills the archive with an empty list for every enum value, so a
 * lookup by any DataType finds a list. ClearArchive empties those lists but keeps their keys.
 * ClearAll also empties the histories, the matches and the temporary list.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.DataTypes;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
	public class SearchToolbarTempData
	{
		private IList<LantariaTreeNode> m_matchedNodes = new List<LantariaTreeNode>();
		private RoundStack<LantariaTreeNode> m_forwardHistory = new RoundStack<LantariaTreeNode>(10);
		private RoundStack<LantariaTreeNode> m_backwardHistory = new RoundStack<LantariaTreeNode>(10);
		private readonly IList<LantariaTreeNode> m_tempRepository = new List<LantariaTreeNode>();
		private readonly Dictionary<DataType, List<LantariaTreeNode>> m_archiveCollection = new Dictionary<DataType, List<LantariaTreeNode>>();

		public SearchToolbarTempData()
		{
			foreach (DataType dataType in global::System.Enum.GetValues(typeof(DataType)))
			{
				m_archiveCollection[dataType] = new List<LantariaTreeNode>();
			}
		}

		public Dictionary<DataType, List<LantariaTreeNode>> ArchiveCollection
		{
			get { return m_archiveCollection; }
		}

		public RoundStack<LantariaTreeNode> BackwardHistory
		{
			get { return m_backwardHistory; }
			set { m_backwardHistory = value; }
		}

		public IList<LantariaTreeNode> MatchedNodes
		{
			get { return m_matchedNodes; }
			set { m_matchedNodes = value; }
		}

		public RoundStack<LantariaTreeNode> ForwardHistory
		{
			get { return m_forwardHistory; }
			set { m_forwardHistory = value; }
		}

		public void ClearArchive()
		{
			foreach (List<LantariaTreeNode> archive in m_archiveCollection.Values)
			{
				archive.Clear();
			}
		}

		public void ClearAll()
		{
			ClearArchive();

			m_backwardHistory.Clear();
			m_forwardHistory.Clear();

			// Clears whichever list MatchedNodes holds at that moment, which may be one a caller
			// assigned and still shares.
			m_matchedNodes.Clear();
			m_tempRepository.Clear();
		}
	}
}
