/*
 * Serializable state with one flag: whether the tree search toolbar shows only the selected
 * entities.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
	[Serializable]
	public class LantariaTreeSearchToolbarCommandState
	{
		private bool m_showSelectedEntitiesOnly;

		public bool ShowSelectedEntitiesOnly
		{
			get { return m_showSelectedEntitiesOnly; }
			set { m_showSelectedEntitiesOnly = value; }
		}
	}
}
