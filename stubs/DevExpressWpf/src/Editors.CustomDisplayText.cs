// Stand-in for DevExpress WPF: the editors' custom display text event (DevExpress.Xpf.Editors), a routed event argument that carries the edit value and the text to show.
using System.Windows;

namespace DevExpress.Xpf.Editors
{
	public class CustomDisplayTextEventArgs : RoutedEventArgs
	{
		public CustomDisplayTextEventArgs(object editValue, string displayText)
		{
			EditValue = editValue;
			DisplayText = displayText;
		}

		public object EditValue { get; }

		public string DisplayText { get; set; }
	}
}
