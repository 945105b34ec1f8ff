using System.Windows;
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery
{
    public static class FrameworkElementExtensions
    {
        public static void SetZIndex(this FrameworkElement element, int zIndex)
        {
            Panel.SetZIndex(element, zIndex);
        }
    }
}
