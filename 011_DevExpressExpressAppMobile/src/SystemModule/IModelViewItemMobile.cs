/*
 * Adds an ActionItemPaintStyle setting to view items, declared to default to
 * ActionItemPaintStyle.Default.
 */
using System.ComponentModel;
using DevExpress.ExpressApp.Templates;
namespace DevExpress.ExpressApp.Mobile.SystemModule
{
    public interface IModelViewItemMobile
    {
        [DefaultValue(ActionItemPaintStyle.Default)]
        ActionItemPaintStyle VariantShowItem { get; set; }
    }
}
