/*
 * Gives the wizard window a custom chrome at construction and supplies a border that lets the user
 * drag the window with the left mouse button.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Xpf.Native.WindowChromeWrapper;

namespace DevExpress.Xpf.Core.Design.Wizards.Mvvm.UI {
    public partial class WizardWindow : Window {
        public WizardWindow() {
            InitializeComponent();
            // Any exception from building or applying the chrome is swallowed, so the window still
            // opens with its default frame.
            try {
                var chrome = new WindowChromeRuntimeWrapper();
                chrome.NonClientFrameEdges = NonClientFrameEdgesRuntimeWrapper.None;
                // Leaves a 5-pixel resize grip on each edge once the standard non-client frame is
                // removed.
                chrome.ResizeBorderThickness = new Thickness(5);
                WindowChromeRuntimeWrapper.SetWindowChrome(this, chrome);
            }
            catch {
            }
        }
    }
    public class DraggableBorder : DXBorder {
        public DraggableBorder(){
            // A transparent background makes the whole border hit-testable, so presses on its
            // empty areas still reach the handler.
            this.Background = Brushes.Transparent;
            this.MouseLeftButtonDown +=
            (s, e) => {
                if(e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
                    Window.GetWindow(this).DragMove();
            };
        }
    }
}
