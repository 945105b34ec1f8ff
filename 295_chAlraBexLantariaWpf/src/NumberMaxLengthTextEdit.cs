using System.Linq;
using System.Windows.Input;
using DevExpress.Xpf.Editors;

namespace ch.AlraBex.Lantaria.Wpf
{
    /// <summary>
    /// Allow edit the into a control a text with a restriction regarding to number count type in
    /// </summary>
    public class NumberMaxLengthTextEdit: TextEdit
    {
        /// <summary>
        /// Called before the System.Windows.Input.UIElement.TextInput event occurs.
        /// </summary>
        /// <param name="e">The data for the event.</param>
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            // Only digits count toward MaxLength. With MaxLength 4, the text "12-34" already
            // counts as full.
            var numCharacters = Text.Count(char.IsDigit);

            if (numCharacters >= MaxLength)
            {
                e.Handled = MaxLength > 0 && e.Text.Any(char.IsDigit);
                return;
            }

            base.OnPreviewTextInput(e);
        }
    }
}
