// Stand-in for DevExpress WPF: the text editor (DevExpress.Xpf.Editors), a WPF text box whose text is its edit value.
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors
{
	public class EditValueChangedEventArgs : System.EventArgs
	{
		public EditValueChangedEventArgs(object oldValue, object newValue)
		{
			OldValue = oldValue;
			NewValue = newValue;
		}

		public object OldValue { get; }

		public object NewValue { get; }
	}

	public delegate void EditValueChangedEventHandler(object sender, EditValueChangedEventArgs e);

	public class TextEdit : TextBox
	{
		private string _lastText = string.Empty;

		public event EditValueChangedEventHandler EditValueChanged;

		public object EditValue
		{
			get
			{
				return Text;
			}
			set
			{
				Text = value?.ToString() ?? string.Empty;
			}
		}

		protected override void OnTextChanged(TextChangedEventArgs e)
		{
			base.OnTextChanged(e);
			string oldText = _lastText;
			_lastText = Text;
			EditValueChanged?.Invoke(this, new EditValueChangedEventArgs(oldText, _lastText));
		}
	}
}
