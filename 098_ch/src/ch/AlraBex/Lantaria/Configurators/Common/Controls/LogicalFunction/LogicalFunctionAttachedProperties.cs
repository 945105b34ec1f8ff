/*
 * Lets any WPF element carry a ContainerZone record (index, position and size) as an attached
 * property, stored and read through the static Set/Get pair below.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.LogicalFunction
{
    /// <summary>
    /// Plain mutable data holder with no change notification, so editing its properties after it is
    /// attached does not itself raise any property change.
    /// </summary>
    public class ContainerZone
    {
        public int Index { get; set; }

        public Point Position { get; set; }
        public double Height { get; set; }
        public double Width { get; set; }
    }
    public static class LogicalFunctionAttachedProperties
    {
        /// <summary>
        /// The metadata default is null, so an element never given a zone reports null.
        /// </summary>
        public static readonly DependencyProperty ContainerZoneProperty = DependencyProperty.RegisterAttached(
          "ContainerZone", typeof(ContainerZone), typeof(LogicalFunctionAttachedProperties), new PropertyMetadata(default(List<ContainerZone>)));
        

        public static void SetContainerZone(DependencyObject element, ContainerZone value)
        {
            element.SetValue(ContainerZoneProperty, value);
        }
        /// <summary>
        /// The cast returns null for elements without a set value.
        /// </summary>
        public static ContainerZone GetContainerZone(DependencyObject element)
        {
            return (ContainerZone)element.GetValue(ContainerZoneProperty);
        }
    }
}
