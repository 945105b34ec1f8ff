/*
 * Adds a mobile visibility flag to views, declared to default to false.
 */
using System.ComponentModel;
namespace DevExpress.ExpressApp.Mobile.SystemModule
{
    public interface IModelViewMobile
    {
        [DefaultValue(false)]
        bool MobileVisible { get; set; }
    }
}
