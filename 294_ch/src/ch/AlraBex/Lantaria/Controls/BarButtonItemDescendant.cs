/*
 * Defines a bar button item and a link type whose tooltip check is always true, then registers the
 * pair with one paint style of a bar controller. The registration pairs the two types with the
 * stock button view info and a painter built for that same paint style.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Painters;
using DevExpress.XtraBars.Styles;
using DevExpress.XtraBars.ViewInfo;

namespace ch.AlraBex.Lantaria.Controls

{
  public class BarButtonItemDescendant : BarButtonItem
  {
    public BarButtonItemDescendant()
    {
    }




    public BarButtonItemDescendant(BarManager manager, string caption)
      : base(manager, caption)
    {
    }




    public BarButtonItemDescendant(BarManager manager, string caption, int imageIndex)
      : base(manager, caption, imageIndex)
    {
    }




    public BarButtonItemDescendant(BarManager manager, string caption, int imageIndex,
      BarShortcut shortcut)
      : base(manager, caption, imageIndex, shortcut)
    {
    }
  }




  public class BarButtonItemLinkDescendant : BarButtonItemLink
  {
    /// <summary>
    /// Tooltips are allowed for every link of this type, whatever the base class would decide.
    /// </summary>
    protected override bool IsAllowToolTip => true;




    protected BarButtonItemLinkDescendant(BarItemLinkReadOnlyCollection barItemLinkReadOnlyCollection,
      BarItem barItem, object linkedObject)
      : base(barItemLinkReadOnlyCollection, barItem, linkedObject)
    {
    }
  }




  public static class ItemRegistrationHelper
  {
    public static void RegisterCustomItems(BarAndDockingController controller)
    {
      // The painter built below receives this same paint style instance.
      var paintStyle = controller.PaintStyles[global::StringTable.Get(19928)];

      paintStyle.ItemInfoCollection.Add(
        new BarItemInfo(global::StringTable.Get(19893), global::StringTable.Get(19876),
          0,
          typeof(BarButtonItemDescendant),
          typeof(BarButtonItemLinkDescendant),
          typeof(BarButtonLinkViewInfo),
          new BarButtonLinkPainter(paintStyle),
          true, true));
    }
  }
}
