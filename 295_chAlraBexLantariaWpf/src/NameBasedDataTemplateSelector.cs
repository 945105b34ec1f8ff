using System;
using System.Windows;
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Wpf
{
    /// <summary>
    /// This type of DataTemplateSelector allows the final DataTemplate to be named
    /// based on the type of item it is meant to display.
    /// A DataTemplate named after the item's <see cref="Type.Name"/> with a "Template" suffix
    /// should already be in resources for the desired instance of this class.
    /// </summary>
    public class NameBasedDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// See main class description
        /// </summary>
        /// <param name="item">Item that will be displayed by the resulting DataTemplate</param>
        /// <param name="container"><see cref="DependencyObject"/> that will display the item and this must inherit from <see cref="FrameworkElement"/></param>
        /// <returns>The final DataTemplate obtained by finding a DataTemplate resource named after item's <see cref="Type.Name"/>.
        /// If item is <c>null</c> or container is not a <see cref="FrameworkElement"/>, <c>null</c> is returned</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (container is FrameworkElement element && item != null)
            {
                // Only the short type name is used: an item of type Foo looks up "FooTemplate".
                // Types with the same name in different namespaces share one template.
                var name = item.GetType().Name + "Template";
                // FindResource searches up the element tree and the application resources, and
                // throws if the key is missing. The exception below is reached only when the
                // resource is not a DataTemplate.
                if (element.FindResource(name) is DataTemplate dataTemplate)
                {
                    return dataTemplate;
                }

                throw new NullReferenceException(Resources.StringTable.TemplateNameBasedDataTemplateSelectorNotFound);
            }

            // A null item or a container that is not a FrameworkElement gets no template.
            return null;
        }
    }
}
