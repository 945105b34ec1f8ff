/*
 * A dialog service shows a modal message window with a configurable template and returns the
 * user's button choice. An attached property lets a FlowDocument be bound onto a RichTextBox's
 * Document.
 */
using DevExpress.Mvvm.UI;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace DevExpress.Design.Mvvm.Wizards.UI {
    public class DesignMessageDialogService : ServiceBase, IDesignMessageDialog {
        public ControlTemplate Template { get; set; }
        public MessageBoxResult Show(Window owner, string message, MessageBoxButton button) {
            Design.UI.MessageDialog dialog = new Design.UI.MessageDialog(message, button);
            // Without an explicit owner, the dialog is owned by the window that hosts the element
            // the service is attached to.
            dialog.Owner = owner ?? Window.GetWindow(AssociatedObject);
            dialog.Template = Template;
            // ShowDialog blocks until the dialog closes, so Result is read only after the user has
            // answered.
            dialog.ShowDialog();
            return dialog.Result;
        }
    }
    public class RichTextBoxUtils : DependencyObject {
        public static readonly DependencyProperty DocumentProperty = DependencyProperty.RegisterAttached("Document",
            typeof(FlowDocument), typeof(RichTextBoxUtils), new PropertyMetadata(null, OnDocumentChanged));
        public FlowDocument GetDocument(DependencyObject obj) { return (FlowDocument)obj.GetValue(DocumentProperty); }
        public static void SetDocument(DependencyObject obj, FlowDocument value) { obj.SetValue(DocumentProperty, value); }
        /// <summary>
        /// A null new value becomes an empty document, so clearing the binding blanks the box
        /// instead of leaving the old content.
        /// </summary>
        static void OnDocumentChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) {
            RichTextBox rtb = sender as RichTextBox;
            rtb.Document = e.NewValue as FlowDocument ?? new FlowDocument();
        }
    }
}
