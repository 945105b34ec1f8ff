/*
 * A WinForms context menu strip that never shows itself. Each Opening is cancelled and a Nevron
 * NContextMenu is shown instead, at OpeningPoint when both coordinates are positive and otherwise
 * at the mouse position. The renderer is copied onto the parent of each command in the Nevron menu
 * when the renderer is set, when a menu is set while a renderer is present, and on every opening.
 * Only the constructors that take a menu apply the fixed layout options.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
	public class LantariaContextMenuStrip : ContextMenuStrip
	{
		/// <summary>
		/// (-1, -1) marks the point as unset. OnOpening also falls back to the mouse position for
		/// any point whose X or Y is zero or less.
		/// </summary>
		private Point m_openingPoint = new Point(-1, -1);
		private NContextMenu m_nContextMenu;
		private NUIRenderer m_commandRenderer;

		public Point OpeningPoint
		{
			get { return m_openingPoint; }
			set { m_openingPoint = value; }
		}

		public NUIRenderer CommandRenderer
		{
			get { return m_commandRenderer; }
			set
			{
				m_commandRenderer = value;
				SetRenderer();
			}
		}

		public NContextMenu CustomContextMenu
		{
			get { return m_nContextMenu; }
			set
			{
				// Unlike the constructors, this setter does not call SetProperties, so a menu
				// assigned here keeps its own layout options.
				m_nContextMenu = value;
				if ((m_nContextMenu != null) && (m_commandRenderer != null))
				{
					SetRenderer();
				}
			}
		}

		public LantariaContextMenuStrip()
		{
			m_nContextMenu = null;
		}

		public LantariaContextMenuStrip(NContextMenu nContextMenu)
		{
			// The menu passed here must not be null, because SetProperties dereferences it at
			// once.
			SetContextMenu(nContextMenu);
		}

		public LantariaContextMenuStrip(NContextMenu nContextMenu, NUIRenderer renderer)
		{
			SetContextMenu(nContextMenu);
			m_commandRenderer = renderer;
			SetRenderer();
		}

		private void SetContextMenu(NContextMenu nContextMenu)
		{
			m_nContextMenu = nContextMenu;
			SetProperties();
		}

		private void SetProperties()
		{
			m_nContextMenu.MenuOptions.ColumnOnLeft = false;
			m_nContextMenu.MenuOptions.ImageSize = new global::System.Drawing.Size(24, 20);
			// The Nevron menu's command size is taken from this strip's MaxItemSize.
			m_nContextMenu.MenuOptions.CommandSize = MaxItemSize;
			m_nContextMenu.MenuOptions.FitInWorkingArea = true;
		}

		private void SetRenderer()
		{
			if ((m_nContextMenu != null) && (m_commandRenderer != null))
			{
				foreach (NCommand nCommand in m_nContextMenu.Commands)
				{
					nCommand.Parent.Renderer = m_commandRenderer;
				}
			}
		}

		protected override void OnOpening(CancelEventArgs e)
		{
			// Cancelling keeps the empty WinForms strip from appearing, so only the Nevron menu is
			// visible.
			e.Cancel = true;

			SetRenderer();

			// Not the appropriate location where we can modify the menu -> the menu is not synchronized with NContextMenu
			if (m_nContextMenu != null)
			{
				if (OpeningPoint.X > 0)
				{
					if (OpeningPoint.Y > 0)
					{
						m_nContextMenu.Show(OpeningPoint);
						return;
					}
				}

				m_nContextMenu.Show(MousePosition);
			}
		}
	}
}
