/*
 * Keeps a bindable CurrentCursorIndex in step with the editor's caret in both directions. Edits,
 * key releases and mouse releases copy CaretIndex into the property, with a flag set so the setter
 * leaves the caret alone. A value set from outside focuses the editor and moves the caret to that
 * index.
 */
using DevExpress.Xpf.Editors;
using System.Windows;
using System.Windows.Input;

namespace ch.AlraBex.Lantaria.Wpf
{
    /// <summary>
    /// Text edit extendend with a current cursor index property for binding
    /// I'm forced to do this in order to move cursor index with textbox binding in DevExpress TextEdit 
    /// </summary>
    public class TextEditWithCaretProperty : TextEdit
    {
        public static readonly DependencyProperty CurrentCursorIndexProperty = DependencyProperty.Register(
            nameof(CurrentCursorIndex), typeof(int), typeof(TextEditWithCaretProperty), new PropertyMetadata(0, OnCurrentCursorIndexPropertyChanged));

        /// <summary>
        /// True only while UpdateCurrentCursorIndex writes the property, so the setter does not
        /// refocus the editor or rewrite the caret it has just read.
        /// </summary>
        private bool _isEditingFromControl;

        public TextEditWithCaretProperty()
        {
            EditValueChanged += OnTextEditExEditValueChanged;
            PreviewMouseUp += OnTextEditMouseUp;
            KeyUp += OnTextEditKeyUp;
        }

        /// <summary>
        /// Binding updates change the dependency property without passing through the CLR setter,
        /// so this routes them through it to move the caret. Writing the same value again raises no
        /// further change, so this does not recurse.
        /// </summary>
        private static void OnCurrentCursorIndexPropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            ((TextEditWithCaretProperty)d).CurrentCursorIndex = (int)e.NewValue;
        }

        public int CurrentCursorIndex
        {
            get => (int)GetValue(CurrentCursorIndexProperty);
            set
            {
                SetValue(CurrentCursorIndexProperty, value);
                if (_isEditingFromControl)
                    return;
                Focus();
                CaretIndex = CurrentCursorIndex;
            }
        }

        private void UpdateCurrentCursorIndex()
        {
            _isEditingFromControl = true;
            CurrentCursorIndex = CaretIndex;
            _isEditingFromControl = false;
        }

        private void OnTextEditExEditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            UpdateCurrentCursorIndex();
        }

        private void OnTextEditKeyUp(object sender, KeyEventArgs e)
        {
            UpdateCurrentCursorIndex();
        }

        private void OnTextEditMouseUp(object sender, MouseEventArgs e)
        {
            UpdateCurrentCursorIndex();
        }
    }
}
