using System.Drawing;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using Nevron.UI;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
  /// <summary>
  ///   Tab control renderer drawing the text of the selected tab in bold.
  /// </summary>
  public class LantariaTabControlRenderer : NTabControlRenderer
  {
    #region construction / destruction

    /// <summary>
    ///   Initializes a new instance of the
    ///   <see cref="LantariaTabControlRenderer"/> class.
    /// </summary>
    /// <param name="tabControl">The tab control.</param>
    public LantariaTabControlRenderer(NTabControl tabControl)
      : base(tabControl)
    {
    }

    #endregion

    /// <summary>
    ///   Called when tab text should be drawn.
    /// </summary>
    /// <param name="g">The graphics to use for drawing.</param>
    protected override void DrawTabText(Graphics g)
    {
      // Unselected tabs keep the base rendering; only the selected tab is drawn in bold.
      if (m_Tab.Selected == false)
      {
        base.DrawTabText(g);
        return;
      }

      NTabControl tabControl = Parent as NTabControl;

      // Without an NTabControl parent there is no alignment or orientation to read, so the base
      // rendering is used.
      if (tabControl == null)
      {
        base.DrawTabText(g);
        return;
      }

      // The bold font is derived from the parent's font so size and family match the other tabs.
      Font textFont = new Font(Parent.Font, FontStyle.Bold);

      TextOrientation orientation = tabControl.TextOrientation;

      // A Default orientation is resolved from the tab side: top and bottom draw horizontally,
      // left rotates counter-clockwise, right rotates clockwise. An explicit orientation is kept
      // as set.
      switch (tabControl.TabAlign)
      {
      case TabAlign.Bottom:
      case TabAlign.Top:
        if (orientation == TextOrientation.Default)
        {
          orientation = TextOrientation.Horizontal;
        }
        break;
      case TabAlign.Left:
        if (orientation == TextOrientation.Default)
        {
          orientation = TextOrientation.Rotate90CounterClockwise;
        }
        break;
      case TabAlign.Right:
        if (orientation == TextOrientation.Default)
        {
          orientation = TextOrientation.Rotate90Clockwise;
        }
        break;
      }

      // calculate the text color
      Color textColor;
      textColor = GetTabTextColor();

      NRectangle textBounds = new NRectangle(m_Tab.TextBounds);

      NTextRenderer.DrawText(
        g, textFont, textBounds, m_Tab.Text, textColor, 0, orientation);
    }
  }
}
