/*
 * Keeps a submenu listing the document layouts of an IDocumentLayoutOwner, with one button per
 * layout placed above the items that existed at construction. The owner's layout-added and
 * layout-removed events drive RegisterDocumentLayout and UnregisterDocumentLayout, which keep
 * m_documentLayouts and the buttons paired. Both throw ArgumentException when a layout is added
 * twice or is removed without having been registered. Clearing drops every link and then adds the
 * captured original items back. Clicking a button sets the owner's ActiveDocumentLayout, and a
 * rename updates the matching captions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars;
using ch.AlraBex.Lantaria.Client.Winform.Properties;

namespace ch.AlraBex.Lantaria.Client.Winform
{
	using Resources = ch.AlraBex.Lantaria.Client.Winform.Properties.Resources;
	public class ViewMenuController : IDisposable
	{
		public ViewMenuController(BarSubItem barSubItem, IDocumentLayoutOwner documentLayoutOwner)
		{
			m_barSubItem = barSubItem;
			m_documentLayoutOwner = documentLayoutOwner;
			m_documentLayouts = new List<IDocumentLayout>();
			// Initializes the bar manager before the existing links are read and captured below.
			m_barSubItem.Manager.ForceInitialize();
			if (m_barSubItem.ItemLinks.Count > 0)
			{
				m_barSubItem.ItemLinks[0].BeginGroup = true;
			}
			// Captures the items, not the links, present now; RestoreOriginalsItems adds these
			// back after each clear.
			m_originalBarItemLinks = (from b in m_barSubItem.ItemLinks.OfType<BarItemLink>()
											  select b.Item).ToList<BarItem>();
			m_documentLayoutOwner.DocumentLayoutAdded += OnDocumentLayoutOwnerDocumentLayoutAdded;
			m_documentLayoutOwner.DocumentLayoutRemoved += OnDocumentLayoutOwnerDocumentLayoutRemoved;
		}

		/// <summary>
		/// Takes a snapshot first because UnregisterAllDocumentsLayouts empties m_documentLayouts.
		/// </summary>
		public void ForceTotalRefresh()
		{
			List<IDocumentLayout> list = m_documentLayouts.ToList<IDocumentLayout>();
			UnregisterAllDocumentsLayouts();
			foreach (IDocumentLayout documentLayout in list)
			{
				RegisterDocumentLayout(documentLayout);
			}
		}

		public void Dispose()
		{
			if (m_documentLayoutOwner != null)
			{
				m_documentLayoutOwner.DocumentLayoutAdded -= OnDocumentLayoutOwnerDocumentLayoutAdded;
				m_documentLayoutOwner.DocumentLayoutRemoved -= OnDocumentLayoutOwnerDocumentLayoutRemoved;
			}
		}

		/// <summary>
		/// ClearLinks removes every link, including the original ones, which RestoreOriginalsItems
		/// then adds back in their captured order.
		/// </summary>
		public void UnregisterAllDocumentsLayouts()
		{
			foreach (IDocumentLayout documentLayout in m_documentLayouts.ToList<IDocumentLayout>())
			{
				UnregisterDocumentLayout(documentLayout);
			}
			m_barSubItem.ClearLinks();
			m_documentLayouts.Clear();
			RestoreOriginalsItems();
		}

		/// <summary>
		/// The links added back are new, so the group start on the first one has to be set again.
		/// </summary>
		private void RestoreOriginalsItems()
		{
			foreach (BarItem barItemLink in m_originalBarItemLinks)
			{
				m_barSubItem.AddItem(barItemLink);
			}
			if (m_barSubItem.ItemLinks.Count > 0)
			{
				m_barSubItem.ItemLinks[0].BeginGroup = true;
			}
		}

		/// <summary>
		/// A duplicate registration throws, so the same layout being reported as added twice raises
		/// an exception from the event handler. The newest layout is inserted at the top, and its
		/// button Id is the view model's UniqueId.
		/// </summary>
		private void RegisterDocumentLayout(IDocumentLayout documentLayout)
		{
			lock (this)
			{
				if (m_documentLayouts.Contains(documentLayout))
				{
					throw new ArgumentException("documentLayout");
				}
				m_documentLayouts.Add(documentLayout);
				documentLayout.NameChanged += OnDocumentLayoutNameChanged;
				BarButtonItem barButtonItem = new BarButtonItem(m_barSubItem.Manager, documentLayout.DocumentLayoutViewModel.Name)
				{
					Id = documentLayout.DocumentLayoutViewModel.UniqueId,
					Tag = documentLayout,
					Glyph = Resources.modify_plot_layout
				};
				barButtonItem.ItemClick += OnMenuItemClick;
				m_barSubItem.ItemLinks.Insert(0, barButtonItem);
			}
		}

		/// <summary>
		/// An unregistered layout throws. Each matching button has its Tag cleared, its link
		/// removed and its item disposed, so nothing in the menu keeps pointing at the layout.
		/// </summary>
		private void UnregisterDocumentLayout(IDocumentLayout documentLayout)
		{
			lock (this)
			{
				if (!m_documentLayouts.Contains(documentLayout))
				{
					throw new ArgumentException("documentLayout");
				}
				m_documentLayouts.Remove(documentLayout);
				foreach (BarItemLink barItemLink in GetMatchingBarItemLinks(documentLayout))
				{
					barItemLink.Item.Tag = null;
					var barItem = barItemLink.Item;
					m_barSubItem.RemoveLink(barItemLink);
					barItem.Dispose();
					documentLayout.NameChanged -= OnDocumentLayoutNameChanged;
				}
			}
		}

		/// <summary>
		/// Matches by view-model Id rather than by reference, so a different layout instance with
		/// an equal Id also matches; ToArray lets callers remove links while looping.
		/// </summary>
		private IEnumerable<BarItemLink> GetMatchingBarItemLinks(IDocumentLayout documentLayout)
		{
			return (from i in m_barSubItem.ItemLinks.OfType<BarItemLink>()
					 where i.Item.Tag is IDocumentLayout && ((IDocumentLayout)i.Item.Tag).DocumentLayoutViewModel.Id.Equals(documentLayout.DocumentLayoutViewModel.Id)
					 select i).ToArray<BarItemLink>();
		}

		private void OnDocumentLayoutOwnerDocumentLayoutAdded(IDocumentLayoutOwner documentLayoutOwner, DocumentLayoutAddedEventArgs args)
		{
			if (args.DocumentLayout == null)
			{
				return;
			}
			RegisterDocumentLayout(args.DocumentLayout);
		}

		private void OnDocumentLayoutOwnerDocumentLayoutRemoved(IDocumentLayoutOwner documentLayoutOwner, DocumentLayoutRemovedEventArgs args)
		{
			if (args.DocumentLayout == null)
			{
				return;
			}
			UnregisterDocumentLayout(args.DocumentLayout);
		}

		private void OnDocumentLayoutNameChanged(IDocumentLayout documentLayout, EventArgs args)
		{
			foreach (BarItemLink barItemLink in GetMatchingBarItemLinks(documentLayout))
			{
				barItemLink.Caption = documentLayout.DocumentLayoutViewModel.Name;
			}
		}

		/// <summary>
		/// A click makes the button's tagged layout the owner's active layout; items without an
		/// IDocumentLayout tag, including the original items, do nothing.
		/// </summary>
		private void OnMenuItemClick(object sender, ItemClickEventArgs e)
		{
			IDocumentLayout documentLayout = e.Item.Tag as IDocumentLayout;
			if (documentLayout == null)
			{
				return;
			}
			m_documentLayoutOwner.ActiveDocumentLayout = documentLayout;
		}

		private readonly BarSubItem m_barSubItem;

		private readonly IDocumentLayoutOwner m_documentLayoutOwner;

		private readonly List<IDocumentLayout> m_documentLayouts;

		private readonly List<BarItem> m_originalBarItemLinks;
	}
}
