/*
 * Shows a DevExpress message box that carries a custom image. The static Show first registers a
 * creator with the DevExpress factory, then delegates to the standard static Show. That creator
 * builds a DXMessageBoxEx and hands it the image, so the base Show runs unchanged while the box it
 * gets is the extended type.
 */
using System.Windows;
using System.Windows.Media;
using DevExpress.Xpf.Core;
namespace ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
public class DXMessageBoxEx : DXMessageBox
{
    public ImageSource? CustomImage { get; set; }
    public static MessageBoxResult Show(FrameworkElement? owner, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult, ImageSource customImage, MessageBoxOptions options, FloatingMode desiredFloatingMode)
    {
        // Registration has to come before the base Show call, because the factory's current
        // creator decides which box type that call builds.
        DXMessageBoxFactory.RegisterMessageBoxCreator(new DXMessageBoxCreatorEx
        {
            CustomMessageBoxImage = customImage
        });
        return DXMessageBox.Show(owner, messageBoxText, caption, button, icon, defaultResult, options, desiredFloatingMode);
    }
}
public class DXMessageBoxCreatorEx : DXMessageBoxCreator
{
    public ImageSource? CustomMessageBoxImage { get; set; }
    public override DXMessageBox Create()
    {
        return new DXMessageBoxEx
        {
            CustomImage = CustomMessageBoxImage
        };
    }
}
