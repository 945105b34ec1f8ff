using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Controls
{
	/// <summary>
	/// Collection of LantariaTab
	/// </summary>
	public class LantariaTabCollection : IEnumerable<LantariaTab>
	{
		#region Members

		/// <summary>
		/// The strip handed to every tab added through this wrapper, so each tab knows the strip it
		/// belongs to.
		/// </summary>
		private readonly LantariaTabStrip m_owner;
		private readonly Nevron.UI.WinForm.Controls.NTabCollection m_baseCollection;

		#endregion

		#region Properties

		/// <summary>
		/// Null when no tab is hovered or when the hovered tab is not an LantariaTab.
		/// </summary>
		public LantariaTab HoveredTab => m_baseCollection.HoveredTab as LantariaTab;

		public LantariaTab this[int index]
		{
			get
			{
				// Items that are not LantariaTab come back as null here rather than throwing.
				return m_baseCollection[index] as LantariaTab;
			}
			set
			{
				m_baseCollection[index] = value;
			}
		}

		public int Count => m_baseCollection.Count;

		#endregion

		#region Construction

		internal LantariaTabCollection(Nevron.UI.WinForm.Controls.NTabCollection baseCollection, LantariaTabStrip owner)
		{
			if (baseCollection == null)
			{
				throw new ArgumentNullException("baseCollection");
			}
			if (owner == null)
			{
				throw new ArgumentNullException("owner");
			}

			m_baseCollection = baseCollection;
			m_owner = owner;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Owner is assigned before the base add, so the tab already knows its strip while the base
		/// collection handles it.
		/// </summary>
		public int Add(LantariaTab tab)
		{
			tab.Owner = m_owner;
			return m_baseCollection.Add(tab);
		}

		public void AddRange(LantariaTab[] tabs)
		{
			foreach (var tab in tabs)
			{
				tab.Owner = m_owner;
			}
			m_baseCollection.AddRange(tabs);
		}

		public void ClearCapture()
		{
			m_baseCollection.ClearCapture();
		}

		public void DisposeChildren()
		{
			m_baseCollection.DisposeChildren();
		}

		public LantariaTab GetCapture()
		{
			return m_baseCollection.GetCapture() as LantariaTab;
		}

		public int IndexOf(LantariaTab tab)
		{
			return m_baseCollection.IndexOf(tab);
		}

		public void Insert(int index, LantariaTab tab)
		{
			tab.Owner = m_owner;
			m_baseCollection.Insert(index, tab);
		}

		public void Remove(LantariaTab tab)
		{
			// Owner is cleared before removal, whether or not the tab was in this collection.
			tab.Owner = null;
			m_baseCollection.Remove(tab);
		}

		public void Resume(bool update)
		{
			m_baseCollection.Resume(update);
		}

		public LantariaTab TabFromPoint(System.Drawing.Point pt)
		{
			return m_baseCollection.TabFromPoint(pt) as LantariaTab;
		}

		public int TabIndexFromParam(object param)
		{
			return m_baseCollection.TabIndexFromParam(param);
		}

		// Implement generic enumerator, using non-generic
		IEnumerator<LantariaTab> IEnumerable<LantariaTab>.GetEnumerator()
		{
			// Cast throws InvalidCastException on an item that is not an LantariaTab, unlike the
			// indexer, which yields null.
			return m_baseCollection.Cast<LantariaTab>().GetEnumerator();
		}

		// Implement non-generic enumerator
		IEnumerator IEnumerable.GetEnumerator()
		{
			return m_baseCollection.GetEnumerator();
		}

		#endregion
	}
}
