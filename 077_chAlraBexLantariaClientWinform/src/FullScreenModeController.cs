/*
 * Switches a form between its normal layout and a borderless full-screen mode that covers the
 * screen the form is on. In full-screen mode it hides the bars and the chosen dock panels and
 * shows a single exit bar as the main menu. Setting FullScreenMode acts only on a real change.
 * Entering saves the window state, border, bounds, main menu, each bar's visibility and dock
 * position, and the dock layout. Exiting restores them from those saved values, so an exit depends
 * on a preceding enter. The Escape key and the exit button both end full-screen mode by setting
 * the property to false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Winform.Properties;
using ch.AlraBex.Lantaria.Logging;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Winform
{
	using Resources = ch.AlraBex.Lantaria.Client.Winform.Properties.Resources;
  /// <summary>
  /// Manages the application switch to fullscreen mode and its return.
  /// </summary>
  public class FullScreenModeController
  {
    private readonly Bar m_exitBar;
    private readonly BarButtonItem m_exitButtonItemLink;
    /// <summary>
    /// Current mode. The setter compares against it, so a second enter cannot overwrite the saved
    /// state.
    /// </summary>
    private bool m_fullScreenMode;
    /// <summary>
    /// Dock layout snapshot. A new stream is written on each enter, then read and disposed on the
    /// matching exit.
    /// </summary>
    private MemoryStream m_dockManagerSavedLayout;
    private readonly XtraForm m_form;
    private readonly BarManager m_barManager;
    private readonly IEnumerable<DockPanel> m_dockPanelsToHide;
    private readonly DockManager m_dockManager;
    private Bar m_previousMenuBar;
    private FormWindowState m_previousFormWindowState;
    private FormBorderStyle m_previousFormBorderStyle;
    private Rectangle m_previousFormBounds;
    /// <summary>
    /// Per-bar snapshot, cleared and refilled on each enter and replayed on exit.
    /// </summary>
    private readonly Dictionary<Bar, State> m_previousBarsVisibleState = new Dictionary<Bar, State>();

    /// <see cref="FullScreenMode">Property</see>
    public bool FullScreenMode
    {
      get
      {
        return m_fullScreenMode;
      }
      set
      {
        if (m_fullScreenMode != value)
        {
          m_fullScreenMode = value;
          if (m_fullScreenMode)
          {
            EnterFullScreenMode();
          }
          else
          {
            ExitFullScreenMode();
          }
        }
      }
    }


    /// <summary>
    /// Initializes a new instance of the <see cref="FullScreenModeController"></see> class.
    /// </summary>
    /// <param name="form">The form.</param>
    /// <param name="barManager">The bar manager.</param>
    /// <param name="dockPanelsToHide">The dock panels to hide.</param>
    /// <param name="dockManager">The dock manager.</param>
    public FullScreenModeController(XtraForm form, BarManager barManager, IEnumerable<DockPanel> dockPanelsToHide, DockManager dockManager)
    {
      if (form == null) { throw new ArgumentNullException("form"); }
      if (barManager == null) { throw new ArgumentNullException("barManager"); }
      if (dockPanelsToHide == null) { throw new ArgumentNullException("dockPanelsToHide"); }
      if (dockManager == null) { throw new ArgumentNullException("dockManager"); }
      m_form = form;
      // KeyPreview lets the form see Escape before the focused child control handles it.
      m_form.KeyPreview = true;
      m_form.KeyDown -= OnFormKeyDown;
      m_form.KeyDown += OnFormKeyDown;

      m_barManager = barManager;
      m_dockPanelsToHide = dockPanelsToHide;
      m_dockManager = dockManager;

      m_exitButtonItemLink = new BarButtonItem(m_barManager, Resources.FullScreeModeController_ExitFullScreeMode);
      m_exitButtonItemLink.ItemClick += OnExitButtonItemLinkItemClick;

      // Created hidden and docked at the top. It becomes visible only while full-screen mode is
      // active.
      m_exitBar = new Bar(m_barManager, Resources.FullScreeModeController_FullScreeBarName) { Visible = false, DockStyle = BarDockStyle.Top };
      m_exitBar.ItemLinks.Add(m_exitButtonItemLink);
    }

    private void OnFormKeyDown(object sender, KeyEventArgs e)
    {
      if ((e.KeyCode == Keys.Escape) && FullScreenMode)
      {
        FullScreenMode = false;
      }
    }

    private void EnterFullScreenMode()
    {
      // Both managers batch their layout changes until the EndUpdate calls at the end, which run
      // in reverse order.
      m_barManager.BeginUpdate();
      m_dockManager.BeginUpdate();

      m_previousFormWindowState = m_form.WindowState;
      m_previousFormBorderStyle = m_form.FormBorderStyle;
      m_previousFormBounds = m_form.Bounds;
      m_previousMenuBar = m_barManager.MainMenu;

      // The form is set to Normal before its bounds are assigned, so a maximized form does not
      // keep its maximized size instead of the screen bounds.
      m_form.WindowState = FormWindowState.Normal;
      m_form.FormBorderStyle = FormBorderStyle.None;

      // Screen.FromControl picks the screen holding the largest part of the form. Its Bounds,
      // unlike WorkingArea, include the taskbar area.
      var currentScreen = Screen.FromControl(m_form);
      m_form.Bounds = currentScreen.Bounds;

      m_previousBarsVisibleState.Clear();

      // The exit bar is excluded so it is neither hidden nor recorded for restoring.
      foreach (var bar in m_barManager.Bars.OfType<Bar>().Except(new[] { m_exitBar }))
      {
        m_previousBarsVisibleState.Add(bar, new State(bar.Visible, bar.DockCol, bar.DockRow));
        bar.Visible = false;
        // The handler is attached after the bar is hidden, so hiding the bar here is not recorded
        // as a change.
        bar.VisibleChanged += OnBarVisibleChanged;
      }

      m_dockManagerSavedLayout = new MemoryStream();
      m_dockManager.SaveToStream(m_dockManagerSavedLayout);
      // Rewound so RestoreFromStream on exit reads the layout from the beginning.
      m_dockManagerSavedLayout.Seek(0, SeekOrigin.Begin);

      foreach (var dockPanel in m_dockPanelsToHide.Distinct())
      {
        dockPanel.Visible = false;
      }

      m_barManager.MainMenu = m_exitBar;
      m_exitBar.Visible = true;
      m_exitBar.Reset();
      m_exitButtonItemLink.Reset();

      m_dockManager.EndUpdate();
      m_barManager.EndUpdate();
    }

    private void ExitFullScreenMode()
    {
      m_barManager.BeginUpdate();
      m_dockManager.BeginUpdate();

      // The exit bar is hidden before the original main menu is put back.
      m_exitBar.Visible = false;
      m_barManager.MainMenu = m_previousMenuBar;

      m_form.WindowState = m_previousFormWindowState;
      m_form.FormBorderStyle = m_previousFormBorderStyle;
      m_form.Bounds = m_previousFormBounds;

      foreach (var bar in m_previousBarsVisibleState)
      {
        // The handler is detached before the visibility is restored. Otherwise setting Visible to
        // true would run OnBarVisibleChanged and hide the bar again.
        bar.Key.VisibleChanged -= OnBarVisibleChanged;
        bar.Key.DockCol = bar.Value.Column;
        bar.Key.DockRow = bar.Value.Row;
        bar.Key.Visible = bar.Value.Visible;
      }

      // Dock rows and columns are applied only after every bar has its values, so each bar is
      // placed against the others' final positions.
      m_previousBarsVisibleState.Keys.ForEach(b => b.ApplyDockRowCol());

      // The stream is disposed after restoring, so each exit uses the layout saved by the enter
      // that preceded it.
      m_dockManager.RestoreFromStream(m_dockManagerSavedLayout);
      m_dockManagerSavedLayout.Dispose();

      m_dockManager.EndUpdate();
      m_barManager.EndUpdate();
    }

    private void OnExitButtonItemLinkItemClick(object sender, ItemClickEventArgs e)
    {
      UserActionLogger.Log("ch.AlraBex.Lantaria.Client.Winform", "FullScreenModeController.OnExitButtonItemLinkItemClick", Array.Empty<object>());
      FullScreenMode = false;
    }

    private void OnBarVisibleChanged(object sender, EventArgs e)
    {
      var senderBar = sender as Bar;
      if (senderBar != null)
      {
        // Only bars hidden on enter are subscribed, so the lookup finds the sender. The bar is
        // then forced hidden again while full-screen mode lasts.
        m_previousBarsVisibleState[senderBar].Visible = senderBar.Visible;
        senderBar.Visible = false;
      }
    }

    /// <summary>
    /// Snapshot of one bar. Visible is writable so OnBarVisibleChanged can update it, while the
    /// dock position is fixed at capture time.
    /// </summary>
    private class State
    {
      public bool Visible { get; set; }
      public int Column { get; private set; }
      public int Row { get; private set; }

      public State(bool visible, int column, int dockRow)
      {
        Visible = visible;
        Column = column;
        Row = dockRow;
      }
    }
  }
}
